/*
 * Computes the tension lap length ll, or the seismic llE, as ζl times the anchorage length.
 * calculation copies every input into a fresh ReinforementAnchorageLength and runs it. It takes
 * that object's whole-diameter multiple and scales it by ζl, which is interpolated from the
 * percentage of bars lapped at one section (25 → 1.2, 50 → 1.4, 100 → 1.6, clamped outside). ll,
 * multiple and coef are then read by simpleResultOutput.
 */
using System.Collections.Generic;
using Algorithm;

namespace Algorithm {
    /// <summary>
    /// C70以上没有考虑
    /// 混凝土类型直接影响受拉钢筋锚固粘接强度
    /// </summary>
    public class ReinforementJointLapLength : BasicClass {


        /// <summary>
        /// 钢筋直径
        /// </summary>
        public double d = 24;
        private SteelBarType m_barType = SteelBarType.HRB335;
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
        public double fy = 300;

        /// <summary>
        /// A percentage: 25 or less gives ζl = 1.2, and 100 or more gives 1.6.
        /// </summary>
        public double percentageArea = 50;
        private ConcreteType m_concreteType = ConcreteType.C30;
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
        public double ft = 1.43;
        public EarthquakeType earthquakeType = EarthquakeType.None;

        public bool isEpoxyResin;
        public bool isDeflected;
        public bool isCSmall;
        public double c = 5;


        /// <summary>
        /// 结果
        /// </summary>
        public double ll;
        public double multiple;
        public double coef;

        public ReinforementJointLapLength() { }

        public override void calculation() {
            var reinforementAnchorageLength = new ReinforementAnchorageLength();
            reinforementAnchorageLength.d = this.d;
            reinforementAnchorageLength.earthquakeType = this.earthquakeType;
            // Order matters here. The barType setter overwrites fy from the table, and the next
            // line then copies this.fy, so an fy set directly on this object wins. The same
            // applies to concreteType and ft.
            reinforementAnchorageLength.barType = this.barType;
            reinforementAnchorageLength.fy = this.fy;
            reinforementAnchorageLength.concreteType = this.concreteType;
            reinforementAnchorageLength.ft = this.ft;
            reinforementAnchorageLength.isEpoxyResin = this.isEpoxyResin;
            reinforementAnchorageLength.isDeflected = this.isDeflected;
            reinforementAnchorageLength.isCSmall = this.isCSmall;
            reinforementAnchorageLength.c = this.c;
            
            InterpolationTools interpolationTools = new InterpolationTools(3);
            interpolationTools.setParas(25,50,100);
            interpolationTools.setValues(1.2,1.4,1.6);
            // 50 gives 1.4, and 75 would interpolate to 1.5.
            coef = interpolationTools.getValue(percentageArea);

            reinforementAnchorageLength.calculation();
            // Uses the anchorage multiple times d, not its la. Defaults: the anchorage multiple is
            // round(0.14·300/1.43) = 29, so ll = 1.4·29·24 = 974.4 and multiple = round(40.6) =
            // 41, printed as 984 mm.
            ll = coef * reinforementAnchorageLength.multiple * d;
            multiple = System.Math.Round(ll/d,0, System.MidpointRounding.AwayFromZero);
        }

        public override List<string> simpleResultOutput() {
            List<string> results = new List<string>();
            switch (earthquakeType) {
                case EarthquakeType.None:
                    results.Add("受拉钢筋的绑扎搭接长度ll=ζl×la");
                    // The simplified format prints the coefficient without trailing zeros, e.g.
                    // "1.4la".
                    results.Add("=" + MathTools.SimplifyRoundStr(coef) + "la");
                    break;
                case EarthquakeType.One:
                case EarthquakeType.Two:
                case EarthquakeType.Three:
                // Unlike the anchorage output, grade Four is labelled seismic here too.
                case EarthquakeType.Four:
                    results.Add("受拉钢筋的抗震绑扎搭接长度llE=ζllaE");
                    results.Add("=" + MathTools.SimplifyRoundStr(coef) + "laE");
                    break;
                default:
                    break;
            }


            results.Add("=" + multiple + "d");
            // The 300 mm comparison uses the unrounded ll, while the printed length is multiple·d.
            if (ll >= 300)
                results.Add("=" + MathTools.RoundStr(multiple * d, true) + "mm≥300mm");
            else
                results.Add("=" + MathTools.RoundStr(multiple * d, true) + "mm＜300mm");
            return results;
        }


    }
}
