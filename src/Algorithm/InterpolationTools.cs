/*
 * Piecewise-linear lookup over (param, value) pairs. paras must be in ascending order and at least
 * as long as values. getValue clamps inputs outside the range to the end values and interpolates
 * linearly inside it.
 */
namespace Algorithm {
    /// <summary>
    /// 根据(param,value)序偶，简单对一个参数进行插值(线性)
    /// </summary>
    public class InterpolationTools {
        public double[] paras;
        public double[] values;
        public InterpolationTools() { }
        /// <summary>
        /// Both arrays start zero-filled. setParas and setValues replace the arrays rather than
        /// fill them, so n does not limit the later lengths.
        /// </summary>
        public InterpolationTools(int n) {
            this.paras = new double[n];
            this.values = new double[n];
        }
        /// <summary>
        /// The length is taken from paras only.
        /// </summary>
        public int length { get { return this.paras.Length; } }
        /// <summary>
        /// 设置插值的参数数组(等技术指标)
        /// </summary>
        /// <param name="paras"></param>
        public void setParas(params double[] paras) {
            this.paras = paras;
        }
        /// <summary>
        /// 设置插值的值数组
        /// </summary>
        /// <param name="values"></param>
        public void setValues(params double[] values) {
            this.values = values;
        }
        /// <summary>
        /// 根据参数获取插值结果
        /// </summary>
        /// <param name="para">参数</param>
        /// <returns>插值结果</returns>
        public double getValue(double para) {
            if (para <= this.paras[0]) {
                return this.values[0];
            }
            int last = this.length - 1;
            if (para >= this.paras[last]) {
                return this.values[last];
            }
            for (int i = 0; i < last; i++) {
                // Each segment is half-open on its left end. Example: paras 25, 50, 100 and values
                // 1.2, 1.4, 1.6 with para 75 give 1.4 + 0.2·25/50 = 1.5.
                if (para > this.paras[i] && para <= this.paras[i + 1])
                    return this.values[i]+(this.values[i+1]-this.values[i])*(para-this.paras[i])/(this.paras[i+1]-this.paras[i]);
            }
            // Reached when no segment matched, for example for a NaN input, where every comparison
            // is false.
            return 0;
        }
    }
}
