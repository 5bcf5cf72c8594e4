/*
 * Controls the screen for one standard. Start reads the entry name from GameManagerHelper, logs an
 * analytics event, builds the page from the Xmls resource of that name, and, if page numbers are
 * on, writes the title and the page into the header. returnBtnClicked gives the main scene the
 * entry name before loading it. saveFile writes a bookmark XML file with that name, the labels and
 * the save time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Xml;
using InterfaceClass;

public class GameManager16 : MonoBehaviour, IReturnCtrl, ISaveCtrl, IHelpCtrl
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
        Umeng.Analytics.Event("16");
        loadFile(SettingParas.fileName);
        GameSceneFactory.createGameScene("Xmls/" + currentName);
        codeLb = GameObject.Find("Canvas/MainContainer/ScrollRect/Content/Label").GetComponent<Text>();
        if (SettingParas.isShowPageNumber)
        {
            codeLb.text = "《屋面工程技术规范 GB50345-2012》";
            if (GameManagerHelper.codePage != string.Empty)
            {
                codeLb.text += " P" + GameManagerHelper.codePage;
            }
            codeLb.text += "：";
        }
    }

    public void returnBtnClicked()
    {
        // The entry name is handed to MainManager.nodeID before the main scene is loaded.
        MainManager.nodeID = currentName;
        SceneManager.LoadScene("MainScene");
    }

    public void saveFile(string fileName)
    {
        XmlDocument xmlDocument = new XmlDocument();
        string dateStr = DateTime.Now.ToFileTime().ToString();
        // Each save creates a new file named from the entry name and the current file-time ticks.
        // Bookmarking the same entry again adds a file rather than replacing one.
        string path = Application.persistentDataPath + "//" + currentName + "." + dateStr + ".xml";
        XmlElement mainNode = xmlDocument.CreateElement("SaveFile");
        // A non-empty fileName is stored as given; an empty one is replaced by typeStr.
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
        mainNode.SetAttribute("TypeStr", "屋面工程技术规范");
        mainNode.SetAttribute("SpriteStr", m_spriteStr);
        mainNode.SetAttribute("Date", dateStr);
        mainNode.SetAttribute("Scene", "GameScene3");
        xmlDocument.AppendChild(mainNode);
        xmlDocument.Save(path);

        new AlertContainer("收藏成功\n可在收藏栏中快速进入");
    }

    public void loadFile(string fileName)
    {
        // With no file name given, the method returns without showing anything.
        if (fileName == string.Empty)
        {
            return;
        }
        new AlertContainer("文件已加载成功");
    }
}
