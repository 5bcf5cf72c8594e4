/*
 * Shared static helpers used by the GameItem classes. They load sprites from Resources, configure
 * InputField keyboards, parse numbers and join lists. They also wrap text in Unity rich-text
 * colour or size tags, swap spaces for no-break spaces, and split labels into letter and number
 * parts. convertBytesToSprite decodes raw image bytes stored as a TextAsset, while
 * getSpriteInResources loads an imported texture directly.
 */
using Algorithm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace InterfaceClass
{
    //一些转换方法
    public static partial class StaticFunctions
    {
        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static Sprite getSpriteInResources(string url)
        {
            Texture2D texture2d = (Texture2D)Resources.Load(url);
            // The sprite covers the whole texture with its pivot at the centre.
            return Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), new Vector2(0.5f, 0.5f));
        }
        /// <summary>
        /// 设置输入input的属性
        /// </summary>
        /// <param name="input"></param>
        /// <param name="value"></param>
        public static void setInputType(InputField input, string value)
        {
            // "NoInput" keeps the current keyboardType and only hides the mobile input line;
            // unknown values fall back to a standard text field.
            switch (value)
            {
                case "DecimalNumber": //小数
                    input.contentType = InputField.ContentType.DecimalNumber;
                    input.keyboardType = TouchScreenKeyboardType.NumbersAndPunctuation;
                    break;
                case "IntegerNumber"://整数
                    input.contentType = InputField.ContentType.IntegerNumber;
                    input.keyboardType = TouchScreenKeyboardType.NumberPad;
                    break;
                case "NoInput": //退出键盘
                    input.contentType = InputField.ContentType.Standard;
                    input.shouldHideMobileInput = true;
                    break;
                default:
                    input.contentType = InputField.ContentType.Standard;
                    input.keyboardType = TouchScreenKeyboardType.Default;
                    break;
            }
        }
        /// <summary>
        /// 检验字符是否可以转换成Double
        /// </summary>
        /// <param name="str"></param>
        /// <param name="isInvertable"></param>
        /// <returns></returns>
        public static double invertStrToDouble(string str, ref bool  isInvertable)
        {
            double value = 0.0;
            // On failure the flag is set false and 0 is returned. On success the flag keeps its
            // incoming value, so a flag started true and passed through "3.5" then "x" ends false.
            if (double.TryParse(str, out value))
            {
                if (isInvertable)
                {
                    isInvertable = true;
                } 
            }
            else 
            {
                isInvertable = false;
            }

            return value;
        }
        /// <summary>
        /// 列表初始化
        /// </summary>
        /// <param name="strs"></param>
        /// <returns></returns>
        public static string invertListStrsToStr(List<string> strs)
        {
            // An empty list gives an empty string. Otherwise items are joined with "\n" and no
            // trailing newline, so ["a","b"] gives "a\nb".
            if(strs.Count==0)
            {
                return string.Empty;
            }
            StringBuilder str = new StringBuilder(100);
            str.Append(strs[0]);

            for(int i=1; i< strs.Count; i++)
            {
                str.Append("\n");
                str.Append(strs[i]);
            }
            return str.ToString();
        }
    }
    //一些可服务于设计表格的转换方法
    public static partial class StaticFunctions
    {
        /// <summary>
        /// 为字符串上红色
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string alertStr(string value)
        {
            return "<color=#ff0000ff>" +value+"</color>";
        }
        /// <summary>
        /// 为字符串上蓝色
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string blueStr(string value)
        {
            return "<color=#0000CDff>" + value + "</color>";
        }
        /// <summary>
        /// 将带有颜色标记的字符串上色
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string colorStr(string value)
        {
            // The first character is a colour marker that is stripped when recognised. "RError"
            // becomes red "Error", "bInfo" becomes blue "Info", and anything else is returned
            // unchanged, marker included.
            switch(value[0])
            {
                case 'R':
                case 'r':
                    return alertStr(value.Substring(1, value.Length - 1));
                case 'B':
                case 'b':
                    return blueStr(value.Substring(1, value.Length - 1));
                default:
                    return value;
            }
        }
        /// <summary>
        /// 缩小字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string smallTextSize(string str, float size=30.0f)
        {
            // Adds a space inside each side of the tag; smallTextSize("cm") gives "<size=30> cm
            // </size>".
            return "<size=" + size + "> "+str+" </size>";
        }
        /// <summary>
        /// 替换空格
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string replaceSpacing(string str)
        {
            if(str.Contains(" "))
            {
                // U+00A0 is a no-break space, so line wrapping does not split the text at these
                // positions.
                return  str.Replace(" ", "\u00A0");
            }
            return str;
        }
        /// <summary>
        /// 字符集
        /// </summary>
        public static string otherNumberStr = "x×.abc";
        /// <summary>
        ///  //将str中的数字和字母分开
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string[] separateStrsIntoCharAndNum(string str)
        {
            // re[0] gets the other characters and re[1] the digits plus otherNumberStr characters,
            // in original order. "HW200x100" gives "HW" and "200x100". A half with no characters
            // stays null.
            string[] re = new string[2];
            for(int i = 0; i<str.Length; i++)
            {
                int num = 0;
                if(int.TryParse(str[i].ToString(),out num))
                {
                    re[1] += num.ToString();
                }
                else if(otherNumberStr.Contains(str[i]))//属于otherNumberStr时加到数
                {
                    re[1] += str[i];
                }
                else
                {
                    re[0] += str[i];
                }
            }

            return re;
        }
    }
    //一些可服务于入门程序的转换方法
    public static partial class StaticFunctions
    {

        public static Sprite convertBytesToSprite(string url, ImageSyle imageStyle)
        {
            // The asset is read as raw bytes and decoded by LoadImage, which resizes the texture
            // to the decoded image, so the sizes below are only starting sizes.
            TextAsset textAsset = Resources.Load(url) as TextAsset;
            Texture2D texture2d = null;
            switch (imageStyle)
            {
                case ImageSyle.GameImage1:
                    texture2d = new Texture2D(1060, 869);
                    break;
                case ImageSyle.GameImage2:
                    texture2d = new Texture2D(1060, 1304);
                    break;
                case ImageSyle.GameImage3:
                    texture2d = new Texture2D(1060, 1736);
                    break;
                case ImageSyle.HelpImage:
                    texture2d = new Texture2D(635, 700);
                    break;
            }
            texture2d.LoadImage(textAsset.bytes);
            return Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), new Vector2(0.5f, 0.5f));
        }
    }

}
