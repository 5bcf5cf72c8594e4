/*
 * Converts a GameItem's value string from the given length unit in place with
 * UnitTools.ConvertLength and writes it back through MathTools.RoundStr; a value that does not
 * parse as a double is left unchanged.
 */
using Algorithm;
using UnityEngine.SceneManagement;

namespace InterfaceClass
{
    //一些转换方法
    public static partial class StaticFunctions
    {
        /// <summary>
        /// 将GameItem的值按指定的方式转换
        /// </summary>
        /// <param name="item"></param>
        public static void setItemsValueWithUnit(GameItem item, LengthUnit orgSizeUnit)
        {
            double value = 0.0;
            if (double.TryParse(item.value, out value))
            {
                value = UnitTools.ConvertLength(value, orgSizeUnit);
                item.value = MathTools.RoundStr(value, true);
            }
        }
    }
}
