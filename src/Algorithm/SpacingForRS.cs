/*
 * Finds the largest spacing for replacement bars by equal strength per unit width. temp1 is the
 * original strength per mm, As1·fy1/s1, and s2 is the replacement bar strength As2·fy2 divided by
 * it. Example defaults: s2 = 14²·270·220/(12²·300) = 269.5.
 */
using System.Collections.Generic;
using Algorithm;

namespace Algorithm {
    /// <summary>
    /// 钢筋等强度代换求间距
    /// </summary>
    public class SpacingForRS : BasicClass {

        public double d1 = 12;
        public double s1 = 220;

        private SteelBarType m_barType1 = SteelBarType.HRB335;
        /// <summary>
        /// Assigning a bar type overwrites the matching fy from MaterialTable; fy2 starts at 270
        /// independently of m_barType2.
        /// </summary>
        public SteelBarType barType1 { get { return m_barType1; } set { m_barType1 = value; fy1 = MaterialTable.getFyOfSteelBar(m_barType1); } }

        public double fy1 = 300;

        public double d2 = 14;

        private SteelBarType m_barType2;
        public SteelBarType barType2 { get { return m_barType2; } set { m_barType2 = value; fy2 = MaterialTable.getFyOfSteelBar(m_barType2); } }

        public double fy2 = 270;

        public double s2;

        public override void calculation() {
            double temp1 = d1 * d1 * fy1 * System.Math.PI / (4 *s1);
            double temp2 = d2 * d2 * fy2 * System.Math.PI / 4 ;
            s2 = temp2/ temp1;
        }

        public override List<string> simpleResultOutput() {
            List<string> results = new List<string>();
            // The int cast truncates toward zero, so 269.5 prints as "s≤269mm".
            results.Add("代换后的钢筋间距s≤" + (int)s2 + "mm");
            return results;
        }

        public override List<string> resultOutput() {
            List<string> results = new List<string>();
            results.Add("钢筋等强度代换，根据As1fy1/s1≤As2fy2/s2");
            results.Add("经计算，代换后的钢筋间距s≤" + (int)s2 + "mm");
            return results;
        }
    }
}
