/*
 * Two calculators for the gap between a bent bar's straight-line measure and its centre-line arc:
 * one measured on the outer face, one on the inner face. Inputs are diameter d, bend radius R as a
 * multiple of d, and angle a in degrees. calculation fills diffenence in millimetres, and
 * simpleResultOutput prints it as a multiple of d and in mm.
 */
using System.Collections.Generic;
using Algorithm;

namespace Algorithm {
    /// <summary>
    /// 钢筋弧形和直形部分外皮尺寸差别
    /// </summary>
    public class SkinSizeDiffenenceForRS : BasicClass {

        /// <summary>
        /// 钢筋直径
        /// </summary>
        public double d = 20;
        public double R = 2.5;
        /// <summary>
        /// 角度，0～180度
        /// </summary>
        public double a = 30;
        public double diffenence;

        
        public override void calculation() {
            // R and a are converted in place, so each call expects raw inputs. With the defaults,
            // R=50 and a=0.5236 rad, giving 140*tan(15°)=37.51 minus 60*0.5236=31.42, so
            // diffenence is about 6.10 mm.
            R = R * d;
            if (a <= 90) {
                a = a / 180 * System.Math.PI;
                diffenence = 2 * (R + d) * System.Math.Tan(a/2) - (R+d/2) * a;
            }else {
                a = a / 180 * System.Math.PI;
                // Past 90 degrees, the right-angle part counts as 2(R+d), and only the remainder
                // uses the tangent.
                diffenence = 2 * (R + d) + 2 * (R + d)* System.Math.Tan((a-System.Math.PI/2)/2) - (R + d / 2) * a;
            }
        }

        public override List<string> simpleResultOutput() {
            List<string> results = new List<string>();
            var temp = MathTools.Round(diffenence / d, 3);
            results.Add("钢筋外皮尺寸差值=" + temp + "d");
            results.Add("=" + MathTools.RoundStr(temp * d,true) + "mm");

            return results;
        }
    }


    /// <summary>
    /// 钢筋弧形和直形部分内皮尺寸差别
    /// </summary>
    public class EndothelialSizeDiffenenceForRS : BasicClass {

        /// <summary>
        /// 钢筋直径
        /// </summary>
        public double d = 20;
        public double R = 2.5;
        /// <summary>
        /// 角度，0～180度
        /// </summary>
        public double a = 30;
        public double diffenence;

        
        public override void calculation() {
            R = R * d;
            if (a <= 90) {
                a = a / 180 * System.Math.PI;
                // The defaults give 100*tan(15°)=26.79 minus 31.42, about -4.62 mm.
                diffenence = 2 * R * System.Math.Tan(a/2) - (R+d/2) * a;
            }else {
                a = (a-90) / 180 * System.Math.PI;
                diffenence = 2 * R - (R + d / 2) * System.Math.PI / 2 + 2 * R * System.Math.Tan(a/2) - (R + d / 2) * a;
            }
        }

        public override List<string> simpleResultOutput() {
            List<string> results = new List<string>();
            var temp = MathTools.Round(diffenence / d, 3);
            results.Add("钢筋内皮尺寸差值=" + temp + "d");
            results.Add("=" + MathTools.RoundStr(temp*d,true) + "mm");

            return results;
        }
    }
}
