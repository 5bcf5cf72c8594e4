/*
 * Runs one standard's screen. Start copies the entry name from GameManagerHelper, logs an
 * analytics event, builds the page from the Xmls resource with that name, and, when page numbers
 * are shown, fills the header with the title, the page and a colon. returnBtnClicked records the
 * entry name and loads the main scene. saveFile writes the entry as a bookmark XML file, with
 * typeStr and spriteStr taken as they are at call time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Xml;
using InterfaceClass;

public class GameManager210 : MonoBehaviour, IReturnCtrl, ISaveCtrl, IHelpCtrl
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
        Umeng.Analytics.Event("210");
        loadFile(SettingParas.fileName);
        GameSceneFactory.createGameScene("Xmls/" + currentName);
        codeLb = GameObject.Find("Canvas/MainContainer/ScrollRect/Content/Label").GetComponent<Text>();
        // When page numbers are hidden, the header label is left unchanged.
        if (SettingParas.isShowPageNumber)
        {
            codeLb.text = "《剧场建筑设计规范 JGJ57-2016》";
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
        // The file name joins the entry name with the file-time ticks, so repeated bookmarks of
        // one entry produce separate files.
        string path = Application.persistentDataPath + "//" + currentName + "." + dateStr + ".xml";
        XmlElement mainNode = xmlDocument.CreateElement("SaveFile");
        // An empty fileName falls back to typeStr for the stored name.
        if (fileName != string.Empty)
        {
            mainNode.SetAttribute("FileName", fileName);
        }
        else
        {
            mainNode.SetAttribute("FileName", m_typeStr);
        }
        mainNode.SetAttribute("Type", currentName);
        mainNode.SetAttribute("TypeStr", "剧场建筑设计规范");
        mainNode.SetAttribute("SpriteStr", m_spriteStr);
        mainNode.SetAttribute("Date", dateStr);
        mainNode.SetAttribute("Scene", "GameScene3");
        mainNode.SetAttribute("CurrentName", currentName);
        xmlDocument.AppendChild(mainNode);
        xmlDocument.Save(path);

        // This alert is shown only once Save has returned without an exception.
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
