/*
 * Displays a single picture as a GameItem. setElements turns the bytes of
 * Pics/GameScenePics/<SpriteName> from Resources into a sprite on the child Image, with the
 * GameImage1 texture size.
 */
using System.Xml;
using UnityEngine;

namespace InterfaceClass
{
    public class GameImage2 : GameItem
    {
        public GameImage2(GameObject gameObject) : base(gameObject) { }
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
