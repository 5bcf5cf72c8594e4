/*
 * Provides the row types of the pop-up settings panel: a button, a toggle and two text inputs.
 * Each wraps a prefab instance from PopContainerFactory and finds its child controls by name on
 * every access. setElements fills a row from its XML node, addListiner hooks a callback to the
 * control's event, and setElement pushes a value into the control. Only the PopContainerItem
 * overloads that match a row's control are overridden.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class PopBtn : PopContainerItem
    {
        /// <summary>
        /// The prefab must contain a child named Label; an Image child is needed too.
        /// </summary>
        public Text label
        {
            get { return gameObject.transform.Find("Label").GetComponent<Text>(); }
        }

        public Image image
        {
            get { return gameObject.transform.Find("Image").GetComponent<Image>(); }
        }

        public Button button
        {
            get { return gameObject.GetComponent<Button>(); }
        }

        public PopBtn(GameObject obj) : base(obj)
        {
        }

        public override void addListiner(UnityAction unityAction)
        {
            this.button.onClick.AddListener(unityAction);
        }

        public override void setElements(XmlNode node)
        {
            // Label and SpriteName are required, and the sprite path is Pics/UIPics/ plus
            // SpriteName.
            label.text = node.Attributes["Label"].Value;
            image.sprite = StaticFunctions.getSpriteInResources(@"Pics/UIPics/" + node.Attributes["SpriteName"].Value);
        }
    }

    public class PopToggle : PopContainerItem
    {
        public Text label
        {
            get { return gameObject.transform.Find("Label").GetComponent<Text>(); }
        }

        public Toggle toggle
        {
            get { return gameObject.GetComponent<Toggle>(); }
        }

        public PopToggle(GameObject obj) : base(obj)
        {
        }

        public override void addListiner(UnityAction<bool> unityAction)
        {
            // Setting isOn, here or through setElement, raises onValueChanged whenever the value
            // actually changes.
            toggle.onValueChanged.AddListener(unityAction);
        }

        public override void setElements(XmlNode node)
        {
            label.text = node.Attributes["Label"].Value;

            // Only an explicit IsOn="False" turns the toggle off. Any other value, or no
            // attribute, keeps the prefab's default.
            if (node.Attributes["IsOn"]!=null && node.Attributes["IsOn"].Value == @"False")
                toggle.isOn = false;
        }

        public override void setElement(bool value)
        {
            toggle.isOn = value;
        }
    }

    public class PopInput : PopContainerItem
    {
        public Text label
        {
            get { return gameObject.transform.Find("Label").GetComponent<Text>(); }
        }

        public InputField input
        {
            get { return gameObject.transform.Find("InputField").GetComponent<InputField>(); }
        }

        public PopInput(GameObject obj) : base(obj)
        {
        }

        public override void addListiner(UnityAction<string> unityAction)
        {
            // onEndEdit fires with the final text when editing ends, not on each keystroke.
            input.onEndEdit.AddListener(unityAction);
        }

        public override void setElements(XmlNode node)
        {
            label.text = node.Attributes["Label"].Value;
            // InputType is required and is applied through StaticFunctions.setInputType. Text is
            // an optional starting value.
            StaticFunctions.setInputType(input, node.Attributes["InputType"].Value);

            if (node.Attributes["Text"] != null)
            {
                input.text = node.Attributes["Text"].Value;
            }
        }

        public override void setElement(string value)
        {
            // Assigning text does not end an edit, so listeners added with addListiner are not
            // called.
            input.text = value;
        }
    }

    public class PopInput2 : PopContainerItem
    {
        public Text label
        {
            get { return gameObject.transform.Find("Label").GetComponent<Text>(); }
        }

        public InputField input
        {
            get { return gameObject.transform.Find("InputField").GetComponent<InputField>(); }
        }

        public Text label2
        {
            get { return gameObject.transform.Find("Label2").GetComponent<Text>(); }
        }

        public PopInput2(GameObject obj) : base(obj)
        {
        }

        public override void addListiner(UnityAction<string> unityAction)
        {
            input.onEndEdit.AddListener(unityAction);
        }

        public override void setElements(XmlNode node)
        {
            label.text = node.Attributes["Label"].Value;
            // This row also requires a Label2 attribute, shown in a second text next to the input.
            label2.text = node.Attributes["Label2"].Value;
            StaticFunctions.setInputType(input, node.Attributes["InputType"].Value);

            if (node.Attributes["Text"] != null)
            {
                input.text = node.Attributes["Text"].Value;
            }
        }

        public override void setElement(string value)
        {
            input.text = value;
        }
    }

}
