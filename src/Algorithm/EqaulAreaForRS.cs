/*
 * Checks a rebar substitution by equal area. calculation computes the total section area n·π·d²/4
 * of the original group (d1, n1) into temp1 and of the replacement group (d2, n2) into temp2, then
 * sets isRight when temp1 ≤ temp2. Both output methods only read these three fields, so
 * calculation must run before either of them.
 */
using System.Collections.Generic;
using Algorithm;

namespace Algorithm {
    /// <summary>
    /// 钢筋等面积代换
    /// </summary>
    public class EqaulAreaForRS : BasicClass {

        /// <summary>
        /// The original bars. With the defaults, 3·16²·π/4 ≈ 603.19.
        /// </summary>
        public double d1 = 16;
        public double n1 = 3;

        /// <summary>
        /// The replacement bars. With the defaults, 4·14²·π/4 ≈ 615.75, so the default case passes.
        /// </summary>
        public double d2 = 14;
        public double n2 = 4;

        public bool isRight;
        public double temp1;
        public double temp2;

        public override void calculation() {
            temp1 = n1 * d1 * d1 * System.Math.PI / 4;
            temp2 = n2 * d2 * d2 * System.Math.PI / 4;

            // Equal areas count as a pass.
            if (temp1 <= temp2) {
                isRight = true;
            } else {
                isRight = false;
            }
        }

        public override List<string> simpleResultOutput() {
            List<string> results = new List<string>();
            // Both output methods build the same comparison line. The sign flips with isRight, and
            // the numbers come from MathTools' simplified rounding.
            if (isRight) {
                results.Add(MathTools.RoundStr(temp1,true) + "≤"
                    +MathTools.RoundStr(temp2,true));
                results.Add("∴代换后的钢筋满足要求");
            } else {
                results.Add(  MathTools.RoundStr(temp1, true) +"＞"
                    +MathTools.RoundStr(temp2,true));
                results.Add("∴代换后的钢筋不满足要求");
            }
            return results;
        }

        public override List<string> resultOutput() {
            List<string> results = new List<string>();
            results.Add("钢筋等面积代换，根据As1≤As2");
            if (isRight) {
                results.Add(MathTools.RoundStr(temp1,true)+"≤" + MathTools.RoundStr(temp2,true));
                results.Add("经计算，代换后的钢筋满足要求");
            } else {
                results.Add(MathTools.RoundStr(temp1,true)+"＞" + MathTools.RoundStr(temp2,true));
                results.Add("经计算，代换后的钢筋不满足要求");
            }
            return results;
        }
    }
}
