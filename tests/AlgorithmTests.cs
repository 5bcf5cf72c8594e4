using System;
using Algorithm;
using DG.Tweening;
using InterfaceClass;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class AlgorithmTests
	{
		// lab = α·fy/ft·d, la = ζa·lab rounded to whole d, ll = ζl·la.
		[Fact]
		public void AnchorageAndLapLengths()
		{
			// The defaults alone give 33d and 924 mm, which fits a 28 mm bar, since 33 × 28 = 924.
			var basic = new ReinforcementBasicAnchorageLength();
			basic.calculation();
			Assert.Equal(new[] { "受拉钢筋的基本锚固长度lab", "=α×fy/ft×d", "=33d", "=924mm" }, basic.simpleResultOutput());
			// Bar form, bar grade and concrete change together before the second run, while d and
			// the other inputs stay as the first run left them.
			basic.sizeType = ReinforcementBasicAnchorageLength.SizeType.Smooth;
			basic.barType = SteelBarType.HPB300;
			basic.concreteType = ConcreteType.C30;
			basic.calculation();
			Assert.Equal(30, basic.multiple);

			// Here d = 28 is over 25, which brings in the 1.1 factor on lab, and 40 × 28 = 1120 mm
			// clears the 200 mm floor.
			var anchorage = new ReinforementAnchorageLength { d = 28, barType = SteelBarType.HRB500, concreteType = ConcreteType.C40 };
			anchorage.calculation();
			Assert.Equal(new[] { "钢筋直径d＞25时，", "受拉钢筋的锚固长度la=ζa×lab", "=1.1×lab", "=40d", "=1120mm≥200mm" }, anchorage.resultOutput());

			// Both lap results are for 24 mm bars: 984 = 41 × 24 and 1056 = 44 × 24. With 75%
			// lapped the printed factor is 1.5 instead of 1.4, and grade Four leaves laE equal to
			// la, as the d = 6 case also prints.
			var lap = new ReinforementJointLapLength();
			lap.calculation();
			Assert.Equal(new[] { "受拉钢筋的绑扎搭接长度ll=ζl×la", "=1.4la", "=41d", "=984mm≥300mm" }, lap.simpleResultOutput());
			lap.percentageArea = 75;
			lap.earthquakeType = EarthquakeType.Four;
			lap.calculation();
			Assert.Equal(new[] { "受拉钢筋的抗震绑扎搭接长度llE=ζllaE", "=1.5laE", "=44d", "=1056mm≥300mm" }, lap.simpleResultOutput());
		}

		[Fact]
		public void AnchorageCoefficientsForSeismicGradeEpoxyDeflectionAndCover()
		{
			// The four factors multiply to 1.15 × 1.25 × 1.1 × 0.75 ≈ 1.186 on lab, and 43d on a
			// 20 mm bar is 860 mm.
			var anchorage = new ReinforementAnchorageLength { d = 20, earthquakeType = EarthquakeType.Two, isEpoxyResin = true, isDeflected = true, isCSmall = true, c = 4 };
			anchorage.calculation();
			Assert.Equal(new[] { 1.15, 1.25, 1.1, 0.75 }, anchorage.coefs);
			Assert.Equal(new[] { "钢筋直径d≤25时，", "受拉钢筋的抗震锚固长度laE=ζaE×la", "=1.15×1.25×1.1×0.75×lab", "=43d", "=860mm≥200mm" }, anchorage.resultOutput());

			// Grade Three gives 1.05, and a cover of c = 6 with isCSmall set adds no factor, while
			// c = 4 above added 0.75.
			anchorage = new ReinforementAnchorageLength { d = 20, earthquakeType = EarthquakeType.Three, isCSmall = true, c = 6 };
			anchorage.calculation();
			Assert.Equal(new[] { 1.05 }, anchorage.coefs);

			// Here 25 × 6 = 150 mm is under the 200 mm floor, and the last line prints ＜ instead
			// of ≥.
			anchorage = new ReinforementAnchorageLength { d = 6, barType = SteelBarType.HPB300, earthquakeType = EarthquakeType.Four };
			anchorage.calculation();
			Assert.Equal(new[] { "钢筋直径d≤25时，", "受拉钢筋的抗震锚固长度laE=la", "=25d", "=150mm＜200mm" }, anchorage.simpleResultOutput());
		}

		// As = n·π·d²/4, compared as areas, as areas times fy, or per spacing.
		[Fact]
		public void SubstitutionChecksPassAndFail()
		{
			// The defaults match three 16 mm bars against four 14 mm bars: 3·π·16²/4 = 603.19 and
			// 4·π·14²/4 = 615.75. Dropping n2 to 3 gives 461.81, and the check fails. resultOutput
			// adds the rule line that simpleResultOutput leaves out.
			var area = new EqaulAreaForRS();
			area.calculation();
			Assert.Equal(new[] { "603.19≤615.75", "∴代换后的钢筋满足要求" }, area.simpleResultOutput());
			area.n2 = 3;
			area.calculation();
			Assert.Equal(new[] { "钢筋等面积代换，根据As1≤As2", "603.19＞461.81", "经计算，代换后的钢筋不满足要求" }, area.resultOutput());

			// The left side is the same 603.19 mm² times 300, which gives 180955.74; clearing
			// isTwoType changes only the right side.
			var strength = new EqaulStrengthForRS();
			strength.calculation();
			Assert.Equal(new[] { "180955.74≤191699.98", "∴代换后的钢筋满足要求" }, strength.simpleResultOutput());
			strength.isTwoType = false;
			strength.calculation();
			Assert.Equal(new[] { "180955.74＞137413.26", "∴代换后的钢筋不满足要求" }, strength.simpleResultOutput());

			// s2 is 269.5 but the text shows 269, so the printed spacing is taken down, not
			// rounded to the nearest millimetre.
			var spacing = new SpacingForRS();
			spacing.calculation();
			Assert.Equal(269.5, spacing.s2, 6);
			Assert.Equal(new[] { "代换后的钢筋间距s≤269mm" }, spacing.simpleResultOutput());
		}

		// Outer and inner size differences of a bend of radius R·d, below and above 90°.
		[Fact]
		public void BendDifferencesAndHookLengths()
		{
			// The default results are for d = 20: 0.305 × 20 = 6.1 mm. The later checks therefore
			// divide diffenence by 20 to compare a factor of d.
			var skin = new SkinSizeDiffenenceForRS();
			skin.calculation();
			Assert.Equal(new[] { "钢筋外皮尺寸差值=0.305d", "=6.1mm" }, skin.simpleResultOutput());
			skin = new SkinSizeDiffenenceForRS { a = 135 };
			skin.calculation();
			Assert.Equal(2.830911, skin.diffenence / 20, 6);

			// A negative inner difference keeps its sign in the text: −0.231 × 20 = −4.62 mm.
			var inner = new EndothelialSizeDiffenenceForRS();
			inner.calculation();
			Assert.Equal(new[] { "钢筋内皮尺寸差值=-0.231d", "=-4.62mm" }, inner.simpleResultOutput());
			inner = new EndothelialSizeDiffenenceForRS { a = 120 };
			inner.calculation();
			Assert.Equal(0.056561, inner.diffenence / 20, 6);
			inner = new EndothelialSizeDiffenenceForRS { a = 135, R = 4 };
			inner.calculation();
			Assert.Equal(0.710833, inner.diffenence / 20, 6);

			// Each hook case pins lz for a 10 mm bar, and lp is given only for the semicircle.
			var hook = new HookIncreaseLengthForRB { barType = SteelBarType.HPB300, hookType = HookIncreaseLengthForRB.HookType.SemiCircle, d = 10, lp = 30 };
			hook.calculation();
			Assert.Equal(62.485, hook.lz, 9);
			hook = new HookIncreaseLengthForRB { barType = SteelBarType.HRB335, hookType = HookIncreaseLengthForRB.HookType.Right, d = 10 };
			hook.calculation();
			Assert.Equal(9.25, hook.lz, 9);
			hook = new HookIncreaseLengthForRB { barType = SteelBarType.HRB400, hookType = HookIncreaseLengthForRB.HookType.Inclined, d = 10 };
			hook.calculation();
			Assert.Equal(35.68, hook.lz, 9);
		}

		// A, y, I, W = I/y and i = √(I/A).
		[Fact]
		public void SectionProperties()
		{
			// As width 2 and height 4: A = 8, y = 2, I = 2·4³/12 = 10.67, W = 10.67/2 = 5.33 and i
			// = √(10.67/8) = 1.15, each printed at two decimals.
			Assert.Equal("截面面积A=8mm²\n截面边缘至主轴的距离y=2mm\n对主轴的惯性矩I=10.67mm^4\n截面抵抗矩W=I/y=5.33mm³\n回转半径i=1.15mm",
				SectionCalculation.outputPropertyResults(SectionCalculation.rectanglePropertyCalculate(2, 4)));
			// For a diameter of 2: A = π, y = 1, I = π·2⁴/64 = π/4, W = I/y = π/4 and i = √(π/4 ÷
			// π) = 0.5, compared within 1e-9.
			double[] circle = SectionCalculation.circlePropertyCalculate(2);
			Assert.Equal(new[] { Math.PI, 1, Math.PI / 4, Math.PI / 4, 0.5 }, circle, (x, y) => Math.Abs(x - y) < 1e-9);
			// The figures fit a flange 4 wide and 1 thick on a web 2 wide, 4 deep in all. That
			// gives A = 4 + 6 = 10 and y = (4·0.5 + 6·2.5)/10 = 1.7 from the flange top. I = 0.333
			// + 4·1.2² + 4.5 + 6·0.8² = 14.433.
			double[] tee = SectionCalculation.tSizePropertyCalculate(4, 4, 2, 1);
			Assert.Equal(10, tee[0], 9);
			Assert.Equal(1.7, tee[1], 9);
			Assert.Equal(14.433333, tee[2], 6);
			// The pipe area comes back in cm², the default area unit: π/4·(100² − 80²) = 900π mm²,
			// which is π/4·36 cm².
			Assert.Equal(Math.PI / 4 * 36, SectionCalculation.steelPipeACalculate(100, 10), 9);
			Assert.Equal(2, SectionCalculation.getRadiusOfInertia(16, 4));
			Assert.Equal("计算长细比为\nλ<size=30> x </size>=l<size=30> 0 </size>/i<size=30> x </size>\n=15000", SectionCalculation.slendernessRatioCalculateStr(1, 300, 2));
		}

		// Weight = length × unit weight, pipes by π·ρ·(D − t)·t.
		[Fact]
		public void Weights()
		{
			// Here 2 × 3.5 = 7 kg, which is 0.007 t and shows as 0.01 at two decimals.
			Assert.Equal("该型材重量为\n2×3.5\n=7kg\n=0.01吨", WeightCalculation.weightCalculateStr(2, 3.5));
			// π × 7.85 × (100 − 10) × 10 / 1000 ≈ 22.195.
			Assert.Equal(22.195352, WeightCalculation.steelPipeWeightCalculate(100, 10), 6);
			// The factor comes back through out c: (100 − 2) × 2 × π × 7.85 / 1000 ≈ 4.8337, and
			// 4.8337 × 1.067 ≈ 5.1575.
			Assert.Equal(5.157509, WeightCalculation.galvanizedStraightSteelPipeWeightCalculate(out double c, 1, 100, 2), 6);
			Assert.Equal(1.067, c);
			WeightCalculation.galvanizedlowPressureSteelPipeWeightCalculate(out c, 100, 2.15);
			Assert.Equal(1.0595, c, 9);
			// 100 × 10 × 7.85 / 1000 = 7.85.
			Assert.Equal(7.85, WeightCalculation.flatSteelWeightCalculate(100, 10), 9);
			Assert.Equal(7.93, WeightCalculation.getDensity(2));
			Assert.Equal(0, WeightCalculation.getDensity(9));
		}

		// Units through mm (or g), rounding away from zero, degrees and interpolation.
		[Theory]
		[InlineData(LengthUnit.mm, 1)]
		[InlineData(LengthUnit.cm, 10)]
		[InlineData(LengthUnit.dm, 100)]
		[InlineData(LengthUnit.m, 1000)]
		[InlineData(LengthUnit.inch, 25.4)]
		[InlineData(LengthUnit.ft, 304.8)]
		public void EachLengthUnitConvertsThroughMillimetres(LengthUnit unit, double mm)
		{
			// The unit properties are static, so the finally block restores mm for sizes and cm
			// for areas and properties even when an assert fails; otherwise later tests would read
			// this case's unit.
			try
			{
				// One of the given unit comes out as its millimetres. Once a unit is set, the same
				// millimetres, squared or to the fourth power, come back as 1.
				Assert.Equal(mm, UnitTools.ConvertLength(1, unit), 4);
				UnitTools.SectionSizeUnit = unit;
				Assert.Equal(1, UnitTools.ConvertLength(mm), 4);
				UnitTools.SectionAreaUnit = unit;
				Assert.Equal(1, UnitTools.ConvertLength2(mm * mm, LengthUnit.mm), 4);
				UnitTools.SectionPropertyUnit = unit;
				Assert.Equal(1, UnitTools.ConvertLength4(mm * mm * mm * mm, LengthUnit.mm), 4);
				Assert.Equal(1, UnitTools.ConvertLength_2(mm, LengthUnit.mm), 4);
			}
			finally
			{
				UnitTools.SectionSizeUnit = LengthUnit.mm;
				UnitTools.SectionAreaUnit = LengthUnit.cm;
				UnitTools.SectionPropertyUnit = LengthUnit.cm;
			}
		}

		[Theory]
		[InlineData(MassUnit.g, 1)]
		[InlineData(MassUnit.kg, 1000)]
		[InlineData(MassUnit.t, 1000000)]
		[InlineData(MassUnit.lb, 453.59237)]
		[InlineData(MassUnit.lt, 1016046.9088)]
		[InlineData(MassUnit.st, 907184.74)]
		public void EachMassUnitConvertsThroughGrams(MassUnit unit, double grams)
		{
			try
			{
				// While MassUnit is still kg, one of the given unit is expected in kilograms
				// (grams / 1000). With MassUnit set, those kilograms come back as 1, and the
				// unit's text is the enum name.
				Assert.Equal(grams / 1000, UnitTools.ConvertMass(1, unit), 9);
				UnitTools.MassUnit = unit;
				Assert.Equal(1, UnitTools.ConvertMass(grams / 1000), 9);
				Assert.Equal(unit.ToString(), UnitTools.MassUnitStr);
			}
			finally { UnitTools.MassUnit = MassUnit.kg; }
		}

		[Fact]
		public void RoundingAnglesAndInterpolation()
		{
			// 2.345 becomes 2.35 at two places. RoundStr keeps two decimals unless its flag trims
			// the trailing zero, and RoundStrWithSymbol always writes the sign.
			Assert.Equal(2.35, MathTools.Round(2.345));
			Assert.Equal("2.50", MathTools.RoundStr(2.5));
			Assert.Equal("2.5", MathTools.RoundStr(2.5, true));
			Assert.Equal("+1.50", MathTools.RoundStrWithSymbol(1.5));
			Assert.Equal("-1.50", MathTools.RoundStrWithSymbol(-1.5));
			// 250.7 prints as 1/250, with the part after the point dropped.
			Assert.Equal("1/250", MathTools.FractionStr(250.7));
			Assert.Equal(Math.PI, MathTools.Deg2Rad(180));
			// A minus on the degrees makes the whole angle negative (−30° 15′ = −30.25). With zero
			// degrees, a minus on the minutes does (0° −30′ = −0.5).
			Assert.Equal(30.25, MathTools.Sexagesimal2Decimal(30, 15, 0));
			Assert.Equal(-30.25, MathTools.Sexagesimal2Decimal(-30, 15, 0));
			Assert.Equal(-0.5, MathTools.Sexagesimal2Decimal(0, -30, 0));
			// 29.99999° comes back as 30°0′0″ rather than 29°59′…, and −0.5° puts the minus on the
			// minutes, the same form as the input above.
			Assert.Equal(new[] { 30, 0, 0 }, MathTools.Decimal2Sexagesimal(29.99999));
			Assert.Equal(new[] { 0, -30, 0 }, MathTools.Decimal2Sexagesimal(-0.5));
			Assert.Equal("30°15′0″", MathTools.Rad2SexagesimalDegStr(MathTools.Sexagesimal2Rad(30, 15, 0)));

			// The points are (25, 1.2), (50, 1.4) and (100, 1.6). 10 is below the first and gives
			// 1.2, and 120 is above the last and gives 1.6. 75 is halfway from 50 to 100, so it
			// gives 1.4 + 0.5 × 0.2 = 1.5.
			var tools = new InterpolationTools(3);
			tools.setParas(25, 50, 100);
			tools.setValues(1.2, 1.4, 1.6);
			Assert.Equal(1.2, tools.getValue(10));
			Assert.Equal(1.5, tools.getValue(75), 9);
			Assert.Equal(1.6, tools.getValue(120));

			// 25 in cm is rewritten as 250 mm, and text that is not a number is left as it is.
			var item = new GameItem(null) { value = "25" };
			StaticFunctions.setItemsValueWithUnit(item, LengthUnit.cm);
			Assert.Equal("250", item.value);
			item.value = "未知";
			StaticFunctions.setItemsValueWithUnit(item, LengthUnit.cm);
			Assert.Equal("未知", item.value);

			// A part that is not a number reads as 0.
			Assert.Equal(new double[] { 30, 15, 20 }, GameSceneFactory.getSexagesimalValues("30-15-20"));
			Assert.Equal(new double[] { 30, 0, 5 }, GameSceneFactory.getSexagesimalValues("30-x-5"));

			var go = new GameObject("Input");
			Component input = go.AddComponent<SuperInputField>();
			Assert.True(input.IsSameOrSubclassOf<InputField>());
			Assert.True(input.IsSameOrSubclassOf<IDragHandler>());
			Assert.False(input.IsSameOrSubclassOf<Button>());
		}

		// Design values by grade and bar type; β1, α1 and βc fall linearly from C50 to C80.
		[Fact]
		public void MaterialTables()
		{
			Assert.Equal(1.43f, MaterialTable.getFtOfConcrete(ConcreteType.C30));
			Assert.Equal(14.3f, MaterialTable.getFcOfConcrete(ConcreteType.C30));
			Assert.Equal(2.01f, MaterialTable.getFtkOfConcrete(ConcreteType.C30));
			Assert.Equal(13.4, MaterialTable.getFckOfConcrete(ConcreteType.C20));
			Assert.Equal(30000, MaterialTable.getEcOfConcrete(ConcreteType.C30));
			Assert.Equal(360, MaterialTable.getFyOfSteelBar(SteelBarType.HRB400));
			Assert.Equal(0, MaterialTable.getFyOfSteelBar(SteelBarType.UserDefine));
			Assert.Equal(210000, MaterialTable.getEsOfSteelBar(SteelBarType.HPB300));
			Assert.Equal(200000, MaterialTable.getEsOfSteelBar(SteelBarType.HRB500));
			Assert.Equal(50, MaterialTable.getCOfConcrete(MaterialTable.EnvironmentGrade.Thirdb, false));
			Assert.Equal(20, MaterialTable.getCOfConcrete(MaterialTable.EnvironmentGrade.Seconda, true));
			// Up to C50 εcu is 0.0033, and above that it falls 0.00001 per grade: C60 gives 0.0032
			// and C80 gives 0.0030.
			Assert.Equal(0.0033, MaterialTable.getE_cuOfConcrete(ConcreteType.C30));
			Assert.Equal(0.0032, MaterialTable.getE_cuOfConcrete(ConcreteType.C60), 9);
			Assert.Equal(0.0030, MaterialTable.getE_cuOfConcrete(ConcreteType.C80), 9);

			// Traced from C50: β1 at C60 is 0.8 − 0.002 × 10 = 0.78, α1 at C70 is 1 − 0.002 × 20 =
			// 0.96, and βc at C65 is 1 − (0.2/30) × 15 = 0.9.
			Assert.Equal(0.8, MaterialTable.getBeta1OfConcrete(ConcreteType.C50));
			Assert.Equal(0.78, MaterialTable.getBeta1OfConcrete(ConcreteType.C60), 9);
			Assert.Equal(0.74, MaterialTable.getBeta1OfConcrete(ConcreteType.C80));
			Assert.Equal(0.96, MaterialTable.getAlhpa1OfConcrete(ConcreteType.C70), 9);
			Assert.Equal(0.9, MaterialTable.getBetacOfConcrete(ConcreteType.C65), 9);
			// Grades with no entry here, C10 and UserDefine, get the C50 values 0.8, 1 and 1.
			foreach (var type in new[] { ConcreteType.C10, ConcreteType.UserDefine })
			{
				Assert.Equal(0.8, MaterialTable.getBeta1OfConcrete(type));
				Assert.Equal(1, MaterialTable.getAlhpa1OfConcrete(type));
				Assert.Equal(1, MaterialTable.getBetacOfConcrete(type));
			}

			Assert.Equal(200, MaterialTable.getSmaxOfBeam(300, false));
			Assert.Equal(200, MaterialTable.getSmaxOfBeam(500, true));
			Assert.Equal(400, MaterialTable.getSmaxOfBeam(900, false));
			// The length over the width, times 1000, gives ratios of 8, 10, 40, 50 and 51, which
			// map to 1, 0.98, 0.32 and 0.19, and 51 gives 0.
			Assert.Equal(1, MaterialTable.getPhiOfColumn(2.4, 300));
			Assert.Equal(0.98, MaterialTable.getPhiOfColumn(3, 300));
			Assert.Equal(0.32, MaterialTable.getPhiOfColumn(12, 300));
			Assert.Equal(0.19, MaterialTable.getPhiOfColumn(15, 300));
			Assert.Equal(0, MaterialTable.getPhiOfColumn(15.3, 300));
		}
	}
}
