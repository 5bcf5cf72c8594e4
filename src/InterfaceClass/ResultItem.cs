/*
 * Builds one clickable row of a result list from an XML node. Label1 to Label6 are filled from the
 * node attributes named in contentsID. Clicking the row hands the node, its index and a
 * "GameManager"-prefixed script name to GameManagerHelper and loads GameScene. If the shared
 * static ScriptName is empty, the click shows an alert instead.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using UnityEngine.SceneManagement;

namespace InterfaceClass
{
    public class ResultItem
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
        /// 附加参数
        /// </summary>
        public static string ScriptName;
        /// <summary>
        /// 构造函数
        /// <para>obj:实体 node:数据源 index:数据在node中的序号 contentsID：指标</para>
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="node"></param>
        /// <param name="index"></param>
        /// <param name="contentsID"></param>
        public ResultItem(GameObject obj, XmlNode node,int index ,string[] contentsID)
        {
            btn = obj.GetComponent<Button>(); //按钮
            // contentsID needs at least six entries. Each non-empty entry must name an attribute
            // that exists on node, and an empty entry leaves that label's prefab text.
            labels = new Text[6]; //标签
            for(int i = 1; i<=6; i++)//添加标签
            {
                labels[i-1] = obj.transform.Find("Label" + i).GetComponent<Text>();
                if(contentsID[i-1].Length > 0)
                {
                    labels[i-1].text = node.Attributes[contentsID[i - 1]].Value;
                }
            }
            //添加监听事件
            btn.onClick.AddListener(delegate
            {
            //带有数据源，打开具体程序
            if(ScriptName != string.Empty)
                {
                    // ScriptName is static and read at click time, so every row uses the value
                    // current when clicked; "X" selects "GameManagerX".
                    GameManagerHelper.ScriptName = "GameManager"+ ScriptName;
                    GameManagerHelper.node = node;
                    GameManagerHelper.NodeIndex = index;
                    SceneManager.LoadScene("GameScene");
                }
                else
                {
                    new AlertContainer("无多余数据加载子程序", false);
                }
            });
        }
    }
}
