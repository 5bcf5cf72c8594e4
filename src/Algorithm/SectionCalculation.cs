/*
 * Computes cross-section properties for structural profiles and formats some of them as display
 * text. Each shape method returns a five-element array in a fixed order: area A, edge-to-axis
 * distance y, moment of inertia I, section modulus W = I/y and radius of gyration i = sqrt(I/A).
 * outputPropertyResults turns that array into labelled lines. Other helpers give single values for
 * solid bars and pipes and the parallel-axis shift. That shift goes through
 * UnitTools.ConvertLength4, so it depends on the current SectionPropertyUnit. The slenderness text
 * is built with InterfaceClass formatting and MathTools rounding.
 */
namespace Algorithm
{
	using UnityEngine;
    using System;

    public static class SectionCalculation
    {
		/// <summary>
		/// Same expression the shape methods store in slot 4; an A of zero gives infinity or NaN
		/// under double division.
		/// </summary>
		public static double getRadiusOfInertia(double I,double A){
			return Math.Sqrt(I/A);
		}

		/// <summary>
		/// Example: length 3 and radius 2 give 3 / 0.02 = 150.
		/// </summary>
		public static double slendernessRatioCalculate(double calcuateLen,double radius){
			return (calcuateLen) / (radius/100);//回转半径的单位为cm
		}

		/// <summary>
		/// Modes 1, 2 and 3 pick the subscript x, y or u; any other mode leaves it empty but still
		/// prints the rounded value.
		/// </summary>
		public static string slendernessRatioCalculateStr(int mode,double calcuateLen,double radius){
            double ans = slendernessRatioCalculate(calcuateLen,radius);
            string append = string.Empty;

			switch (mode) {
			case 1:
				append = "x";
				break;
			case 2:
				append = "y";
				break;
			case 3:
				append = "u";
				break;
			}

			return "计算长细比为\nλ"+InterfaceClass.StaticFunctions.smallTextSize(append,30)+"=l"+InterfaceClass.StaticFunctions.smallTextSize("0",30)+"/i"+InterfaceClass.StaticFunctions.smallTextSize(append,30)+"\n="+MathTools.Round(ans);
		}

		//ans=I+Ac²
		public static double momentOfInertiaMoveCalculate(double I,double A,double c){
			// Inputs are taken as cm because ConvertLength4 defaults to cm. Example: I=100, A=10,
			// c=2 gives 140; with SectionPropertyUnit mm it becomes 1,400,000, and with cm it
			// stays 140.
			double ans = I + A * c * c;
			ans = UnitTools.ConvertLength4(ans);
			return ans;
		}

		public static string momentOfInertiaMoveCalculateStr(int mode,double I,double A,double c){
			
			double ans = momentOfInertiaMoveCalculate (I,A,c);
			// Mode 1 labels Ix', mode 2 Iy', and any other mode Iu'; every branch shows the same
			// number.
			if (mode == 1)
				return "Ix'=Ix+Ac²\n=" + MathTools.Round (ans) + UnitTools.SectionPropertyUnit.ToString () + "^4";
			else if(mode==2)
				return "Iy'=Iy+Ac²\n=" + MathTools.Round (ans) + UnitTools.SectionPropertyUnit.ToString () + "^4";
			else
				return "Iu'=Iu+Ac²\n=" + MathTools.Round (ans) + UnitTools.SectionPropertyUnit.ToString () + "^4";
		}

		//矩形截面特性
		public static double[] rectanglePropertyCalculate(double b,double h){
			// Example: b=10, h=20 gives A=200, y=10, I=6666.67, W=666.67, i≈5.77.
			double[] ans = new double[5];
			ans[0] = b*h;
			ans[1] = 0.5*h;
			ans[2] = b*h*h*h/12;
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		//三角形
		public static double[] trianglePropertyCalculate(double b,double h){
			double[] ans = new double[5];
			ans[0] = b*h*0.5;
			// y is 2h/3, the larger of the two centroid distances, so W is taken against the far
			// edge.
			ans[1] = 2.0*h/3;
			ans[2] = b*h*h*h/36;
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		//梯形
		public static double[] trapezoidPropertyCalculate(double b1,double b2,double h){
			double[] ans = new double[5];
			ans[0] = (b1+b2)*h*0.5;
			// Check: b1=b2 reduces y to h/2, and b2=0 reduces it to h/3, measured from the b1
			// edge.
			ans[1] = (b1+2*b2)*h/(3*(b1+b2));
			ans[2] = (b1*b1+4*b1*b2+b2*b2)*h*h*h/(36*(b1+b2));
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		//圆形截面特性
		public static double[] circlePropertyCalculate(double d){
			// y is the radius, so W = I/(d/2).
			double[] ans = new double[5];
			ans[0] = 0.7853981633974483096156608458199 * d * d;
			ans[1] = 0.5 * d;
			ans[2] = 0.04908738521234052 * d * d * d * d;
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		//圆管截面特性
		public static double[] circularTubePropertyCalculate(double d,double d1){
			double[] ans = new double[5];
			// The d1 bore is subtracted from both A and I, while y stays at the outer radius d/2.
			ans[0] = 0.7853981633974483096156608458199 * (d*d-d1*d1);
			ans[1] = 0.5 * d;
			ans[2] = 0.04908738521234052 * (d*d*d*d-d1*d1*d1*d1);
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		//矩形管截面特性
		public static double[] rectanglarTubePropertyCalculate(double B,double H,double b,double h){
			double[] ans = new double[5];
			// The b×h hole shares the outer centroid, so its area and bh³/12 subtract directly.
			ans[0] = B*H-b*h;
			ans[1] = 0.5 * H;
			ans[2] = (B*H*H*H-b*h*h*h)/12;
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		//菱形管截面特性
		public static double[] diamondTubePropertyCalculate(double a,double a1){
			double[] ans = new double[5];
			ans[0] = a*a-a1*a1;
			ans[1] = 0.707107*a;
			ans[2] = (a*a*a*a-a1*a1*a1*a1)/12;
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		//T型截面特性（实腹）
		public static double[] tSizePropertyCalculate(double B,double H,double b,double t){
			double h = H - t;
			double[] ans = new double[5];
			ans[0] = B*t+b*h;
			ans[1] = (b*H*H+(B-b)*t*t)/(2*(B*t+b*h));
			double y1 = ans[1];
			double y2 = H-y1;
			ans[2] = (b*y2*y2*y2+B*y1*y1*y1-(B-b)*Math.Pow(y1-t,3.0))/3.0;
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		//工字钢截面特性
		public static double[] iSizePropertyCalculate(double B,double H,double b,double t){
			double h = H-2*t;
			double[] ans = new double[5];
			// h is the clear web height between two flanges of thickness t. The two side voids
			// (B−b)×h are removed from the enclosing B×H block.
			ans[0] = B*H-(B-b)*h;
			ans[1] = H/2.0;
			ans[2] = (B*H*H*H-(B-b)*h*h*h)/12.0;
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		//特殊工字钢截面特性
		public static double[] iSpecialSizePropertyCalculate(double B1,double B2,double H,double b,double t1,double t2){
			double h = H-t1-t2;
			double[] ans = new double[5];
			ans[0] = B1*t1+B2*t2+b*h;
			// y1 is the centroid from the B2 flange edge. Slot 1 stores y2 = H − y1, the distance
			// to the B1 edge, so W divides by y2.
			double y1 = 0.5*((b*H*H+(B2-b)*t2*t2+(B1-b)*(2*H-t1)*t1)/(B1*t1+b*h+B2*t2));
			double y2 = ans[1] = H-y1;
			ans[2] = (B2*y1*y1*y1+B1*y2*y2*y2-(B2-b)*Math.Pow(y1-t2,3.0)-(B1-b)*Math.Pow(y2-t1,3.0))/3.0;
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		//十字形截面特性
		public static double[] tenSizePropertyCalculate(double B,double h,double b,double t){
			double[] ans = new double[5];
			// Two rectangles share one centre; (B−b) keeps the overlap from being counted twice.
			ans[0] = b*h+(B-b)*t;
			ans[1] = h/2.0;
			ans[2] = (b*h*h*h+(B-b)*t*t*t)/12.0;
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		//S形截面
		public static double[] snakeSizePropertyCalculate(double B,double H,double b,double t){
			// Same arithmetic as iSizePropertyCalculate, as is cSizePropertyCalculate.
			double h = H-2*t;
			double[] ans = new double[5];
			ans[0] = B*H-(B-b)*h;
			ans[1] = H/2.0;
			ans[2] = (B*H*H*H-(B-b)*h*h*h)/12.0;
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		//C形截面
		public static double[] cSizePropertyCalculate(double B,double H,double b,double t){
			double h = H-2*t;
			double[] ans = new double[5];
			ans[0] = B*H-(B-b)*h;
			ans[1] = H/2.0;
			ans[2] = (B*H*H*H-(B-b)*h*h*h)/12.0;
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		//角钢截面特性
		public static double[] angleSteelSizePropertyCalculate(double B,double H,double b,double t){
			double[] ans = new double[5];
			ans[0] =b*H+(B-b)*t;
			// y1 is the centroid measured from the edge along the B leg. Slot 1 holds y2 = H − y1,
			// which W uses.
			double y1 = 0.5*((b*H*H+(B-b)*t*t)/(b*H+(B-b)*t));
			double y2 = ans[1] = H-y1;
			ans[2] = (B*y1*y1*y1-(B-b)*Math.Pow(y1-t,3.0)+b*y2*y2*y2)/3.0;
			ans[3] = ans[2]/ans[1];
			ans[4] = Math.Sqrt(ans[2]/ans[0]);
			return ans;
		}

		public static double roundSteelICalculate(double d){
			return 0.04908738521234052 * d * d * d * d;
		}

		public static double squareSteelICalculate(double a){
			return a*a*a*a/12.0;
		}

		public static double hexagonSteelIxCalculate(double s){
			return s*s*s*s*0.06014065304;
		}

		/// <summary>
		/// Splits the section into two trapezoids of height s/2 whose sides are fixed ratios of s.
		/// Each is shifted by y2 from its wide edge, using the parallel-axis rule, and the result
		/// is doubled.
		/// </summary>
		public static double hexagonSteelIyCalculate(double s){
			double a1 = 0.57735 * s;
			double a2 = 1.1547 * s;
			double a = 0.5 * s;
			double y2 = (a2+2.0*a1)*a/(3.0*(a1+a2));
			double I2 = (a1*a1+4.0*a1*a2+a2*a2)*a*a*a/(36.0*(a1+a2));
			double A2 = 0.5*(a1+a2)*a;
			return (I2+A2*y2*y2)*2.0;
		}

		/// <summary>
		/// A central s×a rectangle plus two trapezoids of height w. y2 moves each trapezoid
		/// centroid past the rectangle's half-height a/2 to the section centre.
		/// </summary>
		public static double octagonSteelICalculate(double s){
			double a = 0.41421356*s;
			double a1 = a;
			double a2 = s;
			double w = 0.7071*a;
			double A1 = 0.5*(a1+a2)*w;
			double I1 = (a1*a1+4.0*a1*a2+a2*a2)*w*w*w/(36.0*(a1+a2));
			double y1 = (a2+2.0*a1)*w/(3.0*(a1+a2));
			double y2 = y1+a/2.0;
			double IMid = s*a*a*a/12.0;
			return IMid+(I1+A1*y2*y2)*2.0;
		}

		public static double steelPipeACalculate(double d,double t){//t为壁厚
			// Example: d=100, t=5 become 10 and 0.5, giving d1=9 and area coefficient × 19 ≈
			// 14.92.
			d/=10.0;//公式单位为cm
			t/=10.0;
			double d1 = d - 2.0*t;
			return 0.7853981633974483096156608458199 * (d * d - d1 * d1);
		}

		public static double steelPipeICalculate(double d,double t){
			d/=10.0;
			t/=10.0;
			double d1 = d - 2.0*t;
			return 0.04908738521234052 * (d * d * d * d - d1 * d1 * d1 * d1);
		}

		public static double steelPipeWCalculate(double d,double t){
			// steelPipeICalculate scales its own copies of d and t, so here they are rescaled only
			// for y = d/2.
			double I = steelPipeICalculate (d,t);
			d /= 10.0;
			t /= 10.0;
			return I/(0.5*d);
		}

		public static string outputPropertyResults(double[] results){
			// results needs at least five entries in the shape-method order. Every line uses
			// SettingParas.sizeUnitStr with a power suffix.
			System.Text.StringBuilder strbuild = new System.Text.StringBuilder("截面面积A=",100);
			strbuild.Append(MathTools.RoundStr(results[0],true)+InterfaceClass.SettingParas.sizeUnitStr+"²\n");
			strbuild.Append("截面边缘至主轴的距离y="+MathTools.RoundStr(results[1],true)+InterfaceClass.SettingParas.sizeUnitStr+"\n");
			strbuild.Append("对主轴的惯性矩I="+MathTools.RoundStr(results[2],true)+InterfaceClass.SettingParas.sizeUnitStr+"^4\n");
			strbuild.Append("截面抵抗矩W=I/y="+MathTools.RoundStr(results[3],true)+InterfaceClass.SettingParas.sizeUnitStr+"³\n");
			strbuild.Append("回转半径i="+MathTools.RoundStr(results[4],true)+InterfaceClass.SettingParas.sizeUnitStr);
			return strbuild.ToString();
		}
    }
}
