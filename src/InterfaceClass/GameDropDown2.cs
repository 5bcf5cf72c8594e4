/*
 * Presents a Dropdown prefab as a GameItem configured from an XML node, with save and restore of
 * the selection through XML attributes. setElements has to be called before anything else. It
 * locates the Dropdown child, sets the label, shows either a title or a Resources sprite, and
 * appends the '|'-separated options. Per-option help strings go to the DropdownCtrl among the
 * children, optionally suffixed with a unit. value maps to the caption text and selectedIndex to
 * the Dropdown's index, and those two are what saveXmlElement writes and loadXmlNode reads.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class GameDropDown2 : GameItem
    {
        public GameDropDown2(GameObject gameObject) : base(gameObject) { }

        /// <summary>
        /// 下拉菜单
        /// </summary>
        public Dropdown dropdown = null;
        /// <summary>
        /// 指标1
        /// </summary>
        public Text label1 => objTransform.Find("Label").GetComponent<Text>();
        /// <summary>
        /// 图片
        /// </summary>
        public Image image => objTransform.Find(@"Image").GetComponent<Image>();
        /// <summary>
        /// 显示文本
        /// </summary>
        public Text titleLb => objTransform.Find(@"TitleLb").GetComponent<Text>();
        /// <summary>
        /// 帮助字段
        /// </summary>
        private string[] helpStrs
        {
            // Help strings are stored on the child DropdownCtrl; every access looks that component
            // up again.
            get => objTransform.GetComponentInChildren<DropdownCtrl>().optionsHelpsStr;
            set => objTransform.GetComponentInChildren<DropdownCtrl>().optionsHelpsStr = value;
        }
        /// <summary>
        /// 值
        /// </summary>
        public override string value
        {
            get
            {
                // This is the displayed caption, not necessarily options[selectedIndex].text.
                return dropdown.captionText.text;
            }
            set
            {
                dropdown.captionText.text = value;
            }
        }
        /// <summary>
        /// 返回选择项的序号
        /// </summary>
        public override int selectedIndex
        {
            get
            {
                return dropdown.value;
            }
            set
            {
                // A changed index fires onValueChanged, so callbacks registered via addListiner
                // are invoked.
                dropdown.value = value;
            }
        }
        /// <summary>
        /// 从node中获取设计表格元素。
        /// </summary>
        /// <param name="node"></param>
        public override void setElements(XmlNode node)
        {
            // Until this assignment dropdown is null; value, selectedIndex, addListiner and
            // saveXmlElement need setElements to have run.
            dropdown = objTransform.Find(@"Dropdown").GetComponent<Dropdown>();
            label1.text = node.Attributes["Label"].Value;
            // With TitleLabel the text header is shown and the image hidden. Otherwise the
            // SpriteName attribute is required and names a picture under Pics/UIPics.
            if (node.Attributes["TitleLabel"] != null)
            {
                titleLb.gameObject.SetActive(true);
                image.gameObject.SetActive(false);
                titleLb.text = node.Attributes["TitleLabel"].Value;
            }
            else
            {
                image.sprite = StaticFunctions.getSpriteInResources("Pics/UIPics/" + node.Attributes["SpriteName"].Value);
            }
            // Each '|'-separated piece becomes one option; "X|Y" adds two.
            string[] values = node.Attributes["Options"].Value.Split('|');
            foreach (string tempStr in values)
            {
                this.dropdown.options.Add(new Dropdown.OptionData(tempStr));
            }

            //添加帮助字段
            if (node.Attributes["OptionsHelps"] != null)
            {
                helpStrs = node.Attributes["OptionsHelps"].Value.Split('|');
            }
            else
            {
                // Sized to the option count so each option has a help slot even when no help text
                // is given.
                helpStrs = new string[values.Length];
            }

            if (node.Attributes["UnitStr"] != null)
            {
                string unitStr = node.Attributes["UnitStr"].Value;
                for (int i = 0; i < helpStrs.Length; i++)
                {
                    // Null slots become just the unit text, since null + unit gives unit.
                    helpStrs[i] += unitStr;
                }
            }
            // Absent or non-numeric SelectedIndex gives 0. The index also chooses the caption, so
            // "1" with "X|Y" shows "Y".
            int selectedIndex = 0;
            //添加默认选择项的序号
            if (node.Attributes["SelectedIndex"] != null)
                int.TryParse(node.Attributes["SelectedIndex"].Value, out selectedIndex);
            this.selectedIndex = selectedIndex;
            this.value = values[selectedIndex];
        }
        /// <summary>
        /// 添加监听事件
        /// </summary>
        /// <param name="unityAction"></param>
        public override void addListiner(UnityAction<int> unityAction)
        {
            this.dropdown.onValueChanged.AddListener(unityAction);
        }
        /// <summary>
        /// 保存输入项目至element
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public override XmlElement saveXmlElement(XmlElement element)
        {
            // Sets attributes on the passed element and hands the same element back.
            element.SetAttribute("SelectedIndex", this.selectedIndex.ToString());
            element.SetAttribute("Value", this.value);
            return element;
        }
        /// <summary>
        /// 读入输入项目
        /// </summary>
        /// <param name="node"></param>
        public override void loadXmlNode(XmlNode node)
        {
            int selectedIndex = 0;
            // Expects SelectedIndex and Value; setting the caption last lets the saved text
            // override what the index selected.
            int.TryParse(node.Attributes["SelectedIndex"].Value, out selectedIndex);
            this.selectedIndex = selectedIndex;
            this.value = node.Attributes["Value"].Value;
        }
    }
}
