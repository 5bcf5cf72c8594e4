/*
 * Shows formatted text as a GameItem whose value is the child Label's text. setElements splits the
 * Text attribute on '|'. It colours each piece by its leading marker, makes its spaces
 * non-breaking, and puts the pieces on separate lines.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class GameTextView : GameItem
    {
        public GameTextView(GameObject gameObject) : base(gameObject) { }
        /// <summary>
        /// 文本框
        /// </summary>
        public Text label => objTransform.Find(@"Label").GetComponent<Text>();
        /// <summary>
        /// 值
        /// </summary>
        public override string value
        {
            get
            {
                return label.text;
            }
            set
            {
                label.text = value;
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="node"></param>
        public override void setElements(XmlNode node)
        {
            // Without a Text attribute the label keeps whatever text the prefab already has.
            if (node.Attributes["Text"] != null)
            {
                //将输入的字符串分段
                string[] strs = node.Attributes["Text"].Value.Split('|');
                //上色
                string coloredStr = StaticFunctions.colorStr(strs[0]);
                //给标签写值
                label.text = StaticFunctions.replaceSpacing(coloredStr);
                //当有多段时，后面都有换行
                for (int i = 1; i < strs.Length; i++)
                {
                    // For example, "RWarning|BNext step" yields a red "Warning", a newline, then a
                    // blue "Next" and "step" joined by a no-break space.
                    coloredStr = StaticFunctions.colorStr(strs[i]);
                    label.text += '\n' + StaticFunctions.replaceSpacing(coloredStr);
                }
            }
        }

        /// <summary>
        /// Leaves the text unchanged.
        /// </summary>
        public override void setElementsWhenSpecial(string value)
        {
            
        }
    }
}
