/*
 * Builds the pop-up settings panel from an XML resource. createPopItems parses the
 * GameScene/SettingsContainer children, resizes the panel when the row count is not three, and
 * makes one row per node. Each row is built through addNewItem and then filled by its setElements.
 * The returned array keeps the XML order.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public static class PopContainerFactory
    {

        public static PopContainerItem[] createPopItems(string url)
        {
            // Rows go under Canvas/SettingsContainer/Content, and the panel being resized is
            // Content's parent.
            Transform parentTransform = GameObject.Find(@"Canvas").transform.Find(@"SettingsContainer/Content").transform;

            // url is a Resources path without an extension, and a missing asset makes the .text
            // read below throw.
            var tempSettingContainers = Resources.Load<TextAsset>(url);

            XmlDocument doc = new XmlDocument();
            doc.Load(new System.IO.StringReader(tempSettingContainers.text));

            XmlNodeList itemNodes =
                doc.SelectSingleNode(@"GameScene/SettingsContainer")
                    .ChildNodes;


            // Three rows keep the prefab's 300-unit layout. Any other count uses 100 per row: four
            // rows, for example, give height 400, a 400×450 panel and the sprite
            // SettingsContainerBg_400. A background sprite must therefore exist for each count
            // used.
            float height = 300;
            if (itemNodes.Count != 3)
            {
                height = itemNodes.Count * 100;

                parentTransform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(400, height + 50);

                parentTransform.parent.GetComponent<Image>().sprite =
                    StaticFunctions.getSpriteInResources(@"Pics/UIPics/SettingsContainerBg/SettingsContainerBg_" +
                                                         height);

                // Content is inset 50 units from the panel's top and sits flush at the bottom.
                parentTransform.GetComponent<RectTransform>().offsetMax = new Vector2(0, -50);
                parentTransform.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);

            }

            int itemCount = itemNodes.Count;
            PopContainerItem[] popItems  = new PopContainerItem[itemCount];

            for (int i = 0; i < itemCount; i++)
            {
                string type = itemNodes[i].Attributes["Type"].Value;



                // A Type outside these five cases leaves popItems[i] null, and the setElements
                // call then throws.
                switch (type)
                {
                    case "Btn":
                        popItems[i] = new PopBtn(PopContainerFactory.addNewItem(parentTransform, type));
                        
                        break;
                    case "Toggle":
                        popItems[i] = new PopToggle(PopContainerFactory.addNewItem(parentTransform, type));
                        break;
                    case "Input1":
                        popItems[i] = new PopInput(PopContainerFactory.addNewItem(parentTransform, type));
                        break;
                    case "Input2":
                        popItems[i] =new PopInput2(PopContainerFactory.addNewItem(parentTransform, type));
                        break;
                    case "Dropdown":
                        popItems[i] =new PopDropdown(PopContainerFactory.addNewItem(parentTransform, type));
                        break;
                }

                popItems[i].setElements(itemNodes[i]);
            }

            return popItems;
        }

        public static GameObject addNewItem(Transform parent, string typeName)
        {
            // The prefab name equals the Type value. Passing false to SetParent keeps the prefab's
            // local layout under the new parent.
            GameObject go = GameObject.Instantiate((GameObject) Resources.Load(@"Prefabs/SettingsContainer/" + typeName));

            go.transform.SetParent(parent, false);

            return go;
        }

       

    }

}
