/*
 * Computes steel weights per length and builds explanatory text for them. Pipe weight starts from
 * steelPipeWeightCalculate, and the welded-pipe variants multiply it by a factor c. c is
 * interpolated over wall thickness through InterpolationTools: setParas for the thickness points,
 * setValues for the factors, then getValue. The matching ...CStr methods rebuild the same tables
 * to print c, so each pair must be edited together. Total weights pass through
 * UnitTools.ConvertMass and so follow the current MassUnit.
 */
namespace Algorithm
{
	using UnityEngine;
    using System;

    public static class WeightCalculation
    {
        public static double weightCalculate(double length,double unitWeight)
        {
			// The product is read as kg, ConvertMass's default, before conversion to MassUnit.
			return UnitTools.ConvertMass(length * unitWeight);
        }

        public static string weightCalculateStr(double length,double unitWeight)
        {
			double ans = weightCalculate(length,unitWeight);
			// Divided by 1000 with no unit conversion. Example: length 6 and unitWeight 10 with
			// MassUnit kg print 60 and 0.06.
			double weight = (length * unitWeight)/1000;
			return "该型材重量为\n"+length+"×"+unitWeight+"\n=" + MathTools.RoundStr(ans,true)+UnitTools.MassUnitStr+"\n="+MathTools.RoundStr(weight,true)+"吨";
        }

        public static double steelPipeWeightCalculate(double D,double t,double density = 7.85)//D 直径 t 壁厚
        {
            // π(D−t)t equals the ring area between diameters D and D−2t. Example: D=100, t=5 gives
            // π × 7.85 × 95 × 5 / 1000 ≈ 11.714.
            return Math.PI * density * (D - t) * t / 1000.0;
        }

		public static double galvanizedStraightSteelPipeWeightCalculate(out double c,int type,double D,double t,double density = 7.85)//常用直缝电焊钢管钢管
		{
			double ans = steelPipeWeightCalculate (D,t,density);
			InterpolationTools intp = new InterpolationTools ();
			// Types 1 to 3 each load a thickness-to-factor table; the thickness points are
			// identical and only the factors differ.
			switch (type) {
			case 1:
				intp.setParas (new double[]{ 1.2, 1.4, 1.5, 1.6, 1.8, 2.0, 2.2, 2.5, 2.8, 3.0, 3.2, 3.5, 3.8, 4.0, 4.2, 4.5, 4.8, 5.0, 5.4, 5.6, 6.0, 6.5, 7.0, 8.0, 9.0, 10.0, 11.0, 12.0, 12.7, 13.0 });
				intp.setValues (new double[]{ 1.111, 1.096, 1.089, 1.084, 1.074, 1.067, 1.061, 1.054, 1.048, 1.044, 1.042, 1.038, 1.035, 1.033, 1.032, 1.030, 1.028, 1.027, 1.025, 1.024, 1.022, 1.020, 1.019, 1.017, 1.015, 1.013, 1.012, 1.011, 1.008, 1.010 });
				break;
			case 2:
				intp.setParas (new double[]{ 1.2, 1.4, 1.5, 1.6, 1.8, 2.0, 2.2, 2.5, 2.8, 3.0, 3.2, 3.5, 3.8, 4.0, 4.2, 4.5, 4.8, 5.0, 5.4, 5.6, 6.0, 6.5, 7.0, 8.0, 9.0, 10.0, 11.0, 12.0, 12.7, 13.0 });
				intp.setValues (new double[]{ 1.082, 1.070, 1.065, 1.061, 1.054, 1.049, 1.044, 1.039, 1.035, 1.033, 1.031, 1.028, 1.026, 1.024, 1.023, 1.022, 1.020, 1.020, 1.018, 1.018, 1.016, 1.015, 1.014, 1.012, 1.011, 1.010, 1.009, 1.008, 1.006, 1.008 });
				break;
			case 3:
				intp.setParas (new double[]{ 1.2, 1.4, 1.5, 1.6, 1.8, 2.0, 2.2, 2.5, 2.8, 3.0, 3.2, 3.5, 3.8, 4.0, 4.2, 4.5, 4.8, 5.0, 5.4, 5.6, 6.0, 6.5, 7.0, 8.0, 9.0, 10.0, 11.0, 12.0, 12.7, 13.0 });
				intp.setValues (new double[]{ 1.067, 1.057, 1.054, 1.050, 1.044, 1.040, 1.036, 1.032, 1.029, 1.027, 1.025, 1.023, 1.021, 1.020, 1.019, 1.018, 1.017, 1.016, 1.015, 1.014, 1.013, 1.012, 1.011, 1.010, 1.009, 1.008, 1.007, 1.007, 1.004, 1.010 });
				break;
			}
			// c is interpolated at wall thickness t and returned through the out parameter, so the
			// caller can display it.
			c = intp.getValue (t);
			return ans*c;
		}

		public static string galvanizedStraightSteelPipeCStr(int type,double t)//常用直缝电焊钢管C
		{
			double c;
			string rankStr = string.Empty;
			InterpolationTools intp = new InterpolationTools ();
			// Types 1, 2 and 3 print rank A, B and C; the tables must match
			// galvanizedStraightSteelPipeWeightCalculate entry for entry.
			switch (type) {
			case 1:
				rankStr = "A";
				intp.setParas (new double[]{ 1.2, 1.4, 1.5, 1.6, 1.8, 2.0, 2.2, 2.5, 2.8, 3.0, 3.2, 3.5, 3.8, 4.0, 4.2, 4.5, 4.8, 5.0, 5.4, 5.6, 6.0, 6.5, 7.0, 8.0, 9.0, 10.0, 11.0, 12.0, 12.7, 13.0 });
				intp.setValues (new double[]{ 1.111, 1.096, 1.089, 1.084, 1.074, 1.067, 1.061, 1.054, 1.048, 1.044, 1.042, 1.038, 1.035, 1.033, 1.032, 1.030, 1.028, 1.027, 1.025, 1.024, 1.022, 1.020, 1.019, 1.017, 1.015, 1.013, 1.012, 1.011, 1.008, 1.010 });
				break;
			case 2:
				rankStr = "B";
				intp.setParas (new double[]{ 1.2, 1.4, 1.5, 1.6, 1.8, 2.0, 2.2, 2.5, 2.8, 3.0, 3.2, 3.5, 3.8, 4.0, 4.2, 4.5, 4.8, 5.0, 5.4, 5.6, 6.0, 6.5, 7.0, 8.0, 9.0, 10.0, 11.0, 12.0, 12.7, 13.0 });
				intp.setValues (new double[]{ 1.082, 1.070, 1.065, 1.061, 1.054, 1.049, 1.044, 1.039, 1.035, 1.033, 1.031, 1.028, 1.026, 1.024, 1.023, 1.022, 1.020, 1.020, 1.018, 1.018, 1.016, 1.015, 1.014, 1.012, 1.011, 1.010, 1.009, 1.008, 1.006, 1.008 });
				break;
			case 3:
				rankStr = "C";
				intp.setParas (new double[]{ 1.2, 1.4, 1.5, 1.6, 1.8, 2.0, 2.2, 2.5, 2.8, 3.0, 3.2, 3.5, 3.8, 4.0, 4.2, 4.5, 4.8, 5.0, 5.4, 5.6, 6.0, 6.5, 7.0, 8.0, 9.0, 10.0, 11.0, 12.0, 12.7, 13.0 });
				intp.setValues (new double[]{ 1.067, 1.057, 1.054, 1.050, 1.044, 1.040, 1.036, 1.032, 1.029, 1.027, 1.025, 1.023, 1.021, 1.020, 1.019, 1.018, 1.017, 1.016, 1.015, 1.014, 1.013, 1.012, 1.011, 1.010, 1.009, 1.008, 1.007, 1.007, 1.004, 1.010 });
				break;
			}
			c = intp.getValue (t);
			return "壁厚为"+t+"mm，精度为"+rankStr+"\n根据《直缝电焊钢管 GB/T 13793-2008》，\n查表，得C="+c;
		}

		public static double galvanizedlowPressureSteelPipeWeightCalculate(out double c,double D,double t,double density = 7.85)//低压流体运输焊接钢管
		{
			double ans = steelPipeWeightCalculate (D,t,density);
			InterpolationTools intp = new InterpolationTools ();
			// One table covers every pipe, with no type switch, and it must match
			// galvanizedlowPressureSteelPipeCStr.
			intp.setParas (new double[]{0.5,0.6,0.8,1.0,1.2,1.4,1.6,1.8,2.0,2.3,2.6,2.9,3.2,3.6,4.0,4.5,5.0,5.4,5.6,6.3,7.1,8.0,8.8,10.0,11.0,12.5,14.2,16.0,17.5,20.0});
			intp.setValues (new double[]{1.255,1.112,1.159,1.127,1.106,1.091,1.080,1.071,1.064,1.055,1.049,1.044,1.040,1.035,1.032,1.028,1.025,1.024,1.023,1.020,1.018,1.016,1.014,1.013,1.012,1.010,1.009,1.008,1.009,1.006});
			c = intp.getValue (t);
			return ans * c;
		}

		public static string galvanizedlowPressureSteelPipeCStr(double t)//低压流体运输焊接钢管
		{
			double c;
			InterpolationTools intp = new InterpolationTools ();
			intp.setParas (new double[]{0.5,0.6,0.8,1.0,1.2,1.4,1.6,1.8,2.0,2.3,2.6,2.9,3.2,3.6,4.0,4.5,5.0,5.4,5.6,6.3,7.1,8.0,8.8,10.0,11.0,12.5,14.2,16.0,17.5,20.0});
			intp.setValues (new double[]{1.255,1.112,1.159,1.127,1.106,1.091,1.080,1.071,1.064,1.055,1.049,1.044,1.040,1.035,1.032,1.028,1.025,1.024,1.023,1.020,1.018,1.016,1.014,1.013,1.012,1.010,1.009,1.008,1.009,1.006});
			c = intp.getValue (t);
			return "壁厚为"+t+"mm\n根据《低压流体输送用焊接钢管 GB/T 3091-2008》，\n查表，得C="+c;
		}

		public static double flatSteelWeightCalculate(double b,double t,double density = 7.85)
		{
			// Example: b=50, t=10 gives 50 × 10 × 7.85 / 1000 = 3.925.
			return b*t*density/1000;
		}

		public static double getDensity(int mode)
		{
			// Modes 0 to 3 return fixed densities; any other mode returns 0, so weights computed
			// with it come out zero.
			switch (mode) {
			case 0:
				return 7.85;
			case 1:
				return 7.82;
			case 2:
				return 7.93;
			case 3:
				return 7.98;
			default:
				return 0;
			}
		}
    }
}
