/*
 * Runs the screen for one building standard. Start takes the entry name from GameManagerHelper,
 * sends an analytics event, builds the page from the Xmls resource named after that entry, and
 * puts the standard's title into the header label. returnBtnClicked hands the entry name back to
 * the main scene. saveFile writes a bookmark XML file using typeStr and spriteStr as they stand at
 * that moment.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Xml;
using InterfaceClass;

public class GameManager12 : MonoBehaviour, IReturnCtrl, ISaveCtrl, IHelpCtrl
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
        Umeng.Analytics.Event("12");
        loadFile(SettingParas.fileName);
        GameSceneFactory.createGameScene("Xmls/" + currentName);
        codeLb = GameObject.Find("Canvas/MainContainer/ScrollRect/Content/Label").GetComponent<Text>();
        if (SettingParas.isShowPageNumber)
        {
            codeLb.text = "《建筑工程建筑面积计算规范 GB/T50353-2013》";
            // An empty codePage leaves only the title and a colon. A page of 12 gives the title,
            // then " P12", then the colon.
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
        // ToFileTime counts 100-nanosecond ticks, so each save goes to its own file unless two
        // saves fall in the same tick.
        string dateStr = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + "//" + currentName + "." + dateStr + ".xml";
        XmlElement mainNode = xmlDocument.CreateElement("SaveFile");
        // If fileName is empty, typeStr is used as the file name instead.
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
        mainNode.SetAttribute("TypeStr", "建筑工程建筑面积计算规范");
        mainNode.SetAttribute("SpriteStr", m_spriteStr);
        mainNode.SetAttribute("Date", dateStr);
        mainNode.SetAttribute("Scene", "GameScene3");
        xmlDocument.AppendChild(mainNode);
        xmlDocument.Save(path);

        new AlertContainer("收藏成功\n可在收藏栏中快速进入");
    }

    public void loadFile(string fileName)
    {
        // An empty name means there is nothing to report, so no alert is shown.
        if (fileName == string.Empty)
        {
            return;
        }
        new AlertContainer("文件已加载成功");
    }
}
