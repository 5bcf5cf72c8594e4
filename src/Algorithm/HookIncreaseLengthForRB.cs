/*
 * Computes the extra length a bar end hook adds. calculation first derives the inner bend diameter
 * D from the steel grade and d. It then applies the linear formula in D and d for the chosen hook
 * type and adds lp, the straight-part length, which is read as already set on the field. The
 * result is left in lz.
 */
namespace Algorithm {
    /// <summary>
    /// 钢筋弯钩增长长度
    /// </summary>
    public class HookIncreaseLengthForRB : BasicClass {
        public enum HookType {
            SemiCircle,Right,Inclined
        }

        public SteelBarType barType;

        /// <summary>
        /// 弯钩类型
        /// </summary>
        public HookType hookType;
        /// <summary>
        /// 钢筋直径
        /// </summary>
        public double d;
        /// <summary>
        /// 弯钩内直径
        /// </summary>
        public double D;
        /// <summary>
        /// 弯钩切线长度（平直部分长度，带德塔）
        /// </summary>
        public double lp;

        /// <summary>
        /// 弯钩增长长度
        /// </summary>
        public double lz;

        public HookIncreaseLengthForRB() { }

        /// <summary>
        /// Only the three grades listed set D. For any other grade D keeps its previous value,
        /// which is 0 on a fresh instance.
        /// </summary>
        public void setD() {
            switch (barType) {
                case SteelBarType.HPB300:
                    D = 2.5 * d;
                    break;
                case SteelBarType.HRB335:
                    D = 4 * d;
                    break;
                case SteelBarType.HRB400:
                    D = 5 * d;
                    break;
                default:
                    break;
            }
        }

        public void setlp() {
        }

        public override void calculation() {
            setD();
            switch (hookType) {
                case HookType.SemiCircle:
                    // Example: HRB335 with d = 20 gives D = 80, so lz = 1.071·80 + 0.571·20 + lp =
                    // 97.1 + lp.
                    lz = 1.071 * D + 0.571 * d + lp;
                    break;
                case HookType.Right:
                    // With the same HRB335, d = 20 bar: lz = 0.285·80 − 0.215·20 + lp = 18.5 + lp.
                    lz = 0.285 * D - 0.215 * d + lp;
                    break;
                case HookType.Inclined:
                    lz = 0.678 * D + 0.178 * d + lp;
                    break;
                default:
                    break;
            }
        }
    }
}
