/*
 * Computes the tension anchorage length la, or the seismic laE. It starts from the basic length
 * α·fy/ft·d, snapped to a whole number of diameters. It then multiplies by correction factors for
 * diameter over 25, seismic grade, epoxy coating, isDeflected and cover c between 3 and 5. Each
 * applied factor is appended in order to coefs so that resultOutput can print the product.
 * calculation must run before the output methods, since coefs is null until then.
 * ReinforementJointLapLength reuses this class by copying its inputs in and reading multiple.
 */
using System.Collections.Generic;
using Algorithm;

namespace Algorithm {
    /// <summary>
    /// C70以上没有考虑
    /// 混凝土类型直接影响受拉钢筋锚固粘接强度
    /// 抗震等级一级、二级增加15%，三级增加5%，四级无增加
    /// 直径d＞2５延长10%
    /// 锚固区保护层厚度3d修正系数取0.8，5d修正系数取0.7；中间采用差值
    /// </summary>
    public class ReinforementAnchorageLength : BasicClass {
        /// <summary>
        /// 钢筋直径
        /// </summary>
        public double d = 28;
        /// <summary>
        /// None and Four add no factor; One and Two add 1.15 and Three adds 1.05.
        /// </summary>
        public EarthquakeType earthquakeType = EarthquakeType.None;

        public bool isEpoxyResin;
        public bool isDeflected;
        public bool isCSmall;
        /// <summary>
        /// Only used when isCSmall is true. Values 3 to 5 map linearly to a factor of 0.8 down to
        /// 0.7; outside that range no factor applies.
        /// </summary>
        public double c = 5;

        private SteelBarType m_barType = SteelBarType.HRB500;
        /// <summary>
        /// 钢筋类型
        /// </summary>
        public SteelBarType barType {
            get { return m_barType; }
            set { m_barType = value; fy = MaterialTable.getFyOfSteelBar(m_barType);}
        }

        /// <summary>
        /// 钢筋抗拉设计强度
        /// </summary>
        public double fy = 435;
        private ConcreteType m_concreteType = ConcreteType.C40;
        /// <summary>
        /// 混凝土类型
        /// </summary>
        public ConcreteType concreteType {
            get { return m_concreteType; }
            set { m_concreteType = value; ft = MaterialTable.getFtOfConcrete(m_concreteType);}
        }
        /// <summary>
        /// 混凝土抗拉设计强度
        /// </summary>
        public double ft = 1.71;

        /// <summary>
        /// 结果
        /// </summary>
        public double la;
        public double multiple;

        /// <summary>
        /// Rebuilt on every calculation.
        /// </summary>
        public List<double> coefs;    //记录下来，方便输出

        public ReinforementAnchorageLength() { }


        public override void calculation() {
            // α is 0.16 only for HPB300 and 0.14 for every other grade; surface shape is not an
            // input here.
            double a = 0.14;
            if (barType== SteelBarType.HPB300) {
                a = 0.16;
            }
            // Defaults: 0.14·435/1.71·28 gives la/d ≈ 35.61, so multiple = 36 and la = 1008.
            la = a * fy / ft * d;
            multiple = System.Math.Round(la/d,0, System.MidpointRounding.AwayFromZero);
            la = multiple * d;
            coefs = new List<double>();

            if (d > 25) {
                la *= 1.1;
                coefs.Add(1.1);
                // Only this factor is followed by re-snapping la to whole diameters. Defaults:
                // 1008·1.1 = 1108.8, la/d ≈ 39.6, so multiple = 40 and la = 1120.
                multiple = System.Math.Round(la / d, 0, System.MidpointRounding.AwayFromZero);
                la = multiple * d;
            }

            switch (earthquakeType) {
                case EarthquakeType.Four:   
                case EarthquakeType.None:
                    la *= 1;break;
                case EarthquakeType.One:
                case EarthquakeType.Two:
                    la *= 1.15;
                    coefs.Add(1.15);
                    break;
                case EarthquakeType.Three:
                    la *= 1.05;
                    coefs.Add(1.05);
                    break;
                default:
                    break;
            }
            if (isEpoxyResin) {
                coefs.Add(1.25);
                la *= 1.25;
            }
            if (isDeflected) {
                coefs.Add(1.1);
                la *= 1.1;
            }

            if (isCSmall && c >= 3 && c <= 5) {
                // For example, c = 4 gives 0.8 − 0.05 = 0.75.
                double temp = 0.8 - 0.05 * (c - 3);
                la *= temp;
                // coefs holds the factor rounded to 2 places for display, while la uses the
                // unrounded value.
                coefs.Add(System.Math.Round(temp,2, System.MidpointRounding.AwayFromZero));
            }
            // After the later factors, la itself is left unsnapped; only multiple is rounded. The
            // outputs print multiple·d, which for the defaults is 40d = 1120 mm.
            multiple = System.Math.Round(la / d, 0, System.MidpointRounding.AwayFromZero);
        }

        public override List<string> simpleResultOutput() {
            List<string> results = new List<string>();
            if (d <= 25) {
                results.Add("钢筋直径d≤25时，");
            }else {
                results.Add("钢筋直径d＞25时，");
            }
            switch (earthquakeType) {
                case EarthquakeType.None:
                    results.Add("受拉钢筋的锚固长度la");
                    break;
                // Grade Four is printed as laE = la because it adds no factor.
                case EarthquakeType.Four:
                    results.Add("受拉钢筋的抗震锚固长度laE=la");
                    break;
                case EarthquakeType.One:
                case EarthquakeType.Two:
                case EarthquakeType.Three:
                    results.Add("受拉钢筋的抗震锚固长度laE=");
                    break;
                default:
                    break;
            }
            results.Add("=" + multiple + "d");
            // The 200 mm comparison uses la, while the printed length is multiple·d.
            if (la >= 200)
                results.Add("=" + MathTools.RoundStr(multiple * d, true) + "mm≥200mm");
            else
                results.Add("=" + MathTools.RoundStr(multiple * d, true) + "mm＜200mm");
            return results;
        }
        public override List<string> resultOutput() {
           List<string> results = new List<string>();
            if (d <= 25) {
                results.Add("钢筋直径d≤25时，");
            }else {
                results.Add("钢筋直径d＞25时，");
            }
            switch (earthquakeType) {
                case EarthquakeType.None:
                    results.Add("受拉钢筋的锚固长度la=ζa×lab");
                    break;
                case EarthquakeType.Four:
                    results.Add("受拉钢筋的抗震锚固长度laE=la");
                    break;
                case EarthquakeType.One:
                case EarthquakeType.Two:
                case EarthquakeType.Three:
                    results.Add("受拉钢筋的抗震锚固长度laE=ζaE×la");
                    break;
                default:
                    break;
            }
            // Builds a prefix such as "1.1×1.15×" in factor order. With no factors the line reads
            // "=lab".
            string temp = string.Empty;
            foreach (var coef in coefs) {
                temp += coef + "×";
            }
            results.Add("=" + temp + "lab");
            results.Add("=" + multiple + "d");
            if (la >= 200)
                results.Add("=" + MathTools.RoundStr(multiple * d, true) + "mm≥200mm");
            else
                results.Add("=" + MathTools.RoundStr(multiple * d, true) + "mm＜200mm");
            return results;
        }
    }
}
