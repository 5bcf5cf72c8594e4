/*
 * Builds the buttons of the main menu from XML nodes. The base constructor asks MainManager for an
 * object of the node's Type, finds its Image, Label1 and Button, plays a flip-in tween, fills
 * Label1 and routes clicks to the virtual loadNext. Each subclass sets its own icon and labels,
 * and its loadNext either opens another menu level through MainManager, or stores script, file and
 * page names in shared static fields and loads a scene. The small items B, C and D hide their
 * action behind a VIP label unless the account is senior.
 */
using System;
using System.Xml;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class MainSceneItem
    {
        public string ID;

        public GameObject obj;
        public XmlNode node;

        public Image showImage;

        /// <summary>
        /// The label is looked up by name on every access, so loadNext sees its current active
        /// state.
        /// </summary>
        public Text vipLb
        {
            get { return obj.transform.Find("VIPLb").GetComponent<Text>(); }
        }

        public Text label1;

        public Button btn;

        public MainSceneItem(XmlNode node, float delayTime)
        {
            this.node = node;
            // ID is read from the second attribute by position, so the XML must keep its
            // attributes in that order.
            ID = node.Attributes[1].Value;

            // The Type attribute chooses the object MainManager.addNewItem creates. The lookups
            // below need that object to have a Button and children named Image and Label1.
            obj = MainManager.mainManager.addNewItem(node.Attributes["Type"].Value);

            btn = obj.GetComponent<Button>();
            showImage = obj.transform.Find("Image").GetComponent<Image>();
            label1 = obj.transform.Find("Label1").GetComponent<Text>();

            // From() with SetRelative starts the item turned 180 degrees on X and rotates it back
            // to its placed rotation after delayTime.
            obj.transform.DORotate(new Vector3(180, 0, 0), SettingParas.duration).SetRelative().SetDelay(delayTime)
                .From();

            setLabel1WhenSpecial();

            // Clicks go to the virtual loadNext, so each subclass's override decides what happens.
            btn.onClick.AddListener(loadNext);
        }

        /// <summary>
        /// This constructor only wraps an existing object. node stays null, and no listener, tween
        /// or label text is set, so setLabel1WhenSpecial would throw on such an item.
        /// </summary>
        public MainSceneItem(GameObject obj)
        {
            this.obj = obj;
            btn = obj.GetComponent<Button>();
            showImage = obj.transform.Find("Image").GetComponent<Image>();
            label1 = obj.transform.Find("Label1").GetComponent<Text>();

        }

        public virtual void loadNext()
        {
        }

        public void setLabel1WhenSpecial()
        {
            // Segments split on '$' alternate: odd indexes get size-40 rich text. For example,
            // "A$2$B" becomes "A<size=40>2</size>B". A node without Label1 throws here.
            string[] strs = node.Attributes["Label1"].Value.Split('$');

            label1.text = strs[0];

            for (int i = 1; i < strs.Length; i++)
            {
                if ((i & 1) == 1)
                {
                    label1.text += @"<size=40>" + strs[i] + "</size>";
                }
                else
                {
                    label1.text += strs[i];
                }
            }
        }
    }


    //一级
    public class MainSceneItemA : MainSceneItem
    {
        public Text label2;

        public MainSceneItemA(XmlNode node, float delayTime)
            : base(node, delayTime)

        {
            label2 = obj.transform.Find("Label2").GetComponent<Text>();
            // Label2 text comes from the fourth attribute by position, not by name.
            label2.text = node.Attributes[3].Value;

            showImage.sprite = MainManager.mainManager.itemAImage;
        }

        public override void loadNext()
        {
            MainManager.mainManager.loadNext(node);
        }
    }

    //二级
    public class MainSceneItemB : MainSceneItem
    {
        public Text label2;

        public string scriptName;
        public string sceneName;

        public MainSceneItemB(XmlNode node, float delayTime)
            : base(node, delayTime)

        {
            label2 = obj.transform.Find("Label2").GetComponent<Text>();
            label2.text = node.Attributes[3].Value;


            // Script is required. Scene is optional and defaults to GameScene.
            scriptName = node.Attributes["Script"].Value;
            if (node.Attributes["Scene"] != null)
                sceneName = node.Attributes["Scene"].Value;
            else
                sceneName = "GameScene";

            showImage.sprite = MainManager.mainManager.itemBImage;
        }

        public override void loadNext()
        {
            // The empty fileName makes the next scene's loadFile skip its alert. Script "53", for
            // example, gives ScriptName "GameManager53".
            SettingParas.fileName = string.Empty;
            GameManagerHelper.ScriptName = @"GameManager" + scriptName;
            SceneManager.LoadScene(sceneName);
        }
    }

    //直接OPEN GameScene
    public class MainSceneItemC : MainSceneItem
    {
        public Text label2;

        public string scriptName;

        public MainSceneItemC(XmlNode node, float delayTime) : base(node, delayTime)
        {
            label2 = obj.transform.Find("Label2").GetComponent<Text>();
            label2.text = node.Attributes["Label2"].Value;


            scriptName = node.Attributes["Script"].Value;

            showImage.sprite = MainManager.mainManager.itemBImage;
        }

        /// <summary>
        /// Unlike MainSceneItemB, this always loads GameScene and ignores any Scene attribute.
        /// </summary>
        public override void loadNext()
        {
            SettingParas.fileName = string.Empty;
            GameManagerHelper.ScriptName = @"GameManager" + scriptName;
            SceneManager.LoadScene(@"GameScene");
        }
    }

    //三级--Table
    public class MainSceneItemE : MainSceneItem
    {
        public string scriptName;
        public string xmlName;

        public Text label2;

        public MainSceneItemE(XmlNode node, float delayTime)
            : base(node, delayTime)
        {

            label2 = obj.transform.Find("Label2").GetComponent<Text>();
            label2.text = node.Attributes["Label2"].Value;

            showImage.sprite = StaticFunctions.getSpriteInResources(@"Pics/UIPics/Table");
            //可选项

            if (node.Attributes["Xml"] != null)
            {
                xmlName = node.Attributes["Xml"].Value;
            }

            if (node.Attributes["Script"] != null)
            {
                scriptName = node.Attributes["Script"].Value;
            }
            else
            {
                scriptName = string.Empty;
            }



        }

        public override void loadNext()
        {
            // An absent Script sets ResultItem.ScriptName to empty before the small item list for
            // xmlName is loaded.
            ResultItem.ScriptName = scriptName;
            MainManager.mainManager.loadSmallItemsList(xmlName);
        }
    }

    //三级--MainSceneSmallItemA
    public class MainSceneSmallItemA : MainSceneItem
    {
        public string scriptName;
        public string xmlName;

        public MainSceneSmallItemA(XmlNode node, float delayTime)
            : base(node, delayTime)

        {
            // Without Pic the default itemCImage is used; otherwise the sprite comes from
            // Pics/UIPics/ plus Pic.
            if (node.Attributes["Pic"] == null)
                showImage.sprite = MainManager.mainManager.itemCImage;
            else
            {
                showImage.sprite = StaticFunctions.getSpriteInResources(@"Pics/UIPics/" + node.Attributes["Pic"].Value);
            }

            //可选项

            if (node.Attributes["Xml"] != null)
            {
                xmlName = node.Attributes["Xml"].Value;
            }

            if (node.Attributes["Script"] != null)
            {
                scriptName = node.Attributes["Script"].Value;
            }
            else
            {
                scriptName = string.Empty;
            }
        }

        public override void loadNext()
        {
            ResultItem.ScriptName = scriptName;
            MainManager.mainManager.loadSmallItemsList(xmlName);
        }
    }


    //三级--MainSceneSmallItemB
    public class MainSceneSmallItemB : MainSceneItem
    {
        public string scriptName;


        public MainSceneSmallItemB(XmlNode node, float delayTime)
            : base(node, delayTime)

        {
            if (node.Attributes["Pic"] == null)
                showImage.sprite = MainManager.mainManager.itemBImage;
            else
            {
                showImage.sprite = StaticFunctions.getSpriteInResources(@"Pics/UIPics/" + node.Attributes["Pic"].Value);
            }

            scriptName = node.Attributes["Script"].Value;

            // The VIP label is shown only when VIP is exactly "True" (case-sensitive) and the
            // account is not senior. loadNext later checks this label's state.
            if (node.Attributes["VIP"] != null && node.Attributes["VIP"].Value == @"True" &&
                SettingParas.isSeniorAccount == false)
                vipLb.gameObject.SetActive(true);
        }

        public override void loadNext()
        {
            // activeInHierarchy is also false when a parent is inactive. The senior check is
            // repeated, so an account upgraded after the item was built passes straight through.
            if (vipLb.gameObject.activeInHierarchy == false ||
                SettingParas.isSeniorAccount == true)
            {
                SettingParas.fileName = string.Empty;
                GameManagerHelper.ScriptName = @"GameManager" + scriptName;
                SceneManager.LoadScene(@"GameScene");
            }
            else
            {
                // Otherwise a purchase prompt opens. Its button finds the GameManager object at
                // click time and calls OnPurchaseClicked.
                AlertWindow window=new AlertWindow(true);
                window.setElement("该模块为高级功能\n请花点小钱支持一下我们吧~\n一次购买即可永久解锁所有功能","购买");
                window.setLabelBigSize();
                window.addListener1(delegate() { GameObject.Find("GameManager").GetComponent<PurchaseManager>().OnPurchaseClicked(); });
            }
        }
    }

    //三级--MainSceneSmallItemC
    public class MainSceneSmallItemC : MainSceneItem
    {

        public MainSceneSmallItemC(XmlNode node, float delayTime) : base(node, delayTime)
        {
            if (node.Attributes["VIP"] != null && node.Attributes["VIP"].Value == @"True" &&
                SettingParas.isSeniorAccount == false)
                vipLb.gameObject.SetActive(true);

            if (node.Attributes["Pic"] == null)
                showImage.sprite = MainManager.mainManager.itemAImage;
            else
            {
                showImage.sprite = StaticFunctions.getSpriteInResources(@"Pics/UIPics/" + node.Attributes["Pic"].Value);
            }
        }

        /// <summary>
        /// Uses the same VIP gate as MainSceneSmallItemB, but a permitted click opens the next menu
        /// level instead of a scene.
        /// </summary>
        public override void loadNext()
        {
            if ((vipLb.gameObject.activeInHierarchy) == false ||
                SettingParas.isSeniorAccount == true)
            {
                MainManager.mainManager.loadNext(node);
            }
            else
            {
                AlertWindow window = new AlertWindow(true);
                window.setElement("该模块为高级功能\n请花点小钱支持一下我们吧~\n一次购买即可永久解锁所有功能", "购买");
                window.setLabelBigSize();
                window.addListener1(delegate () { GameObject.Find("GameManager").GetComponent<PurchaseManager>().OnPurchaseClicked(); });
            }
        }
    }

    //三级--MainSceneSmallItemD
    public class MainSceneSmallItemD : MainSceneItem
    {

        public string scriptName;
        public string xmlName;
        public string codePage;

        public MainSceneSmallItemD(XmlNode node, float delayTime)
            : base(node, delayTime)
        {
            if (node.Attributes["Pic"] == null)
                showImage.sprite = MainManager.mainManager.itemBImage;
            else
            {
                showImage.sprite = StaticFunctions.getSpriteInResources(@"Pics/UIPics/" + node.Attributes["Pic"].Value);
            }


            // Script is required, while Xml and Page are optional and stay null when absent.
            scriptName = node.Attributes["Script"].Value;


            if (node.Attributes["Xml"] != null)
            {
                xmlName = node.Attributes["Xml"].Value;
            }


            if (node.Attributes["Page"] != null)
            {
                codePage = node.Attributes["Page"].Value;
            }

            if (node.Attributes["VIP"] != null && node.Attributes["VIP"].Value == @"True" &&
                SettingParas.isSeniorAccount == false)
                vipLb.gameObject.SetActive(true);
        }

        public override void loadNext()
        {
            if (vipLb.gameObject.activeInHierarchy == false ||
                SettingParas.isSeniorAccount == true)
            {
                // GameManager53, 54 and 61 read CurrentName and codePage in Start. CurrentName
                // picks the Xmls/ resource and save-file name, and codePage gives the label's page
                // suffix.
                SettingParas.fileName = string.Empty;
                GameManagerHelper.ScriptName = @"GameManager" + scriptName;
                GameManagerHelper.CurrentName = xmlName;
                GameManagerHelper.codePage = codePage;
                SceneManager.LoadScene(@"GameScene3");
            }
            else
            {
                AlertWindow window = new AlertWindow(true);
                window.setElement("该模块为高级功能\n请花点小钱支持一下我们吧~\n一次购买即可永久解锁所有功能", "购买");
                window.setLabelBigSize();
                window.addListener1(delegate() { GameObject.Find("GameManager").GetComponent<PurchaseManager>().OnPurchaseClicked(); });
            }
        }
    }

}
