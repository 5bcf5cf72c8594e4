using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace InterfaceClass
{
    public class GameInputs2 : GameItem
    {
        public GameInputs2(GameObject gameObject) : base (gameObject)
        {
        }

        public override void setElements(XmlNode node)
        {
        }
    }
}
