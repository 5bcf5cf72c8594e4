/*
 * Static numeric helpers used to build the calculators' output text: rounding, string formatting
 * and angle conversion between radians, decimal degrees and degree–minute–second triples.
 * Overloads without a digits argument use the shared static Decimal. Rounding is away from zero at
 * midpoints. The "simplified" string forms round first and then use the default ToString, so
 * trailing zeros drop. In degree–minute–second form the sign sits on the first nonzero component.
 */
using System;

namespace Algorithm {
    public static class MathTools {

        /// <summary>
        /// Shared, mutable default precision. Changing it affects every caller of the overloads
        /// without a digits parameter, and those overloads name their parameter Decimal, which
        /// hides this field.
        /// </summary>
        public static int Decimal = 2;

        /// <summary>
        /// 四舍五入，自带精度, x.5进为x+1
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static double Round(double num) {
            return Math.Round(num, Decimal, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 四舍五入，x.xxx5进为x.xxx+1;
        /// </summary>
        /// <param name="num"></param>
        /// <param name="Decimal"></param>
        /// <returns></returns>
        public static double Round(double num, int Decimal) {
            // Midpoints go away from zero. With 0 digits, 2.5 becomes 3 and −2.5 becomes −3.
            return Math.Round(num, Decimal, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 四舍五入，自带精度，是否简化;
        /// </summary>
        /// <param name="num"></param>
        /// <param name="isSimplify"></param>
        /// <returns></returns>
        public static string RoundStr(double num, bool isSimplify = false) {
            // Simplified output drops trailing zeros, while the fixed "f" format pads them: 600
            // gives "600" versus "600.00" at 2 digits. Both follow the current culture's decimal
            // separator.
            if (isSimplify) {
                return SimplifyRoundStr(num);
            } else {
                return num.ToString("f" + Decimal);
            }
        }

        /// <summary>
        /// 四舍五入，是否简化;
        /// </summary>
        /// <param name="num"></param>
        /// <param name="isSimplify"></param>
        /// <returns></returns>
        public static string RoundStr(double num, int Decimal, bool isSimplify = false) {
            if (isSimplify) {
                return SimplifyRoundStr(num, Decimal);
            } else {
                return num.ToString("f" + Decimal);
            }
        }

        /// <summary>
        /// 四舍五入，否定带“-”，肯定带“+”，带精度
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string RoundStrWithSymbol(double num) {
            // Only strictly positive values get a "+". Zero prints unsigned, negatives keep their
            // own "−", and 0.001 prints "+0.00".
            if (num > 0) {
                return "+" + num.ToString("f" + Decimal);
            } else {

                return num.ToString("f" + Decimal);
            }
        }

        /// <summary>
        /// 去掉InputField框末尾大于0的零，消除科学计数法，并四舍五入@自带精度
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string SimplifyRoundStr(double num) {
            // Rounds to Decimal places, then formats with the default ToString, so 1.50 prints as
            // "1.5".
            return Math.Round(num, Decimal, MidpointRounding.AwayFromZero).ToString();
        }

        /// <summary>
        /// 去掉InputField框末尾大于0的零，消除科学计数法，并四舍五入
        /// </summary>
        /// <param name="num"></param>
        /// <param name="Decimal"></param>
        /// <returns></returns>
        public static string SimplifyRoundStr(double num, int Decimal) {
            return Math.Round(num, Decimal, MidpointRounding.AwayFromZero).ToString();
        }

        /// <summary>
        /// 角度的度转弧度
        /// </summary>
        /// <param name="deg"></param>
        /// <returns></returns>
        public static double Deg2Rad(double deg) {
            // For example, 180 becomes π.
            return deg * Math.PI / 180;
        }

        /// <summary>
        /// 角度的度转弧度，是否简化
        /// </summary>
        /// <param name="deg"></param>
        /// <param name="isSimplify"></param>
        /// <returns></returns>
        public static string Deg2RadStr(double deg, bool isSimplify = false) {
            string str;
            if (isSimplify) {
                str = SimplifyRoundStr(Deg2Rad(deg));
            } else {
                str = RoundStr(Deg2Rad(deg));
            }
            return str;
        }

        /// <summary>
        /// a, b and c are degrees, minutes and seconds, converted to decimal degrees first.
        /// </summary>
        public static double Deg2Rad(double a, double b, double c) {
            return Deg2Rad(Sexagesimal2Decimal(a, b, c));
        }

        /// <summary>
        /// 角度的度转弧度，是否简化
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        /// <param name="isSimplify"></param>
        /// <returns></returns>
        public static string Deg2RadStr(double a, double b, double c, bool isSimplify = false) {
            double Deci;
            Deci = Sexagesimal2Decimal(a, b, c);
            string str;
            if (isSimplify) {
                str = SimplifyRoundStr(Deg2Rad(Deci));
            } else {
                str = RoundStr(Deg2Rad(Deci));
            }
            return str;
        }

        /// <summary>
        /// 角度的弧度转度
        /// </summary>
        /// <param name="rad"></param>
        /// <returns></returns>
        public static double Rad2Deg(double rad) {
            return rad * 180 / Math.PI;
        }

        /// <summary>
        /// 角度的弧度转度，是否简化
        /// </summary>
        /// <param name="rad"></param>
        /// <param name="isSimplify"></param>
        /// <returns></returns>
        public static string Rad2DegStr(double rad, bool isSimplify = false) {
            string str;
            if (isSimplify) {
                str = SimplifyRoundStr(Rad2Deg(rad));
            } else {
                str = RoundStr(Rad2Deg(rad));
            }
            return str;
        }

        /// <summary>
        /// Rounds the seconds and returns the same int triple as Decimal2Sexagesimal.
        /// </summary>
        public static int[] Rad2SexagesimalDeg(double rad) {
            return Decimal2Sexagesimal(Rad2Deg(rad));
        }

        public static string Rad2SexagesimalDegStr(double rad) {
            return Decimal2SexagesimalStr(Rad2Deg(rad));
        }

        /// <summary>
        /// A negative degree part makes the whole value negative: (−30, 15, 0) gives −30.25. When
        /// degrees are 0, the first nonzero of minutes or seconds carries the sign: (0, −30, 0)
        /// gives −0.5. When degrees are positive, minutes and seconds are taken as absolute values.
        /// </summary>
        public static double Sexagesimal2Decimal(double a, double b, double c) {
            bool negative = false;
            if (a < 0) {
                a = -a;
                negative = true;
            } else if (a == 0) {
                if (b < 0) {
                    negative = true;
                    b = -b;
                    c = Math.Abs(c);
                } else if (b == 0) {
                    if (c < 0) {
                        negative = true;
                        c = -c;
                    }
                } else {
                    c = Math.Abs(c);
                }
            } else {
                b = Math.Abs(b);
                c = Math.Abs(c);
            }
            if (negative) {
                return -(a + b / 60 + c / 3600);
            }
            return a + b / 60 + c / 3600;
        }

        public static string Sexagesimal2DecimalStr(double a, double b, double c, bool isSimplify = false) {
            if (isSimplify) {
                return SimplifyRoundStr(Sexagesimal2Decimal(a, b, c));
            }
            return RoundStr(Sexagesimal2Decimal(a, b, c));
        }

        public static double Sexagesimal2Rad(double a, double b, double c) {
            return Deg2Rad(Sexagesimal2Decimal(a, b, c));
        }

        /// <summary>
        /// Degrees and minutes are floored and seconds rounded. A 60″ result carries into minutes
        /// and a 60′ result into degrees: 10.999999 first yields (10, 59, 60), which ends as (11,
        /// 0, 0).
        /// </summary>
        public static int[] Decimal2Sexagesimal(double value) {
            bool negative = false;
            if (value < 0) {
                negative = true;
                value = -value;
            }
            int[] intArray = new int[3];
            intArray[0] = (int)Math.Floor(value);
            intArray[1] = (int)Math.Floor((value - intArray[0]) * 60);
            intArray[2] = (int)Math.Round(((value - intArray[0]) * 60 - intArray[1]) * 60, MidpointRounding.AwayFromZero);
            if (intArray[2] == 60) {
                intArray[1] += 1;
                intArray[2] = 0;
            }
            if (intArray[1] == 60) {
                intArray[0] += 1;
                intArray[1] = 0;
            }
            // The sign is placed on the first nonzero component, matching the input rule of
            // Sexagesimal2Decimal: −0.5 gives (0, −30, 0).
            if (negative) {
                if (intArray[0] != 0) {
                    intArray[0] *= -1;
                } else if (intArray[1] != 0) {
                    intArray[1] *= -1;
                } else {
                    intArray[2] *= -1;
                }
            }
            return intArray;
        }

        public static string Decimal2SexagesimalStr(double value) {
            int[] values = Decimal2Sexagesimal(value);
            // For example, 30.25 gives "30°15′0″".
            return values[0] + "°" + values[1] + "′" + values[2] + "″";
        }

        /// <summary>
        /// An empty array yields 0.
        /// </summary>
        public static double Sum(double[] nums) {
            double temp = 0;
            foreach (var item in nums) {
                temp += item;
            }
            return temp;
        }

        public static double SqrtSumOfSquares( double x,double y) {
            return Math.Sqrt(x * x + y * y);
        }
        /// <summary>
        /// Returns NaN when |y| &gt; |x|, since the square root of a negative double is NaN.
        /// </summary>
        public static double SqrtDifferenceOfSquares(double x, double y) {
            return Math.Sqrt(x * x - y * y);
        }

        public static string FractionStr(double num) {
            // The int cast truncates toward zero, so 3.7 gives "1/3".
            int number = (int)num;
            return "1/"+number;
        }

    }
}
