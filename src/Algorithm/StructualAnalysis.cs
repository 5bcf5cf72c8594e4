/*
 * Provides an abstract model base whose two output methods chain together, a thin wrapper around a
 * double array, and a static table of reinforced-concrete design values. The table methods are
 * independent switch lookups or threshold ladders keyed by ConcreteType, SteelBarType,
 * EnvironmentGrade or member dimensions. They share no state and need no call order. Each enum
 * lookup falls back to zero for an unlisted value. ConcreteType's integer value is the grade
 * number: the ultimate strain reads it, and the three section coefficients interpolate linearly on
 * it between fixed C50 and C80 endpoints.
 */
using Algorithm;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 基本モデル
    /// </summary>
    public abstract class BasicClass
    {
        /// <summary>
        /// 数値処理関数
        /// </summary>
        public virtual void parameterCalculate() { }
        /// <summary>
        /// 計算実行
        /// </summary>
        public virtual void calculation() { }

        /// <summary>
        /// 出力
        /// </summary>
        public virtual List<string> resultOutput()
        {
            // Delegates to simpleResultOutput, so a subclass that overrides only the formula-free
            // output gets the same list from both methods; override this one to add formula lines.
            return simpleResultOutput();
        }

        /// <summary>
        /// 出力(数式なしバージョン)
        /// </summary>
        public virtual List<string> simpleResultOutput()
        {
            // Returns a new empty list on every call, so callers may add to it without affecting
            // later calls; parameterCalculate and calculation are likewise empty here, leaving any
            // required call order to subclasses.
            return new List<string>();
        }
    }

    /// <summary>
    /// 多個数値クラス
    /// </summary>
    public class MultiNumber
    {
        /// <summary>
        /// Holds the values directly, and n reads this array's length, so setting this field to
        /// null makes n throw.
        /// </summary>
        public double[] nums;

        /// <summary>
        /// サイズ初始化
        /// </summary>
        public MultiNumber(int n)
        {
            // Creates n zeroed slots; zero gives an empty array and a negative n throws
            // OverflowException. An int argument such as new MultiNumber(3) picks this
            // constructor, while new MultiNumber(3.0) goes to the params one.
            nums = new double[n];
        }

        public MultiNumber(params double[] nums)
        {
            // When the caller passes an array directly it is kept rather than copied, so later
            // writes by either side are shared; separate arguments get a fresh array from params.
            this.nums = nums;
        }

        /// <summary>
        /// Numの個数
        /// </summary>
        public int n
        {
            get
            {
                // Reflects whatever array nums currently refers to, so it changes if the field is
                // reassigned.
                return nums.Length;
            }
        }
    }
}

namespace Algorithm
{
    /// <summary>
    /// RCの老公式表
    /// </summary>
    public static class MaterialTable
    {
        /// <summary>
        /// 環境類型
        /// </summary>
        public enum EnvironmentGrade
        {
            /// <summary>
            /// Declaration order gives First through Thirdb the underlying values 0 to 4; only
            /// getCOfConcrete switches on them.
            /// </summary>
            First,
            Seconda,
            Secondb,
            Thirda,
            Thirdb

        }

        /// <summary>
        /// コンクリートの圧縮強度の標準値
        /// </summary>
        /// <param name="type">コンクリートタイプ</param>
        public static double getFckOfConcrete(ConcreteType type)
        {
            // Starts at zero so any ConcreteType without a case returns 0; this is the only
            // concrete table returning double.
            double result = 0;
            switch (type)
            {
                case ConcreteType.C15:
                    result = 10.0;
                    break;
                case ConcreteType.C20:
                    result = 13.4;
                    break;
                case ConcreteType.C25:
                    result = 16.7;
                    break;
                case ConcreteType.C30:
                    result = 20.1;
                    break;
                case ConcreteType.C35:
                    result = 23.4;
                    break;
                case ConcreteType.C40:
                    result = 26.8;
                    break;
                case ConcreteType.C45:
                    result = 29.6;
                    break;
                case ConcreteType.C50:
                    result = 32.4;
                    break;
                case ConcreteType.C55:
                    result = 35.5;
                    break;
                case ConcreteType.C60:
                    result = 38.5;
                    break;
                case ConcreteType.C65:
                    result = 41.5;
                    break;
                case ConcreteType.C70:
                    result = 44.5;
                    break;
                case ConcreteType.C75:
                    result = 47.4;
                    break;
                case ConcreteType.C80:
                    result = 50.2;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// コンクリートの軸心引張強度の標準値
        /// </summary>
        public static float getFtkOfConcrete(ConcreteType type)
        {
            // An unlisted type leaves 0; otherwise values rise steadily from 1.27 for C15 to 3.11
            // for C80.
            float result = 0;
            switch (type)
            {
                case ConcreteType.C15:
                    result = 1.27f;
                    break;
                case ConcreteType.C20:
                    result = 1.54f;
                    break;
                case ConcreteType.C25:
                    result = 1.78f;
                    break;
                case ConcreteType.C30:
                    result = 2.01f;
                    break;
                case ConcreteType.C35:
                    result = 2.2f;
                    break;
                case ConcreteType.C40:
                    result = 2.39f;
                    break;
                case ConcreteType.C45:
                    result = 2.51f;
                    break;
                case ConcreteType.C50:
                    result = 2.64f;
                    break;
                case ConcreteType.C55:
                    result = 2.74f;
                    break;
                case ConcreteType.C60:
                    result = 2.85f;
                    break;
                case ConcreteType.C65:
                    result = 2.93f;
                    break;
                case ConcreteType.C70:
                    result = 2.99f;
                    break;
                case ConcreteType.C75:
                    result = 3.05f;
                    break;
                case ConcreteType.C80:
                    result = 3.11f;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// コンクリートの設計圧縮強度
        /// </summary>
        public static float getFcOfConcrete(ConcreteType type)
        {
            // Zero remains for any type outside C15 to C80; each value sits below the matching
            // getFckOfConcrete entry, for example C30 gives 14.3 against 20.1.
            float result = 0;
            switch (type)
            {
                case ConcreteType.C15:
                    result = 7.2f;
                    break;
                case ConcreteType.C20:
                    result = 9.6f;
                    break;
                case ConcreteType.C25:
                    result = 11.9f;
                    break;
                case ConcreteType.C30:
                    result = 14.3f;
                    break;
                case ConcreteType.C35:
                    result = 16.7f;
                    break;
                case ConcreteType.C40:
                    result = 19.1f;
                    break;
                case ConcreteType.C45:
                    result = 21.1f;
                    break;
                case ConcreteType.C50:
                    result = 23.1f;
                    break;
                case ConcreteType.C55:
                    result = 25.3f;
                    break;
                case ConcreteType.C60:
                    result = 27.5f;
                    break;
                case ConcreteType.C65:
                    result = 29.7f;
                    break;
                case ConcreteType.C70:
                    result = 31.8f;
                    break;
                case ConcreteType.C75:
                    result = 33.8f;
                    break;
                case ConcreteType.C80:
                    result = 35.9f;
                    break;
                default:
                    break;
            }
            return result;
        }


        /// <summary>
        /// コンクリートの設計軸心引張強度
        /// </summary>
        public static float getFtOfConcrete(ConcreteType type)
        {
            // Zero remains for an unlisted type; C30 returns 1.43 here against 2.01 from
            // getFtkOfConcrete.
            float result = 0;
            switch (type)
            {
                case ConcreteType.C15:
                    result = 0.91f;
                    break;
                case ConcreteType.C20:
                    result = 1.1f;
                    break;
                case ConcreteType.C25:
                    result = 1.27f;
                    break;
                case ConcreteType.C30:
                    result = 1.43f;
                    break;
                case ConcreteType.C35:
                    result = 1.57f;
                    break;
                case ConcreteType.C40:
                    result = 1.71f;
                    break;
                case ConcreteType.C45:
                    result = 1.8f;
                    break;
                case ConcreteType.C50:
                    result = 1.89f;
                    break;
                case ConcreteType.C55:
                    result = 1.96f;
                    break;
                case ConcreteType.C60:
                    result = 2.04f;
                    break;
                case ConcreteType.C65:
                    result = 2.09f;
                    break;
                case ConcreteType.C70:
                    result = 2.14f;
                    break;
                case ConcreteType.C75:
                    result = 2.18f;
                    break;
                case ConcreteType.C80:
                    result = 2.22f;
                    break;
                default:
                    break;
            }
            return result;
        }


        /// <summary>
        /// コンクリートの弾性係数
        /// </summary>
        public static float getEcOfConcrete(ConcreteType type)
        {
            // Moduli run from 22000 for C15 to 38000 for C80; an unlisted type returns 0, so a
            // caller dividing by this value must handle zero.
            float result = 0;
            switch (type)
            {
                case ConcreteType.C15:
                    result = 22000;
                    break;
                case ConcreteType.C20:
                    result = 25500;
                    break;
                case ConcreteType.C25:
                    result = 28000;
                    break;
                case ConcreteType.C30:
                    result = 30000;
                    break;
                case ConcreteType.C35:
                    result = 31500;
                    break;
                case ConcreteType.C40:
                    result = 32500;
                    break;
                case ConcreteType.C45:
                    result = 33500;
                    break;
                case ConcreteType.C50:
                    result = 34500;
                    break;
                case ConcreteType.C55:
                    result = 35500;
                    break;
                case ConcreteType.C60:
                    result = 36000;
                    break;
                case ConcreteType.C65:
                    result = 36500;
                    break;
                case ConcreteType.C70:
                    result = 37000;
                    break;
                case ConcreteType.C75:
                    result = 37500;
                    break;
                case ConcreteType.C80:
                    result = 38000;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 鋼筋の種類による強度設計値
        /// </summary>
        public static float getFyOfSteelBar(SteelBarType type)
        {
            // Only the four listed bar types have values; any other SteelBarType returns 0.
            // getEsOfSteelBar covers the same four types.
            float result = 0;
            switch (type)
            {
                case SteelBarType.HPB300:
                    result = 270;
                    break;
                case SteelBarType.HRB335:
                    result = 300;
                    break;
                case SteelBarType.HRB400:
                    result = 360;
                    break;
                case SteelBarType.HRB500:
                    result = 435;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// コンクリートの保護層の厚さ
        /// </summary>
        /// <param name="grade">環境類別</param>
        /// <param name="isSlab">板型かどうか</param>
        public static float getCOfConcrete(EnvironmentGrade grade,bool isSlab)
        {
            // isSlab (slab, wall, shell) takes the thinner cover of each grade; beams and columns
            // the thicker one. Only a value outside the enum reaches the default and returns 0.
            float result = 0;
            switch (grade)
            {
                case EnvironmentGrade.First:
                    result = isSlab ? 15 : 20;
                    break;
                case EnvironmentGrade.Seconda:
                    result = isSlab ? 20 : 25;
                    break;
                case EnvironmentGrade.Secondb:
                    result = isSlab ? 25 : 35;
                    break;
                case EnvironmentGrade.Thirda:
                    result = isSlab ? 30 : 40;
                    break;
                case EnvironmentGrade.Thirdb:
                    result = isSlab ? 40 : 50;
                    break;
                default:
                    break;
            }
            return result;
        }


        /// <summary>
        /// 鉄筋の弾性係数
        /// </summary>
        public static double getEsOfSteelBar(SteelBarType type)
        {
            // HPB300 gets 210000, while the three HRB types share 200000 through stacked case
            // labels; an unlisted type returns 0.
            double result = 0;
            switch (type)
            {
                case SteelBarType.HPB300:
                    result = 210000;
                    break;
                case SteelBarType.HRB335:
                case SteelBarType.HRB400:
                case SteelBarType.HRB500:
                    result = 200000;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// コンクリートの極限圧縮ひずみ
        /// </summary>
        public static double getE_cuOfConcrete(ConcreteType type)
        {
            double result = 0;
            // Uses the grade number fcu,k: C30 gives 0.0033 + 20/100000, which the cap below cuts
            // to 0.0033; C80 gives 0.0033 - 30/100000 = 0.0030.
            result = 0.0033 - ((int)type - 50) / 100000.0;
            // Caps the strain at 0.0033, so every grade up to C50 ends at 0.0033.
            if (result > 0.0033)
            {
                result = 0.0033;
            }
            return result;
        }

        /// <summary>
        /// 系数β1を確定し
        /// </summary>
        public static double getBeta1OfConcrete(ConcreteType type)
        {
            double result = 0;
            // The comparison reads the grade number, so every grade up to C50 gets 0.8.
            if (type <= ConcreteType.C50)
            {
                result = 0.8;
            }
            else if (type == ConcreteType.C80)
            {
                // C80 is set explicitly to the endpoint that the formula below would also reach,
                // 0.8 - 0.06.
                result = 0.74;
            }
            else
            {
                // Interpolates linearly using the enum's integer value as the grade number,
                // dropping 0.06 over 30 grades; C60 has the value 60, so this gives 0.8 - 10/30 *
                // 0.06 = 0.78.
                result = 0.8 - ((int)type - 50) / 30.0 * 0.06;
            }

            return result;
        }

        /// <summary>
        /// 系数α1を確定し
        /// </summary>
        public static double getAlhpa1OfConcrete(ConcreteType type)
        {
            double result = 0;
            if (type <= ConcreteType.C50)
            {
                result = 1;
            }
            else if (type == ConcreteType.C80)
            {
                result = 0.94;
            }
            else
            {
                // Follows the same ladder as β1 but runs from 1 down to 0.94; a C70 with integer
                // value 70 gives 1 - 20/30 * 0.06 = 0.96.
                result = 1 - ((int)type - 50) / 30.0 * 0.06;
            }

            return result;
        }

        /// <summary>
        /// 係数βcを確定し
        /// </summary>
        public static double getBetacOfConcrete(ConcreteType type)
        {
            double result = 0;
            if (type <= ConcreteType.C50)
            {
                result = 1;
            }
            else if (type == ConcreteType.C80)
            {
                result = 0.8;
            }
            else
            {
                // Drops 0.2 across the C50 to C80 span; a type whose integer value is 65 yields 1
                // - 15/30 * 0.2 = 0.9.
                result = 1 - ((int)type - 50) / 30.0 * 0.2;
            }

            return result;
        }


        /// <summary>
        /// 梁の最大間隔
        /// </summary>
        public static double getSmaxOfBeam(double h, bool isBigLoad)
        {
            // h is compared against the 300, 500 and 800 thresholds in the same units. A NaN h
            // fails every comparison and lands in the final branch, so this initial 0 is never
            // returned.
            double max = 0;
            if (h <= 300)
            {
                // In every band isBigLoad selects the tighter spacing, which is 50 to 100 below
                // the other case.
                if (isBigLoad)
                {
                    max = 150;
                }
                else
                {
                    max = 200;
                }
            }
            else if (h <= 500)
            {
                if (isBigLoad)
                {
                    max = 200;
                }
                else
                {
                    max = 300;
                }
            }
            else if(h <= 800)
            {
                if (isBigLoad)
                {
                    max = 250;
                }
                else
                {
                    max = 350;
                }
            }
            else
            {
                // Any h above 800 lands here; for example, h = 900 without isBigLoad gives 400.
                if (isBigLoad)
                {
                    max = 300;
                }
                else
                {
                    max = 400;
                }
            }

            return max;
        }

        /// <summary>
        /// 圧縮部材の安定係数φ
        /// </summary>
        /// <param name="b">長辺</param>
        public static double getPhiOfColumn(double L0,double b)
        {
            double result = 0;
            // L0 is multiplied by 1000 before dividing by b, so L0 is expected in units 1000 times
            // those of b; with L0 = 3 and b = 300 the ratio is 10 and φ is 0.98.
            L0 = 1000 * L0;
            // The ladder tests upper bounds in rising order, so each ratio takes the first band
            // whose bound it does not exceed; an exact bound such as 8 belongs to the lower band
            // and gives 1.
            if (L0 / b <= 8)
            {
                result = 1;
            }
            else if (L0 / b <= 10)
            {
                result = 0.98;
            }
            else if (L0 / b <= 12)
            {
                result = 0.95;
            }
            else if (L0 / b <= 14)
            {
                result = 0.92;
            }
            else if (L0 / b <= 16)
            {
                result = 0.87;
            }
            else if (L0 / b <= 18)
            {
                result = 0.81;
            }
            else if (L0 / b <= 20)
            {
                result = 0.75;
            }
            else if (L0 / b <= 22)
            {
                result = 0.70;
            }
            else if (L0 / b <= 24)
            {
                result = 0.65;
            }
            else if (L0 / b <= 26)
            {
                result = 0.60;
            }
            else if (L0 / b <= 28)
            {
                result = 0.56;
            }
            else if (L0 / b <= 30)
            {
                result = 0.52;
            }
            else if (L0 / b <= 32)
            {
                result = 0.48;
            }
            else if (L0 / b <= 34)
            {
                result = 0.44;
            }
            else if (L0 / b <= 36)
            {
                result = 0.40;
            }
            else if (L0 / b <= 38)
            {
                result = 0.36;
            }
            else if (L0 / b <= 40)
            {
                result = 0.32;
            }
            else if (L0 / b <= 42)
            {
                result = 0.29;
            }
            else if (L0 / b <= 44)
            {
                result = 0.26;
            }
            else if (L0 / b <= 46)
            {
                result = 0.23;
            }
            else if (L0 / b <= 48)
            {
                result = 0.21;
            }
            else if (L0 / b <= 50)
            {
                result = 0.19;
            }
            else
            {
                // Ratios above 50 give 0. A b of zero with positive L0 gives an infinite ratio and
                // also ends here, as does a NaN ratio, because every comparison then fails.
                result = 0;
            }
            return result;
        }
    }
}
