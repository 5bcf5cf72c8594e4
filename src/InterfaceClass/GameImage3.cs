/*
 * A GameItem holding one picture. setElements loads Pics/GameScenePics/<SpriteName> from Resources
 * as bytes and decodes it into a sprite for the child Image, using the GameImage1 texture size.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class GameImage3 : GameItem
    {
        public GameImage3(GameObject gameObject) : base(gameObject) { }
        /// <summary>
        /// 图片
        /// </summary>
        public UnityEngine.UI.Image image => objTransform.Find(@"Image").GetComponent<UnityEngine.UI.Image>();
        public override void setElements(XmlNode node)
        {
            this.image.sprite = StaticFunctions.convertBytesToSprite("Pics/GameScenePics/" + node.Attributes["SpriteName"].Value, ImageSyle.GameImage1);
        }
    }
}
