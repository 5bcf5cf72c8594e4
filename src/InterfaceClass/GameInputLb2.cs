/*
 * Same display-only row wrapper as the first label-value variant, with its value held in the Label
 * text child instead of an input field. The one difference is that Label1 text over seven
 * characters is capped at font size 40 instead of 50. setElements runs once per row from the XML
 * node, and later calls adjust the unit label or title through the same by-name child lookups.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class GameInputLb2 : GameItem
    {
        /// <summary>
        /// 【构造函数1】
        /// </summary>
        /// <param name="gameObject"></param>
        public GameInputLb2(GameObject gameObject) : base(gameObject)
        {
        }
        /// <summary>
        /// 显示文本
        /// </summary>
        public Text titleLb => objTransform.Find(@"TitleLb").GetComponent<Text>();
        /// <summary>
        /// 指标1
        /// </summary>
        public Text label1=> objTransform.Find(@"Label1").GetComponent<Text>();
        /// <summary>
        /// 指标2
        /// </summary>
        public Text label2=> objTransform.Find(@"Label2").GetComponent<Text>();
        /// <summary>
        /// 文本框
        /// </summary>
        public Text label => objTransform.Find(@"Label").GetComponent<Text>();
        /// <summary>
        /// 图片
        /// </summary>
        public Image image => objTransform.Find(@"Image").GetComponent<Image>();
        /// <summary>
        /// 值
        /// </summary>
        public override string value
        {
            // Returns the displayed Label text, which the base class writes out as the Value
            // attribute when saving.
            get
            {
                return label.text;
            }
            // The base loadXmlNode reads the Value attribute and sets it here, overwriting the
            // displayed text.
            set
            {
                label.text = value;
            }
        }
        /// <summary>
        /// 从node中获取设计表格元素。
        /// </summary>
        /// <param name="node"></param>
        public override void setElements(XmlNode node)
        {
            // Label1 is mandatory. For example, a ten-character label exceeds seven, so both the
            // font size and resize maximum become 40.
            label1.text = node.Attributes["Label1"].Value;
            if (label1.text.Length > 7)
            {
                label1.fontSize = 40;
                label1.resizeTextMaxSize = 40;
            }
            if (node.Attributes["Label2"] != null) this.label2.text = node.Attributes["Label2"].Value;
            // TitleLabel present means text instead of image. Otherwise SpriteName is read
            // unconditionally and must exist.
            if (node.Attributes["TitleLabel"] != null)
            {
                this.image.gameObject.SetActive(false);
                this.titleLb.gameObject.SetActive(true);
                this.titleLb.text = node.Attributes["TitleLabel"].Value;
            }
            else
            {
                this.image.sprite = StaticFunctions.getSpriteInResources("Pics/UIPics/" + node.Attributes["SpriteName"].Value);
            }

            // Text is optional and seeds the shown value. Label2 was likewise only set when
            // present.
            if (node.Attributes["Text"] != null) this.label.text = node.Attributes["Text"].Value;
            // This runs after Label2's text was assigned, so a later setUnitLbActive(true) shows
            // the unit that was configured.
            if (!SettingParas.isShowUnit)
            {
                this.label2.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// 设置元素的特别尺寸
        /// </summary>
        public override void setElementSpecialSize()
        {
            label2.fontSize = 35;
            label2.resizeTextMaxSize = 35;
        }
        /// <summary>
        /// 重设图片为文字
        /// </summary>
        /// <param name="value"></param>
        public override void setElementsWhenSpecial(string value)
        {
            // Sets the title text only. It leaves image and titleLb visibility as setElements left
            // them.
            this.titleLb.text = value;
        }
        /// <summary>
        /// 设置单位控件是否见面
        /// </summary>
        /// <param name="isActive"></param>
        public override void setUnitLbActive(bool isActive)
        {
            this.label2.gameObject.SetActive(isActive);
        }
        /// <summary>
        /// 设置单位控件的内容
        /// </summary>
        /// <param name="value"></param>
        public override void setUnitLbContent(string value)
        {
            this.label2.text = value;
        }
    }
}
