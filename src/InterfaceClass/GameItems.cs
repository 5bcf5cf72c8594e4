/*
 * Defines the common base for every scene row. It holds the row's GameObject and exposes virtual
 * hooks that subclasses override, while the rest do nothing. The scene builder constructs a
 * subclass around an instantiated prefab and then calls setElements with the row's XML node.
 * Saving and loading go through value, stored as a Value attribute. The three empty variants fill
 * layout slots and carry no content.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace InterfaceClass
{
    public class GameItem
    {
        public GameObject gameObject;

        // Constructor
        public GameItem(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
        public Transform objTransform
        {
            get { return gameObject.transform; }
        }

        public virtual int selectedIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Subclasses that do not override this keep a plain stored string. Overrides usually map
        /// it to a child Text or input field.
        /// </summary>
        public virtual string value
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null unless a subclass overrides it or a caller assigns it.
        /// </summary>
        public virtual UnityEvent onTabDone
        {
            get;
            set;
        }

        // Set elements by XML.
        public virtual void setElements(System.Xml.XmlNode node)
        {
        }

        // Set elements to special value. In other word, don't depend on node value.
        public virtual void setElementsWhenSpecial(string value)
        {
        }

        // Set special element size of the text. Especially for resizeMaxSize property in Text component.
        public virtual void setElementSpecialSize()
        {
        }

        public virtual void setAvtive(bool isActive)
        {
            gameObject.SetActive(isActive);
        }

        /// <summary>
        /// Writes the current value as the Value attribute on the caller's element and returns that
        /// same element, so calls can be chained.
        /// </summary>
        public virtual System.Xml.XmlElement saveXmlElement(System.Xml.XmlElement element)
        {
            element.SetAttribute("Value", value);
            return element;
        }

        /// <summary>
        /// The node must carry a Value attribute, otherwise the indexer returns null and .Value
        /// throws.
        /// </summary>
        public virtual void loadXmlNode(System.Xml.XmlNode node)
        {
            this.value = node.Attributes["Value"].Value;
        }

        /// <summary>
        /// The int and string overloads are no-ops here. Only subclasses that override them
        /// actually register callbacks.
        /// </summary>
        public virtual void addListiner(UnityAction<int> unityAction)
        {
        }

        public virtual void addListiner(UnityAction<string> unityAction)
        {
        }

        public virtual void setUnitLbActive(bool isActive)
        {
        }

        public virtual void setUnitLbContent(string value)
        {
        }

        public virtual void playFadeAnimation()
        {
            
        }
    }

    public class GameEmpty1 : GameItem
    {
        public GameEmpty1(GameObject gameObject) : base(gameObject)
        {
        }

        public override void setElements(System.Xml.XmlNode node)
        {
        }
    }

    public class GameEmpty2 : GameItem
    {
        public GameEmpty2(GameObject gameObject) : base(gameObject)
        {
        }

        public override void setElements(System.Xml.XmlNode node)
        {
        }
    }

    public class GameEmpty3 : GameItem
    {
        public GameEmpty3(GameObject gameObject) : base(gameObject)
        {
        }

        /// <summary>
        /// Overrides only the getter, so this row always reports null whatever is assigned to
        /// value.
        /// </summary>
        public override string value
        {
            get
            {
                return null;
            }
        }


        public override void setElements(System.Xml.XmlNode node)
        {
        }
    }
}
