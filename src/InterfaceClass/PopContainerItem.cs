/*
 * Serves as the common base of the settings rows. It holds the row's GameObject and declares no-op
 * virtual setters and listener hooks for int, bool, string and no argument, so callers can treat
 * every row alike. Calling an overload a row does not override does nothing.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass
{
    public abstract class PopContainerItem
    {
        public GameObject gameObject;
        public PopContainerItem(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        /// <summary>
        /// A plain auto-property with no control behind it unless a subclass overrides it.
        /// </summary>
        public virtual int selectedIndex
        {
            get;
            set;
        }

        public virtual void setElements(XmlNode node)
        {

        }

        public virtual void setElement(int value)
        {
            
        }

        public virtual void setElement(bool value)
        {

        }

        public virtual void setElement(string value)
        {

        }

        public virtual void addListiner(UnityAction unityAction)
        {
            
        }

        public virtual void addListiner(UnityAction<bool> unityAction)
        {

        }

        public virtual void addListiner(UnityAction<string> unityAction)
        {

        }

        public virtual void addListiner(UnityAction<int> unityAction)
        {

        }
    }
}
