/*
 * Same row wrapper as the first input variant, built from an XML node with named child lookups on
 * each access. It differs only in capping long Label1 text at font size 40 rather than 50.
 * setElements configures the row once, and the remaining overrides let callers change the unit
 * label or title, read and write the input text, and subscribe to its edit and tab events.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace InterfaceClass
{
    public class GameInput2 : GameItem
    {
        public GameInput2(GameObject gameObject) : base (gameObject)
        {
        }

        /// <summary>
        /// Each getter repeats Transform.Find plus GetComponent on every access. A child renamed in
        /// the prefab makes the access throw.
        /// </summary>
        public Text titleLb
        {
            get { return objTransform.Find("TitleLb").GetComponent<Text>(); }
        }

        public Text label1
        {
            get { return objTransform.Find("Label1").GetComponent<Text>(); }
        }

        public Text label2
        {
            get { return objTransform.Find("Label2").GetComponent<Text>(); }
        }

        public SuperInputField input
        {
            get { return objTransform.Find("Input").GetComponent<SuperInputField>(); }
        }

        public Image image
        {
            get { return objTransform.Find("Image").GetComponent<Image>(); }
        }
        /// <summary>
        /// Reads and writes the input field's text, so save and load through the base Value
        /// attribute round-trip exactly what the user typed.
        /// </summary>
        public override string value
        {
            get { return input.text; }
            set { input.text = value; }
        }

        public override UnityEvent onTabDone
        {
            get { return input.onTabDone; }
        }

        public override void setElements(XmlNode node)
        {
            // Label1 must exist on the node. For example, a nine-character label exceeds seven, so
            // its font size and resize maximum both become 40.
            label1.text = node.Attributes["Label1"].Value;
            if (label1.text.Length > 7)
            {
                label1.fontSize = 40;
                label1.resizeTextMaxSize = 40;
            }
            if( node.Attributes["Label2"] != null)
                label2.text = node.Attributes["Label2"].Value;
            // A TitleLabel replaces the image with text. Without it the node must carry
            // SpriteName, and the sprite is loaded from Pics/UIPics.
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

            // InputType, Text and Label2 are optional. Each is applied only when its attribute
            // exists, and otherwise the prefab's defaults remain.
            if (node.Attributes["InputType"] != null)
                StaticFunctions.setInputType(input, node.Attributes["InputType"].Value);

            if (node.Attributes["Text"] != null)
                input.text = node.Attributes["Text"].Value;

            // Hiding happens after Label2's text was set, so re-enabling through setUnitLbActive
            // shows the configured unit.
            if (!SettingParas.isShowUnit)
                label2.gameObject.SetActive(false);
        }

        // Special element size could be setted.
        public override void setElementSpecialSize()
        {
            label2.fontSize = 35;
            label2.resizeTextMaxSize = 35;
        }

        public override void setElementsWhenSpecial(string value)
        {
            titleLb.text = value;
        }

        public override void setUnitLbActive(bool isActive)
        {
            label2.gameObject.SetActive(isActive);
        }

        public override void setUnitLbContent(string value)
        {
            label2.text = value;
        }

        /// <summary>
        /// Registers the callback on the input's onEndEdit event without removing earlier
        /// listeners.
        /// </summary>
        public override void addListiner(UnityAction<string> unityAction)
        {
            input.onEndEdit.AddListener(unityAction);
        }

        public override void playFadeAnimation()
        {
            objTransform.GetComponentInChildren<LabelCtrl>().playFadeAnimation();
        }

    }
}
