/*
 * Runs the screen for one entry. Start takes the current entry name from GameManagerHelper, logs
 * analytics event "52", passes SettingParas.fileName to loadFile, builds the scene from "Xmls/"
 * plus that name, and may fill the label. That name later goes to MainManager.nodeID in
 * returnBtnClicked. saveFile also writes it into an XML file, along with the typeStr and spriteStr
 * values set from outside.
 */
using System;
using System.Xml;
using InterfaceClass;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager52 : MonoBehaviour, IReturnCtrl, ISaveCtrl, IHelpCtrl
{
    private PopContainerItem[] popItems;

    private Text codeLb;

    private string currentName;

    private string m_typeStr;

    private string m_spriteStr;

    public string typeStr
    {
        get { return m_typeStr; }
        set { m_typeStr = value; }
    }

    public string spriteStr
    {
        get { return m_spriteStr; }
        set { m_spriteStr = value; }
    }

    private void Start()
    {
        currentName = GameManagerHelper.CurrentName;

        Umeng.Analytics.Event("52");

        //初始化
        loadFile(SettingParas.fileName);

        //创建场景
        GameSceneFactory.createGameScene("Xmls/" + currentName);


        codeLb = GameObject.Find("Canvas/MainContainer/ScrollRect/Content/Label").GetComponent<Text>();

        // With page numbers off, the label is left as it is. Otherwise it shows the title, then "
        // P" and codePage only if codePage is non-empty, then a full-width colon: codePage "12"
        // gives title + " P12：".
        if (SettingParas.isShowPageNumber)
        {
            //显示页码
            codeLb.text = "《夏热冬暖地区居住建筑节能设计标准 JGJ75-2012》";
            if (GameManagerHelper.codePage != string.Empty)
            {
                codeLb.text += " P" + GameManagerHelper.codePage;
            }

            codeLb.text += "：";
        }
    }


    public void returnBtnClicked()
    {
        MainManager.nodeID = currentName;
        SceneManager.LoadScene("MainScene");
    }


    public void saveFile(string fileName)
    {
        XmlDocument xmlDoc = new XmlDocument();
        string dateStr = DateTime.Now.ToFileTime().ToString();
        // Naming the file by the time in FILETIME ticks makes each save a new file. For example,
        // entry "a" at tick 5 gives "a.5.xml". The Date attribute stores the same ticks.
        string FilePath = Application.persistentDataPath + "//" + currentName + "." + dateStr + ".xml";
        XmlElement node = xmlDoc.CreateElement("SaveFile");
        if (fileName != string.Empty)
        {
            node.SetAttribute("FileName", fileName);
        }
        else
        {
            node.SetAttribute("FileName", m_typeStr);
        }

        node.SetAttribute("Type", currentName);
        node.SetAttribute("TypeStr", "夏热冬暖地区居住建筑节能设计标准");
        node.SetAttribute("SpriteStr", m_spriteStr);
        node.SetAttribute("Date", dateStr);
        node.SetAttribute("Scene", "GameScene3");
        node.SetAttribute("CurrentName", currentName);
        xmlDoc.AppendChild(node);
        xmlDoc.Save(FilePath);
        new InterfaceClass.AlertContainer("收藏成功\n可在收藏栏中快速进入", false);
    }

    public void loadFile(string fileName)
    {
        // Only the empty string skips the alert. A null name is not string.Empty, so it still
        // shows the alert.
        if (fileName == string.Empty)
        {
            return;
        }
        new InterfaceClass.AlertContainer("文件已加载成功", false);
    }
}
