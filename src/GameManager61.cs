/*
 * Runs the GameScene3 page for a third fixed standard, following the same sequence as
 * GameManager53 and GameManager54. Start reads CurrentName and codePage from GameManagerHelper,
 * logs an analytics event, builds the scene from Xmls/ plus CurrentName and sets the code label.
 * saveFile records a bookmark in persistent storage, loadFile confirms a loaded name, and
 * returnBtnClicked goes back to MainScene.
 */
using System.Xml;
using DG.Tweening;
using InterfaceClass;
using UnityEngine;
using UnityEngine.UI;

public class GameManager61 : MonoBehaviour, IReturnCtrl, ISaveCtrl, IHelpCtrl
{
    PopContainerItem[] popItems;

    private Text codeLb;
    private string currentName;

    private string m_typeStr;

    public string typeStr
    {
        get { return m_typeStr; }
        set { m_typeStr = value; }
    }


    private string m_spriteStr;

    public string spriteStr
    {
        get { return m_spriteStr; }
        set { m_spriteStr = value; }
    }



    // Use this for initialization
    void Start()
    {
        currentName = GameManagerHelper.CurrentName;

        Umeng.Analytics.Event("61");

        // loadFile returns at once for the empty fileName that the menu items set before loading a
        // scene.
        loadFile(SettingParas.fileName);
        GameSceneFactory.createGameScene("Xmls/" + currentName);

        codeLb = GameObject.Find(@"Canvas/MainContainer/ScrollRect/Content/Label").GetComponent<Text>();
        // The label becomes the title, then " P" and codePage when that is not empty, then a
        // full-width colon. For example, page "30" yields the title followed by " P30：".
        if (SettingParas.isShowPageNumber)
        {
            codeLb.text = @"《工业企业总平面设计规范 GB50187-2012》";
            if (GameManagerHelper.codePage != string.Empty)
                codeLb.text += @" P" + GameManagerHelper.codePage;

            codeLb.text += @"：";
        }
    }

    public void returnBtnClicked()
    {
        MainManager.nodeID = currentName;
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainScene");
    }

    public void saveFile(string fileName)
    {
        XmlDocument doc = new XmlDocument();
        string date = System.DateTime.Now.ToFileTime().ToString();
        // ToFileTime ticks make each path unique, for example persistentDataPath//name.ticks.xml,
        // and the same value is stored in Date.
        string url = Application.persistentDataPath + @"//" + currentName + @"." + date + @".xml";

        XmlElement root = doc.CreateElement("SaveFile");

        // An empty fileName is replaced by the current typeStr value.
        if (fileName != string.Empty)
        {
            root.SetAttribute("FileName", fileName);
        }
        else
        {
            root.SetAttribute("FileName", m_typeStr);
        }

        root.SetAttribute("Type", currentName);
        root.SetAttribute("TypeStr", "工业企业总平面设计规范");
        root.SetAttribute("SpriteStr", m_spriteStr);
        root.SetAttribute("Date", date);
        root.SetAttribute("Scene", "GameScene3");
        root.SetAttribute("CurrentName", currentName);

        doc.AppendChild(root);
        doc.Save(url);

        new AlertContainer("收藏成功\n可在收藏栏中快速进入", false);
    }

    public void loadFile(string fileName)
    {
        if (fileName == string.Empty)
            return;

        new AlertContainer("文件已加载成功", false);
    }
}
