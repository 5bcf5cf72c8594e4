using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace InterfaceClass
{
    public class GameInputLb1 : GameInput1
    {
        public GameInputLb1(GameObject gameObject) : base (gameObject)
        {
        }

        public override void setElements(XmlNode node)
        {
            label1.text = node.Attributes["Label1"].Value;
            bool isShowLb2 = true;
            string currentLabel = SceneCalculation.getUnitLabel(label1.text);
            label2.text = currentLabel.Replace("<color=red>", "").Replace("</color>", "");

            if (label2.text == "")
                isShowLb2 = false;

            if (label1.text.Length > 7)
            {
                label1.fontSize = 50;
                label1.resizeTextMaxSize = 50;
            }

            if (node.Attributes["TitleLabel"] != null)
            {
                image.gameObject.SetActive(false);
                titleLb.gameObject.SetActive(true);
                titleLb.text = node.Attributes["TitleLabel"].Value;
            }
            else
            {
                image.sprite = StaticFunctions.getSpriteInResources("Pics/UIPics/" + node.Attributes["SpriteName"].Value);
            }

            if (node.Attributes["InputType"] != null)
                StaticFunctions.setInputType(input, node.Attributes["InputType"].Value);

            if (node.Attributes["Text"] != null)
                input.text = node.Attributes["Text"].Value;

            if (!isShowLb2)
                label2.gameObject.SetActive(false);
        }
    }
}
