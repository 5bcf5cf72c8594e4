/*
 * Presents three input fields as one value by joining and splitting on '-'. setElements labels the
 * row, loads its image, applies one InputType to all three fields and seeds each from Text1 to
 * Text3. The combined value is what the base save and load persist, and it matches the format
 * getSexagesimalValues in GameSceneFactory parses.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class GameInputs1 : GameItem
    {
        public GameInputs1(GameObject gameObject) : base(gameObject)
        {
        }

        public Text label1
        {
            get { return objTransform.Find("Label").GetComponent<Text>(); }
        }

        public SuperInputField input1
        {
            get { return objTransform.Find("Input1").GetComponent<SuperInputField>(); }
        }

        public SuperInputField input2
        {
            get { return objTransform.Find("Input2").GetComponent<SuperInputField>(); }
        }

        public SuperInputField input3
        {
            get { return objTransform.Find("Input3").GetComponent<SuperInputField>(); }
        }

        public Image image
        {
            get { return objTransform.Find("Image").GetComponent<Image>(); }
        }

        /// <summary>
        /// For example, fields "12", "30" and "45" read as "12-30-45". Empty fields still yield the
        /// separators, giving "--".
        /// </summary>
        public override string value
        {
            get { return input1.text + "-" + input2.text + "-" + input3.text; }
            set {
                // The value must split into at least three parts, otherwise indexing strings[2]
                // throws. Parts beyond the third are ignored.
                string[] strings = value.Split('-');
                input1.text = strings[0];
                input2.text = strings[1];
                input3.text = strings[2];
            }
        }

        public override void setElements(XmlNode node)
        {
            // Label1 and SpriteName are both required here, because this row has no title-text
            // alternative.
            label1.text = node.Attributes["Label1"].Value;
            image.sprite = StaticFunctions.getSpriteInResources("Pics/UIPics/" + node.Attributes["SpriteName"].Value);

            // A single InputType is shared by all three fields.
            if (node.Attributes["InputType"] != null)
            {
                string inputType = node.Attributes["InputType"].Value;
                StaticFunctions.setInputType(input1, inputType);
                StaticFunctions.setInputType(input2, inputType);
                StaticFunctions.setInputType(input3, inputType);
            }

            if (node.Attributes["Text1"] != null)
                input1.text = node.Attributes["Text1"].Value;
            if (node.Attributes["Text2"] != null)
                input2.text = node.Attributes["Text2"].Value;
            if (node.Attributes["Text3"] != null)
                input3.text = node.Attributes["Text3"].Value;
        }
    }
}
