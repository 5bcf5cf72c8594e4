/*
 * Checks a rebar substitution by equal strength, comparing the sum of area × design tensile
 * strength for the original bars against the replacement. The replacement is one group (d2, n2,
 * fy2), plus a second group (d3, n3, fy3) when isTwoType is true. Each barType property writes the
 * matching fy from MaterialTable, but assigning an fy field directly leaves the bar type as it
 * was. calculation fills temp1, temp2 and isRight, which the two output methods only read.
 */
using System.Collections.Generic;
using Algorithm;

namespace Algorithm {
    /// <summary>
    /// 钢筋等强度代换
    /// </summary>
    public class EqaulStrengthForRS : BasicClass {

        public double d1 = 16;
        public double n1 = 3;

        private SteelBarType m_barType1 = SteelBarType.HRB335;
        /// <summary>
        /// Assigning barType1 overwrites fy1 with the table value, so assign the type first and any
        /// custom fy1 afterwards.
        /// </summary>
        public SteelBarType barType1 { get { return m_barType1; } set { m_barType1 = value; fy1 = MaterialTable.getFyOfSteelBar(m_barType1); } }
        /// <summary>
        /// 钢筋抗拉设计强度
        /// </summary>
        public double fy1 = 300;

        public double d2 = 18;
        public double n2 = 2;

        private SteelBarType m_barType2;
        /// <summary>
        /// fy2 is initialised on its own, not from m_barType2. It is only recomputed when barType2
        /// is assigned, and the same holds for fy3 and barType3.
        /// </summary>
        public SteelBarType barType2 { get { return m_barType2; } set { m_barType2 = value; fy2 = MaterialTable.getFyOfSteelBar(m_barType2); } }
        /// <summary>
        /// 钢筋抗拉设计强度
        /// </summary>
        public double fy2 = 270;

        /// <summary>
        /// When isTwoType is false, d3, n3 and fy3 are ignored.
        /// </summary>
        public bool isTwoType = true;

        public double d3 = 16;
        public double n3 = 1;

        private SteelBarType m_barType3;
        public SteelBarType barType3 { get { return m_barType3; } set { m_barType3 = value; fy3 = MaterialTable.getFyOfSteelBar(m_barType3); } }
        /// <summary>
        /// 钢筋抗拉设计强度
        /// </summary>
        public double fy3 = 270;

        public bool isRight;
        public double temp1;
        public double temp2;

        public override void calculation() {
            // Defaults: temp1 = 3·16²·300·π/4 ≈ 180,956, and temp2 = 2·18²·270·π/4 ≈ 137,413, plus
            // 1·16²·270·π/4 ≈ 54,287, giving ≈ 191,700. The check therefore passes.
            temp1 = n1 * d1 * d1 * fy1 * System.Math.PI / 4;
            temp2 = n2 * d2 * d2 * fy2 * System.Math.PI / 4;

            if (isTwoType) {
                temp2 += (n3 * d3 * d3 * fy3 * System.Math.PI / 4);
            }

            // Equal products count as a pass.
            if (temp1 <= temp2) {
                isRight = true;
            } else {
                isRight = false;
            }
        }

        /// <summary>
        /// 简要输出
        /// </summary>
        /// <returns></returns>
        public override List<string> simpleResultOutput() {
            List<string> results = new List<string>();
            if (isRight) {
                results.Add(MathTools.RoundStr(temp1, true) + "≤"
                    + MathTools.RoundStr(temp2, true));
                results.Add("∴代换后的钢筋满足要求");
            } else {
                results.Add(MathTools.RoundStr(temp1, true) + "＞"
                    + MathTools.RoundStr(temp2, true));
                results.Add("∴代换后的钢筋不满足要求");
            }
            return results;
        }

        public override List<string> resultOutput() {
            List<string> results = new List<string>();
            results.Add("钢筋等强度代换，根据∑As1fy1≤∑As2fy2");
            if (isRight) {
                results.Add(MathTools.RoundStr(temp1, true)+"≤" + MathTools.RoundStr(temp2, true));
                results.Add("经计算，代换后的钢筋满足要求");
            } else {
                results.Add(MathTools.RoundStr(temp1, true) +"＞"+ MathTools.RoundStr(temp2, true));
                results.Add("经计算，代换后的钢筋不满足要求");
            }
            return results;
        }
    }
}
