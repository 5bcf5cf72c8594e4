/*
 * Wraps a caption-only row prefab whose value is the text of its Label child. setElements fills
 * that label from the node and shows either an image or title text. setElementsWhenSpecial later
 * rewrites the title, and value lets the base save and load read and write the label text.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class GameLabel1 : GameItem
    {
        public GameLabel1(GameObject gameObject) : base (gameObject)
        {
        }

        public Text label
        {
            get { return objTransform.Find("Label").GetComponent<Text>(); }
        }

        public Image image
        {
            get { return objTransform.Find("Image").GetComponent<Image>(); }
        }

        public Text titleLb
        {
            get { return objTransform.Find("TitleLb").GetComponent<Text>(); }
        }

        /// <summary>
        /// Maps the row's value onto the Label text, which the base save and load use as the Value
        /// attribute.
        /// </summary>
        public override string value
        {
            get { return label.text; }
            set { label.text = value; }
        }

        // Use XmlDocument to parse.
        public override void setElements(XmlNode node)
        {
            // Label is required. TitleLabel, when present, hides the image and shows the title
            // text. Otherwise SpriteName must exist and its sprite is loaded from Pics/UIPics.
            label.text = node.Attributes["Label"].Value;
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
        }

        public override void setElementsWhenSpecial(string value)
        {
            // Changes only the title text and leaves the image and title visibility as set before.
            titleLb.text = value;
        }
    }
}
