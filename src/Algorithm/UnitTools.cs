/*
 * Holds the program-wide unit settings and converts lengths, powers of length and masses into
 * them. Each public converter first scales the value up to millimetres or grams, applying the
 * linear factor once per power. It then divides into the target unit held in a static field, so
 * results change whenever those fields are reassigned. ConvertLength targets SectionSizeUnit and
 * ConvertLength2 targets SectionAreaUnit. ConvertLength_2, ConvertLength3, ConvertLength4 and
 * ConvertLength6 target SectionPropertyUnit, and ConvertMass targets MassUnit. The ...UnitStr
 * properties give display labels for the same fields.
 */
namespace Algorithm
{
    public static class UnitTools
    {
        /// <summary>
        /// With no initializer, this holds LengthUnit's zero value until assigned, and
        /// ConvertLength divides into that unit.
        /// </summary>
        public static LengthUnit SectionSizeUnit;
        /// <summary>
        /// The cm defaults here and on SectionPropertyUnit match the cm default source of
        /// ConvertLength2 through ConvertLength6, so those return their input unchanged until the
        /// settings change.
        /// </summary>
        public static LengthUnit SectionAreaUnit = LengthUnit.cm;
        public static LengthUnit SectionPropertyUnit = LengthUnit.cm;

        public static MassUnit MassUnit = Algorithm.MassUnit.kg;

        /// <summary>
        /// inch prints as "in"; every other member prints its enum name, and the two properties
        /// below follow the same rule.
        /// </summary>
        public static string SectionSizeUnitStr
        {
            get
            {
                if (SectionSizeUnit == LengthUnit.inch)
                {
                    return "in";
                }
                return SectionSizeUnit.ToString();
            }
        }

        public static string SectionAreaUnitStr
        {
            get
            {
                if (SectionAreaUnit == LengthUnit.inch)
                {
                    return "in";
                }
                return SectionAreaUnit.ToString();
            }
        }

        public static string SectionPropertyUnitStr
        {
            get
            {
                if (SectionPropertyUnit == LengthUnit.inch)
                {
                    return "in";
                }
                return SectionPropertyUnit.ToString();
            }
        }

        /// <summary>
        /// No special case here, so every mass unit prints its enum name.
        /// </summary>
        public static string MassUnitStr
        {
            get
            {
                return MassUnit.ToString();
            }
        }
        /// <summary>
        /// Example: 25.4 mm with SectionSizeUnit set to inch gives 25.4 → 25.4 → 1.
        /// </summary>
        public static double ConvertLength(double value, LengthUnit originalUnit = LengthUnit.mm)//长度单位转换->截面尺寸单位
        {
            value = ConvertLengthIntomm(value, originalUnit);
            return ConvertLengthmmIntoSizeUnit(value);
        }

        /// <summary>
        /// The helper used here reads SectionPropertyUnit, so this follows the property unit rather
        /// than the size unit.
        /// </summary>
        public static double ConvertLength_2(double value, LengthUnit originalUnit = LengthUnit.cm)//长度单位转换->截面几何性质单位
        {
            value = ConvertLengthIntomm(value, originalUnit);
            return ConvertLengthmmIntoSizeUnit_2(value);
        }
        /// <summary>
        /// Example: 1 cm² with SectionAreaUnit set to mm becomes 1 × 10 × 10 = 100.
        /// </summary>
        public static double ConvertLength2(double value, LengthUnit originalUnit = LengthUnit.cm)//长度的二次方单位转换->截面积单位
        {
            value = ConvertLength2Intomm(value, originalUnit);
            return ConvertLength2mmIntoAreaUnit(value);
        }
        public static double ConvertLength3(double value, LengthUnit originalUnit = LengthUnit.cm)//长度的三次方单位转换->截面几何性质单位
        {
            value = ConvertLength3Intomm(value, originalUnit);
            return ConvertLength3mmIntoPropertyUnit(value);
        }
        /// <summary>
        /// The value is multiplied by the factor four times, then divided four times. Example: 1
        /// inch⁴ to cm: 1 × 25.4⁴ mm⁴ ÷ 10⁴ ≈ 41.62.
        /// </summary>
        public static double ConvertLength4(double value, LengthUnit originalUnit = LengthUnit.cm)//长度的四次方单位转换->截面几何性质单位
        {
            value = ConvertLength4Intomm(value, originalUnit);
            return ConvertLength4mmIntoPropertyUnit(value);
        }
        public static double ConvertLength6(double value, LengthUnit originalUnit = LengthUnit.cm)//长度的六次方的单位转换->截面几何性质单位
        {
            value = ConvertLength6Intomm(value, originalUnit);
            return ConvertLength6mmIntoPropertyUnit(value);
        }
        private static double ConvertLengthIntomm(double value, LengthUnit originalUnit)
        {
            // Members without a case, mm among them, pass through unchanged, which makes mm the
            // base unit every converter goes through.
            switch (originalUnit)//转化为mm
            {
                case LengthUnit.cm:
                    value *= 10;
                    break;
                case LengthUnit.dm:
                    value *= 100;
                    break;
                case LengthUnit.m:
                    value *= 1000;
                    break;
                case LengthUnit.inch:
                    value *= 25.4;
                    break;
                case LengthUnit.ft:
                    value *= 304.8;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Calling the linear step twice squares the factor: 1 inch² → 645.16 mm².
        /// </summary>
        private static double ConvertLength2Intomm(double value, LengthUnit originalUnit)
        {
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            return value;
        }
        private static double ConvertLength3Intomm(double value, LengthUnit originalUnit)
        {
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            return value;
        }
        private static double ConvertLength4Intomm(double value, LengthUnit originalUnit)
        {
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            return value;
        }
        private static double ConvertLength6Intomm(double value, LengthUnit originalUnit)
        {
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            return value;
        }

        /// <summary>
        /// Inverse of ConvertLengthIntomm against SectionSizeUnit. The factors must stay identical
        /// to that table, or a mm→X→mm round trip drifts.
        /// </summary>
        private static double ConvertLengthmmIntoSizeUnit(double value)//单位：mm
        {
            switch (SectionSizeUnit)
            {
                case LengthUnit.cm:
                    value /= 10;
                    break;
                case LengthUnit.dm:
                    value /= 100;
                    break;
                case LengthUnit.m:
                    value /= 1000;
                    break;
                case LengthUnit.inch:
                    value /= 25.4;
                    break;
                case LengthUnit.ft:
                    value /= 304.8;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Same table as ConvertLengthmmIntoPropertyUnit, read from SectionPropertyUnit.
        /// </summary>
        private static double ConvertLengthmmIntoSizeUnit_2(double value)
        {
            switch (SectionPropertyUnit)
            {
                case LengthUnit.cm:
                    value /= 10;
                    break;
                case LengthUnit.dm:
                    value /= 100;
                    break;
                case LengthUnit.m:
                    value /= 1000;
                    break;
                case LengthUnit.inch:
                    value /= 25.4;
                    break;
                case LengthUnit.ft:
                    value /= 304.8;
                    break;
            }
            return value;
        }

        private static double ConvertLengthmmIntoPropertyUnit(double value)
        {
            switch (SectionPropertyUnit)
            {
                case LengthUnit.cm:
                    value /= 10;
                    break;
                case LengthUnit.dm:
                    value /= 100;
                    break;
                case LengthUnit.m:
                    value /= 1000;
                    break;
                case LengthUnit.inch:
                    value /= 25.4;
                    break;
                case LengthUnit.ft:
                    value /= 304.8;
                    break;
            }
            return value;
        }

        private static double ConvertLength2mmIntoPropertyUnit(double value)
        {
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            return value;
        }

        /// <summary>
        /// Two identical switches divide by the factor twice, squaring it for area. Example: 100
        /// mm² with SectionAreaUnit set to cm gives 100 / 10 / 10 = 1.
        /// </summary>
        private static double ConvertLength2mmIntoAreaUnit(double value)
        {
            switch (SectionAreaUnit)
            {
                case LengthUnit.cm:
                    value /= 10;
                    break;
                case LengthUnit.dm:
                    value /= 100;
                    break;
                case LengthUnit.m:
                    value /= 1000;
                    break;
                case LengthUnit.inch:
                    value /= 25.4;
                    break;
                case LengthUnit.ft:
                    value /= 304.8;
                    break;
            }
            switch (SectionAreaUnit)
            {
                case LengthUnit.cm:
                    value /= 10;
                    break;
                case LengthUnit.dm:
                    value /= 100;
                    break;
                case LengthUnit.m:
                    value /= 1000;
                    break;
                case LengthUnit.inch:
                    value /= 25.4;
                    break;
                case LengthUnit.ft:
                    value /= 304.8;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Three divisions cube the factor for section-modulus values: 1000 mm³ into cm gives 1.
        /// </summary>
        private static double ConvertLength3mmIntoPropertyUnit(double value)
        {
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            return value;
        }

        /// <summary>
        /// Example: 1,400,000 mm⁴ into cm gives 1,400,000 / 10⁴ = 140.
        /// </summary>
        private static double ConvertLength4mmIntoPropertyUnit(double value)
        {
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            return value;
        }

        /// <summary>
        /// Six divisions raise the factor to the sixth power, so 10⁶ mm⁶ into cm gives 1.
        /// </summary>
        private static double ConvertLength6mmIntoPropertyUnit(double value)
        {
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            return value;
        }

        /// <summary>
        /// Example: 2 kg with MassUnit set to lb gives 2000 g / 453.59237 ≈ 4.409.
        /// </summary>
        public static double ConvertMass(double value, MassUnit originalUnit = Algorithm.MassUnit.kg)
		{
			value = ConvertMassIntog (value,originalUnit);
			return ConvertMassgIntoMassUnit (value);
        }

        //质量单位转化
        private static double ConvertMassIntog(double value, MassUnit originalUnit)
        {
            // Grams are the base; members without a case are treated as already in grams and pass
            // through.
            switch (originalUnit)
            {
                case Algorithm.MassUnit.kg:
                    value *= 1000;
                    break;
                case Algorithm.MassUnit.t:
                    value *= 1000000;
                    break;
                case Algorithm.MassUnit.lb:
                    value *= 453.59237;
                    break;
                case Algorithm.MassUnit.lt:
                    value *= 1016046.9088;
                    break;
                case Algorithm.MassUnit.st:
                    value *= 907184.74;
                    break;
            }
            return value;
        }

        private static double ConvertMassgIntoMassUnit(double value)
        {
            // Divides by the same factors ConvertMassIntog multiplies by, so converting X to X
            // returns the input.
            switch (MassUnit)
            {
                case Algorithm.MassUnit.kg:
                    value /= 1000;
                    break;
                case Algorithm.MassUnit.t:
                    value /= 1000000;
                    break;
                case Algorithm.MassUnit.lb:
                    value /= 453.59237;
                    break;
                case Algorithm.MassUnit.lt:
                    value /= 1016046.9088;
                    break;
                case Algorithm.MassUnit.st:
                    value /= 907184.74;
                    break;
            }
            return value;
        }
    }
}
