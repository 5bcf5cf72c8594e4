/*
 * Builds one clickable row for a search hit from an XML node. Three labels show the parent node's
 * Label, the node's first attribute, and either its m attribute or m1, m2 and m3 joined with ';'.
 * On click, the parent node's Script attribute chooses the "GameManager"-prefixed script, the node
 * is handed to GameManagerHelper, and GameScene is loaded. Without that attribute the click shows
 * an alert.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using UnityEngine.SceneManagement;

namespace InterfaceClass
{
    public class SearchedResultItem
    {
        /// <summary>
        /// 按钮
        /// </summary>
        public Button btn;
        /// <summary>
        /// 标签
        /// </summary>
        public Text[] labels;
        /// <summary>
        /// 附加参数;保存结构
        /// </summary>
        public static string ScriptName;
        /// <summary>
        /// 构造函数
        /// <para>obj:实体 node:数据源</para>
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="node"></param>
        public SearchedResultItem(GameObject obj, XmlNode node)
        {
            btn = obj.GetComponent<Button>(); //按钮
            labels = new Text[3]; //标签
            for (int i = 1; i <= 3; i++)//添加标签
            {
                labels[i - 1] = obj.transform.Find("Label" + i).GetComponent<Text>();
            }
            // Requires a parent node carrying a Label attribute. Attributes[0] is the node's first
            // attribute in document order.
            labels[0].text = node.ParentNode.Attributes["Label"].Value;
            labels[1].text = node.Attributes[0].Value;
            if(node.Attributes["m"]!=null)
            {
                labels[2].text = node.Attributes["m"].Value;
            }
            else
            {
                // Used when m is absent, and all three attributes must exist; m1="1", m2="2",
                // m3="3" shows "1;2;3".
                labels[2].text = node.Attributes["m1"].Value+";"+node.Attributes["m2"].Value+ ";" + node.Attributes["m3"].Value;
            }

            //添加监听事件
            btn.onClick.AddListener(delegate
            {
                //带有数据源，打开具体程序=在父node中获取脚本还是在本身node中获取脚本呢？首先做一个判断。
                if (node.ParentNode.Attributes["Script"] != null)
                {
                    // The script comes from the parent node, read at click time. NodeIndex is not
                    // assigned on this path.
                    GameManagerHelper.ScriptName = "GameManager" + node.ParentNode.Attributes["Script"].Value;
                    GameManagerHelper.node = node;
                    SceneManager.LoadScene("GameScene");
                }
                else
                {
                    //有误数据源void（失败）
                    new AlertContainer("无多余数据加载子程序", false);
                }
            });
        }
    }
}
