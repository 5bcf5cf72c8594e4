/*
 * Another three-field row whose value is the three inputs joined with '-', the format
 * getSexagesimalValues splits back into numbers. setElements sets the caption and image from the
 * node, gives all three fields the same optional InputType, and seeds each field from Text1, Text2
 * and Text3 when present. Child objects are looked up by name on every property access, so the
 * prefab's Label, Input1, Input2, Input3 and Image names must exist.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class GameInputs2 : GameItem
    {
        /// <summary>
        /// 【构造函数1】
        /// </summary>
        /// <param name="gameObject"></param>
        public GameInputs2(GameObject gameObject) : base(gameObject)
        {
        }
        /// <summary>
        /// 指标1
        /// </summary>
        public Text label1 => objTransform.Find(@"Label").GetComponent<Text>();
        /// <summary>
        /// 输入框1
        /// </summary>
        public SuperInputField input1 => objTransform.Find(@"Input1").GetComponent<SuperInputField>();
        /// <summary>
        /// 输入框2
        /// </summary>
        public SuperInputField input2 => objTransform.Find(@"Input2").GetComponent<SuperInputField>();
        /// <summary>
        /// 输入框3
        /// </summary>
        public SuperInputField input3 => objTransform.Find(@"Input3").GetComponent<SuperInputField>();
        /// <summary>
        /// 图片
        /// </summary>
        public UnityEngine.UI.Image image => objTransform.Find(@"Image").GetComponent<UnityEngine.UI.Image>();
        /// <summary>
        /// 值
        /// </summary>
        public override string value
        {
            // For example, inputs "1", "2" and "3" give "1-2-3", which is what the base
            // saveXmlElement writes as Value.
            get
            {
                return input1.text + @"-" + input2.text + @"-" + input3.text;
            }
            // Requires at least three '-'-separated parts. "1-2" throws on str[2], and extra parts
            // are dropped.
            set
            {
                string[] str = value.Split('-');
                input1.text = str[0];
                input2.text = str[1];
                input3.text = str[2];
            }
        }
        /// <summary>
        /// 从node中获取设计表格元素。
        /// </summary>
        /// <param name="node"></param>
        public override void setElements(XmlNode node)
        {
            // Label1 and SpriteName must both be present, or reading .Value throws.
            label1.text = node.Attributes[@"Label1"].Value;
            image.sprite = StaticFunctions.getSpriteInResources("Pics/UIPics/" + node.Attributes["SpriteName"].Value);
            // All three fields receive the same input type, so they cannot be configured
            // individually.
            if (node.Attributes["InputType"]!=null)
            {
                string inputType = node.Attributes["InputType"].Value;
                StaticFunctions.setInputType(input1, inputType);
                StaticFunctions.setInputType(input2, inputType);
                StaticFunctions.setInputType(input3, inputType);
            }
            // Each Text attribute is optional. A missing one leaves that field with the prefab's
            // default text.
            if(node.Attributes["Text1"]!=null)
            {
                this.input1.text = node.Attributes["Text1"].Value;
            }
            if (node.Attributes["Text2"] != null)
            {
                this.input2.text = node.Attributes["Text2"].Value;
            }
            if (node.Attributes["Text3"] != null)
            {
                this.input3.text = node.Attributes["Text3"].Value;
            }
        }
    }
}
