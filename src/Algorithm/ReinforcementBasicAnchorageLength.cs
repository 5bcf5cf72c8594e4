/*
 * Computes the basic anchorage length lab of a tension bar as α·fy/ft·d. α depends on the bar
 * surface or strand type, fy on the steel grade and ft on the concrete grade. Setting sizeType,
 * barType or concreteType refreshes a, fy or ft; writing those fields directly bypasses the
 * lookups. calculation fills la and multiple, the whole number of diameters, and
 * simpleResultOutput reports multiple·d.
 */
using System.Collections.Generic;
using Algorithm;

namespace Algorithm {
    public class ReinforcementBasicAnchorageLength : BasicClass {
        public enum SizeType {
            Smooth, Ribbed, Screw, ThreeSteelStrand, SevenSteelStrand
        }

        private SizeType m_sizeType = SizeType.Ribbed;
        public SizeType sizeType {
            get { return m_sizeType; }
            set
            {
                m_sizeType = value;
                // Smooth bars and three-wire strand share α = 0.16.
                switch (m_sizeType) {
                    case SizeType.Smooth:
                    case SizeType.ThreeSteelStrand:
                        a = 0.16;
                        break;
                    case SizeType.Ribbed:
                        a = 0.14;
                        break;
                    case SizeType.Screw:
                        a = 0.13;
                        break;
                    case SizeType.SevenSteelStrand:
                        a = 0.17;
                        break;
                    default:
                        break;
                }
            }
        }

        public double d = 28;

        private SteelBarType m_barType = SteelBarType.HRB335;
        public SteelBarType barType {
            get { return m_barType; }
            set { m_barType = value; fy = MaterialTable.getFyOfSteelBar(m_barType);}
        }
        public double fy = 300;

        public double a = 0.14;


        private ConcreteType m_concreteType = ConcreteType.C25;
        public ConcreteType concreteType {
            get { return m_concreteType; }
            set { m_concreteType = value; ft = MaterialTable.getFtOfConcrete(m_concreteType);}
        }
        public double ft = 1.27;


        public override void calculation() {
            // Defaults: 0.14·300/1.27·28 ≈ 925.98 mm, and la/d ≈ 33.07 rounds to multiple = 33.
            la = a * fy / ft * d;
            multiple = System.Math.Round(la/d,0, System.MidpointRounding.AwayFromZero);
        }

        public override List<string> simpleResultOutput() {
            List<string> results = new List<string>();
            results.Add("受拉钢筋的基本锚固长度lab");
            results.Add("=α×fy/ft×d");
            results.Add("=" + multiple + "d");
            // The printed length is the rounded multiple times d, not la: 33·28 = 924 mm for the
            // defaults.
            results.Add("=" + MathTools.RoundStr(multiple * d, true) + "mm");

            return results;
        }

        public double la;
        public double multiple;

    }
}
