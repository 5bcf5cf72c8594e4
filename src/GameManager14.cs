/*
 * Handles one standard's screen. Start reads the current entry name, logs an analytics event,
 * builds the page from Xmls/ plus that name, and, if page numbers are enabled, writes the title
 * into the header label. returnBtnClicked stores the entry name in MainManager.nodeID and loads
 * the main scene. saveFile records the entry as a bookmark XML file in persistent storage, using
 * the values of typeStr and spriteStr at call time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Xml;
using InterfaceClass;

public class GameManager14 : MonoBehaviour, IReturnCtrl, ISaveCtrl, IHelpCtrl
{
    private PopContainerItem[] popItems;
    private Text codeLb;
    private string currentName;

    private string m_typeStr;
    private string m_spriteStr;
    public string typeStr
    {
        set { this.m_typeStr = value; }
        get { return m_typeStr; }
    }
    public string spriteStr
    {
        set { this.m_spriteStr = value; }
        get { return m_spriteStr; }
    }

    void Start()
    {
        currentName = GameManagerHelper.CurrentName;
        Umeng.Analytics.Event("14");
        // loadFile runs before the page is built, so its alert is raised before any content
        // exists.
        loadFile(SettingParas.fileName);
        GameSceneFactory.createGameScene("Xmls/" + currentName);
        codeLb = GameObject.Find("Canvas/MainContainer/ScrollRect/Content/Label").GetComponent<Text>();
        // When the setting is off, the label keeps whatever text the scene gave it.
        if (SettingParas.isShowPageNumber)
        {
            codeLb.text = "《全国民用建筑工程设计技术措施规划·建筑·景观》2009";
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
        XmlDocument xmlDocument = new XmlDocument();
        string dateStr = DateTime.Now.ToFileTime().ToString();
        // The file name is the entry name, a dot, the file-time ticks, and ".xml". Saving one
        // entry twice therefore gives two separate files.
        string path = Application.persistentDataPath + "//" + currentName + "." + dateStr + ".xml";
        XmlElement mainNode = xmlDocument.CreateElement("SaveFile");
        if (fileName != string.Empty)
        {
            mainNode.SetAttribute("FileName", fileName);
        }
        else
        {
            mainNode.SetAttribute("FileName", m_typeStr);
        }
        mainNode.SetAttribute("Type", currentName);
        mainNode.SetAttribute("CurrentName", currentName);
        mainNode.SetAttribute("TypeStr", "全国民用建筑工程设计技术措施规划");
        mainNode.SetAttribute("SpriteStr", m_spriteStr);
        mainNode.SetAttribute("Date", dateStr);
        mainNode.SetAttribute("Scene", "GameScene3");
        xmlDocument.AppendChild(mainNode);
        xmlDocument.Save(path);

        // This alert appears only after Save returns. An exception from Save skips it.
        new AlertContainer("收藏成功\n可在收藏栏中快速进入");
    }

    public void loadFile(string fileName)
    {
        if (fileName == string.Empty)
        {
            return;
        }
        new AlertContainer("文件已加载成功");
    }
}
