/*
 * Opens one standard's entry. Start takes the entry name from GameManagerHelper, sends an
 * analytics event, builds the page content from the Xmls resource of that name, and writes the
 * title plus an optional page number into the header label. returnBtnClicked returns to the main
 * scene with the entry name recorded. saveFile stores a bookmark as a small XML file in persistent
 * storage and then confirms it with an alert.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Xml;
using InterfaceClass;

public class GameManager21 : MonoBehaviour, IReturnCtrl, ISaveCtrl, IHelpCtrl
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
        Umeng.Analytics.Event("21");
        loadFile(SettingParas.fileName);
        // The page is built from the resource at "Xmls/" plus the entry name, so that resource
        // must exist under the same name.
        GameSceneFactory.createGameScene("Xmls/" + currentName);
        codeLb = GameObject.Find("Canvas/MainContainer/ScrollRect/Content/Label").GetComponent<Text>();
        if (SettingParas.isShowPageNumber)
        {
            codeLb.text = "《民用建筑设计通则 GB50352-2005》";
            // With codePage set to 7, for example, the header reads as the title, then " P7", then
            // the colon.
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
        // The ticks from ToFileTime give each bookmark its own file name unless two saves fall
        // within the same tick.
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
        // The entry name is written twice, once as Type and once as CurrentName.
        mainNode.SetAttribute("CurrentName", currentName);
        mainNode.SetAttribute("TypeStr", "民用建筑设计通则");
        mainNode.SetAttribute("SpriteStr", m_spriteStr);
        mainNode.SetAttribute("Date", dateStr);
        mainNode.SetAttribute("Scene", "GameScene3");
        xmlDocument.AppendChild(mainNode);
        xmlDocument.Save(path);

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
