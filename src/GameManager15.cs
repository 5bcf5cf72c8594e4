/*
 * Shows one standard's entry and lets the user bookmark it. Start copies the entry name from
 * GameManagerHelper, sends an analytics event, builds the page from the matching Xmls resource,
 * and fills the header with the title and, when known, the page. returnBtnClicked sends that name
 * to the main scene. saveFile writes a one-element XML bookmark whose file name falls back to
 * typeStr.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Xml;
using InterfaceClass;

public class GameManager15 : MonoBehaviour, IReturnCtrl, ISaveCtrl, IHelpCtrl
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
        Umeng.Analytics.Event("15");
        loadFile(SettingParas.fileName);
        // The entry name doubles as the resource path: an entry named X is built from Xmls/X.
        GameSceneFactory.createGameScene("Xmls/" + currentName);
        codeLb = GameObject.Find("Canvas/MainContainer/ScrollRect/Content/Label").GetComponent<Text>();
        if (SettingParas.isShowPageNumber)
        {
            codeLb.text = "《地下工程防水技术规范 GB50108-2008》";
            // codePage is empty when no page is known; in that case only the title and the colon
            // are shown.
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
        // The tick count from ToFileTime makes every bookmark file name distinct, unless two saves
        // happen within the same 100-nanosecond tick.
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
        mainNode.SetAttribute("TypeStr", "地下工程防水技术规范");
        mainNode.SetAttribute("SpriteStr", m_spriteStr);
        mainNode.SetAttribute("Date", dateStr);
        mainNode.SetAttribute("Scene", "GameScene3");
        xmlDocument.AppendChild(mainNode);
        xmlDocument.Save(path);

        new AlertContainer("收藏成功\n可在收藏栏中快速进入");
    }

    public void loadFile(string fileName)
    {
        // An empty SettingParas.fileName means no file was chosen, so nothing is shown.
        if (fileName == string.Empty)
        {
            return;
        }
        new AlertContainer("文件已加载成功");
    }
}
