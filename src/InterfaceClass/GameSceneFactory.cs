/*
 * Builds a whole screen from an XML definition loaded from Resources. It sets the header label,
 * then checks the object named GameManager for each optional controller interface. Only for
 * controllers that are present does it wire the matching header, file, help or bottom buttons to
 * closures. It may then prompt to restore an auto-saved file, and finally instantiates one prefab
 * per GameItems child and wraps it in the matching GameItem subclass. The returned array follows
 * XML element order. Help paging state lives in the shared GameManagerHelper.helpSpIndex, and
 * scrollRect is reset on every call. Objects named Canvas and GameManager must exist before the
 * call.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace InterfaceClass
{
    public static class GameSceneFactory
    {
        /// <summary>
        /// Reassigned on each createGameScene call to the main ScrollRect, for use by other code
        /// through this static field.
        /// </summary>
        public static ScrollRect scrollRect;

        public static GameItem[] createGameScene(string url)
        {
            // The path is relative to a Resources folder and has no extension. A missing asset
            // yields null, and the next access to its text throws.
            TextAsset textAsset = (TextAsset)Resources.Load(url, typeof(TextAsset));
            XmlDocument xmlDocument = new XmlDocument(); 
            xmlDocument.Load( new StringReader (textAsset.text));
            Transform canvasTransform = GameObject.Find("Canvas").transform;

            // Captured by the open and product-confirm button closures, which show and hide it
            // around the products list.
            GameObject cover = canvasTransform.Find("Cover").gameObject;
            scrollRect = canvasTransform.Find("MainContainer/ScrollRect").GetComponent<ScrollRect>();

            // GameScene. Attributes:Label HelpImage SaveSprite HelpUrl
            XmlNode sceneNode = xmlDocument.SelectSingleNode("GameScene");
            // The root GameScene element must have a Label. A title longer than nine characters
            // shrinks to font size 40; for example, a ten-character title gets fontSize 40 and
            // resizeTextMaxSize 40.
            string typeStr = sceneNode.Attributes["Label"].Value;
            canvasTransform.Find("LogoContainer/Label").GetComponent<Text>().text = typeStr;
            if (typeStr.Length > 9)
            {
                canvasTransform.Find("LogoContainer/Label").GetComponent<Text>().fontSize = 40;
                canvasTransform.Find("LogoContainer/Label").GetComponent<Text>().resizeTextMaxSize = 40;
            }

            // Add some buttons depending on the game.
            if (sceneNode.Attributes["HelpImage"] != null)
            {
                // The help UI is built only when the GameManager carries an IHelpCtrl. The
                // HelpImage attribute alone is not enough.
                IHelpCtrl helpCtrl = GameObject.Find("GameManager").GetComponent<IHelpCtrl>();
                if (helpCtrl != null)
                {
                    // HelpImage lists sprite names separated by '|'. For example, "a|b|c" gives
                    // three pages loaded from Pics/HelpImages.
                    string[] spNames = sceneNode.Attributes["HelpImage"].Value.Split('|');
                    GameObject helpImage = addNewHelpImage(canvasTransform);
                    // The page index is static and shared by the next and previous closures below,
                    // so it is reset here before paging starts.
                    GameManagerHelper.helpSpIndex = 0;
                    Sprite[] helpSps = new Sprite[spNames.Length];
                    for (int i = 0; i < spNames.Length; i++)
                    {
                        helpSps[i] = StaticFunctions.convertBytesToSprite("Pics/HelpImages/" + spNames[i], ImageSyle.HelpImage);
                    }

                    Image image = helpImage.GetComponent<Image>();
                    image.sprite = StaticFunctions.convertBytesToSprite("Pics/HelpImages/" + spNames[0], ImageSyle.HelpImage);
                    // Paging controls appear only for more than one page. The previous button is
                    // not activated here and first appears after a next click.
                    if (spNames.Length > 1)
                    {
                        Button preBtn = helpImage.transform.Find("Btn1").GetComponent<Button>();
                        Button nextBtn = helpImage.transform.Find("Btn2").GetComponent<Button>();
                        Text pageLb = helpImage.transform.Find("Label").GetComponent<Text>();
                        nextBtn.gameObject.SetActive(true);
                        pageLb.gameObject.SetActive(true);
                        pageLb.text = "1/" + helpSps.Length;

                        nextBtn.onClick.AddListener(delegate
                        {
                            // The label is computed before incrementing. With three pages at index
                            // 0, it reads "2/3", the index becomes 1, and at index 2 the next
                            // button hides.
                            pageLb.text = (GameManagerHelper.helpSpIndex + 2) + "/" + helpSps.Length;
                            image.sprite = helpSps[++GameManagerHelper.helpSpIndex];
                            preBtn.gameObject.SetActive(true);
                            if (GameManagerHelper.helpSpIndex == helpSps.Length - 1)
                                nextBtn.gameObject.SetActive(false);
                        });
                        preBtn.onClick.AddListener(delegate
                        {
                            // The label uses the index before decrementing. From index 2 it shows
                            // "2/3" and moves to index 1, and reaching index 0 hides the previous
                            // button.
                            pageLb.text = (GameManagerHelper.helpSpIndex) + "/" + helpSps.Length;
                            image.sprite = helpSps[--GameManagerHelper.helpSpIndex];
                            nextBtn.gameObject.SetActive(true);
                            if (GameManagerHelper.helpSpIndex == 0)
                                preBtn.gameObject.SetActive(false);
                        });
                    }
                    Button helpBtn = canvasTransform.Find("LogoContainer/HelpBtn").GetComponent<Button>();
                    helpBtn.gameObject.SetActive(true);
                    helpBtn.onClick.AddListener(
                        delegate
                        {
                            // Toggles the help overlay on each click, based on whether it is
                            // currently active in the hierarchy.
                            helpImage.SetActive(!helpImage.activeInHierarchy);
                        });

                    Button helpUrlBtn = helpImage.transform.Find("UrlBtn").GetComponent<Button>();
                    // The URL button is shown only for a non-empty HelpUrl. The click logs an
                    // analytics event and then opens the URL read from the node at click time.
                    if (sceneNode.Attributes["HelpUrl"] != null && sceneNode.Attributes["HelpUrl"].Value != string.Empty)
                    {
                        helpUrlBtn.gameObject.SetActive(true);
                        helpUrlBtn.onClick.AddListener(delegate
                        {
                            Umeng.Analytics.Event("HelpInstruction");         //Umeng Event Instrument

                            Application.OpenURL(sceneNode.Attributes["HelpUrl"].Value);
                        });
                    }
                    else
                        helpUrlBtn.gameObject.SetActive(false);
                }
            }


            IReturnCtrl returnCtrl = GameObject.Find("GameManager").GetComponent<IReturnCtrl>();
            if (returnCtrl != null)
            {
                Button returnBtn = canvasTransform.Find("LogoContainer/ReturnBtn").GetComponent<Button>();
                // Each optional controller is looked up with its own GameObject.Find call. A null
                // GetComponent result simply skips that button's wiring.
                returnBtn.onClick.AddListener(returnCtrl.returnBtnClicked);
            }

            ISetCtrl setCtrl = GameObject.Find("GameManager").GetComponent<ISetCtrl>();
            if (setCtrl != null)
            {
                Button settingsBtn = canvasTransform.Find("LogoContainer/SettingsBtn").GetComponent<Button>();
                // This handler only opens the settings container. Nothing here closes it.
                settingsBtn.onClick.AddListener(delegate
                {
                    GameObject settingsContainer = canvasTransform.Find("SettingsContainer").gameObject;
                    if (!settingsContainer.activeInHierarchy)
                        settingsContainer.SetActive(true);
                });
            }

            IExtendCtrl extendCtrl = GameObject.Find("GameManager").GetComponent<IExtendCtrl>();
            if (extendCtrl != null)
            {
                // Uses the same MainContainer/BottomContainer/Button that the clear controller
                // wires below. When both controllers exist, one click invokes both listeners.
                Transform mainContainer = GameObject.Find("Canvas/MainContainer").transform;
                Button extendBtn = mainContainer.Find("BottomContainer/Button").GetComponent<Button>();
                extendBtn.onClick.AddListener(extendCtrl.extendBtnClicked);
            }

            ISaveCtrl saveCtrl = GameObject.Find("GameManager").GetComponent<ISaveCtrl>();
            if (saveCtrl != null)
            {
                // With a save controller present, the scene must define SaveSprite, because its
                // .Value is read without a null check.
                saveCtrl.typeStr = sceneNode.Attributes["Label"].Value;
                saveCtrl.spriteStr = sceneNode.Attributes["SaveSprite"].Value;
                Button fileBtn = canvasTransform.Find("LogoContainer/FileBtn").GetComponent<Button>();

                Transform fileContainerTransform = canvasTransform.Find("FileContainer");
                Button openBtn = fileContainerTransform.Find("Content/OpenBtn").GetComponent<Button>();
                Button saveBtn = fileContainerTransform.Find("Content/SaveBtn").GetComponent<Button>();
                Button prodSureBtn = canvasTransform.Find("ProductsContainer/Btn").GetComponent<Button>();

                openBtn.onClick.AddListener(delegate
                {
                    // Destroy takes effect at the end of the frame, so childCount stays constant
                    // and this index loop reaches every old product entry before the list is
                    // rebuilt.
                    Transform productContentTransform = canvasTransform.Find("ProductsContainer/ScrollRect/Content");
                    for (int i = 0; i < productContentTransform.childCount; i++)
                    {
                        GameObject.Destroy(productContentTransform.GetChild(i).gameObject);
                    }
                    fileContainerTransform.gameObject.SetActive(false);
                    cover.SetActive(true);
                    // The file menu is closed and the cover shown before the open-file items are
                    // created. The product confirm button later hides both the list and the cover.
                    ProductsItemFactory.createProductsItems(ProductsItemFactory.ProductsItemType.OpenFilesItem);
                });
                saveBtn.onClick.AddListener(delegate
                {
                    fileContainerTransform.gameObject.SetActive(false);
                    var alertWindow = new AlertWindow(true);
                    // Asks for a file name in an alert with an input. The first InputField under
                    // the alert is captured so the save callback reads its text when it fires.
                    alertWindow.setElementAndAddInput("<size=50>请输入文件名</size>\n该文件名将作为您对文件的标识，\n帮助您识别此文件\n", "Standard", saveCtrl.typeStr, null);
                    InputField input = alertWindow.gameObject.GetComponentInChildren<InputField>();
                    alertWindow.addListener2(delegate
                    {
                        Umeng.Analytics.Event("SaveFile");     //Umeng Event Instrument

                        // The save happens only inside the addListener2 callback, using whatever
                        // text the input holds at that moment.
                        saveCtrl.saveFile(input.text);
                    });
                });
                prodSureBtn.onClick.AddListener(delegate
                {
                    canvasTransform.Find("ProductsContainer").gameObject.SetActive(false);
                    cover.SetActive(false);
                });

                fileBtn.onClick.AddListener(delegate
                {
                    Umeng.Analytics.Event("FileBtn");      //Umeng Event Instrument

                    // Senior accounts get the file menu, which opens if hidden and is never
                    // toggled closed here. Other accounts get a purchase alert whose addListener1
                    // callback calls PurchaseManager.OnPurchaseClicked on the GameManager.
                    if (SettingParas.isSeniorAccount)
                    {
                        if (!fileContainerTransform.gameObject.activeInHierarchy)
                            fileContainerTransform.gameObject.SetActive(true);
                    }
                    else
                    {
                        var alertWindow = new AlertWindow(true);
                        alertWindow.setElement("打开收藏为高级功能\n请花点小钱支持一下我们吧~\n一次购买即可永久解锁所有功能", "购买");
                        alertWindow.setLabelBigSize();
                        alertWindow.addListener1(delegate
                        {
                            GameObject.Find("GameManager").GetComponent<PurchaseManager>().OnPurchaseClicked();
                        });
                    }
                });
            }

            // Check if need a auto load
            IAutoSaveCtrl autoSaveCtrl = GameObject.Find("GameManager").GetComponent<IAutoSaveCtrl>();
            // The restore prompt appears only when auto-save is enabled, the controller exists, no
            // file name is set, and an auto file exists. The addListener2 callback loads that
            // file, and the addListener1 callback starts a new one.
            if (SettingParas.isAutoSave && autoSaveCtrl != null && SettingParas.fileName == string.Empty)
            {
                if (autoSaveCtrl.isAutoFileExist)
                {
                    var alertWindow = new AlertWindow(true);
                    alertWindow.setElement("是否载入上一次编辑的数据?");
                    alertWindow.setLabelBigSize();
                    alertWindow.addListener2(delegate
                    {
                        autoSaveCtrl.autoLoadFile();
                    });
                    alertWindow.addListener1(delegate
                    {
                        autoSaveCtrl.createNewFile();
                    });
                }
            }

            ICalculateCtrl calculateCtrl = GameObject.Find("GameManager").GetComponent<ICalculateCtrl>();
            if (calculateCtrl != null)
            {
                // Called during scene construction, before the game items below have been
                // instantiated.
                calculateCtrl.setInstructElements();
                Button calculateBtn = canvasTransform.Find("MainContainer/CalculateBtn").GetComponent<Button>();
                calculateBtn.onClick.AddListener(delegate
                {
                    calculateCtrl.calculateBtnClicked();
                });
            }

            IClearCtrl clearCtrl = GameObject.Find("GameManager").GetComponent<IClearCtrl>();
            if (clearCtrl != null)
            {
                Button clearBtn = canvasTransform.Find("MainContainer/BottomContainer/Button").GetComponent<Button>();
                // The clear button's image is swapped to the ConfirmBtnImage sprite before its
                // click is wired.
                clearBtn.transform.Find("Image").GetComponent<Image>().sprite = StaticFunctions.getSpriteInResources("Pics/UIPics/ConfirmBtnImage");
                clearBtn.onClick.AddListener(clearCtrl.clearBtnClicked);
            }


            // Game Items
            Transform canvasContentTransform = GameObject.Find("Canvas").transform.Find("MainContainer/ScrollRect/Content").transform;

            // GameScene must contain a GameItems element, whose optional Spacing attribute sets
            // the vertical layout gap between rows.
            XmlNode gameItemsNode = sceneNode.SelectSingleNode("GameItems");

            // set Spacing if it has the attribute
            if (gameItemsNode.Attributes["Spacing"] != null)
            {
                VerticalLayoutGroup layoutGroup = canvasContentTransform.GetComponent<VerticalLayoutGroup>();
                float spacing = 10;
                float.TryParse(gameItemsNode.Attributes["Spacing"].Value, out spacing);
                layoutGroup.spacing = spacing;
            }

            // "*" selects element children only, in document order, so items[i] corresponds to the
            // i-th child element.
            XmlNodeList nodeList = gameItemsNode.SelectNodes("*");
            int count = nodeList.Count;
            GameItem[] items = new GameItem[count];

            for (int i = 0; i < count; i++)
            {
                // Each child needs a Type attribute that matches one of the cases, because the
                // slot is used right after the switch. The Type also names the prefab under
                // Prefabs/GameItems.
                string itemType = nodeList[i].Attributes["Type"].Value;
                switch (itemType)
                {
                    case "Label1":
                        items[i] = new GameLabel1(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "Input1":
                        items[i] = new GameInput1(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "Input2":
                        items[i] = new GameInput2(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "InputLb1":
                        items[i] = new GameInputLb1(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "InputLb2":
                        items[i] = new GameInputLb2(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "Inputs1":
                        items[i] = new GameInputs1(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "Inputs2":
                        items[i] = new GameInputs2(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "Dropdown1":
                        items[i] = new GameDropDown1(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "Dropdown2":
                        items[i] = new GameDropDown2(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "Image1":
                        items[i] = new GameImage1(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "Image2":
                        items[i] = new GameImage2(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "Image3":
                        items[i] = new GameImage3(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "TextView":
                        items[i] = new GameTextView(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "Empty1":
                        items[i] = new GameEmpty1(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "Empty2":
                        items[i] = new GameEmpty2(addNewItem(canvasContentTransform, itemType));
                        break;
                    case "Empty3":
                        items[i] = new GameEmpty3(addNewItem(canvasContentTransform, itemType));
                        break;
                }
                // The wrapper exists before its XML is applied, so each subclass fills its
                // children from the node here.
                items[i].setElements(nodeList[i]);
            }
            return items;
        }

        /// <summary>
        /// Splits a '-'-joined three-part value, as produced by the three-field input rows, into
        /// numbers. For example, "12-30-45" gives {12, 30, 45}. An unparsable part becomes 0,
        /// because TryParse writes 0 on failure. Fewer than three parts makes strings[i] throw.
        /// </summary>
        public static double[] getSexagesimalValues(string inputsValue)
        {
            double[] doubles = new double[3];
            string[] strings = inputsValue.Split('-');
            for (int i = 0; i < 3; ++i)
            {
                double.TryParse(strings[i], out doubles[i]);
            }
            return doubles;
        }

        /// <summary>
        /// Instantiates the help overlay with one sprite from Pics/HelpImages and leaves it
        /// inactive.
        /// </summary>
        private static GameObject addNewHelpImage(Transform parent, string spriteName)
        {
            GameObject go = GameObject.Instantiate(Resources.Load("Prefabs/Others/HelpImage") as GameObject);
            go.transform.SetParent(parent, false);
            go.GetComponent<Image>().sprite = StaticFunctions.getSpriteInResources("Pics/HelpImages/" + spriteName);
            // close it by default.
            go.SetActive(false);
            return go;
        }

        /// <summary>
        /// SetParent with worldPositionStays false keeps the prefab's local layout under the
        /// canvas. The overlay starts inactive until the help button toggles it.
        /// </summary>
        private static GameObject addNewHelpImage(Transform parent)
        {
            GameObject go = GameObject.Instantiate(Resources.Load("Prefabs/Others/HelpImage") as GameObject);
            go.transform.SetParent(parent, false);
            // close it by default.
            go.SetActive(false);
            return go;
        }
        // Add new item

        private static GameObject addNewItem(Transform parent, string name)
        {
            GameObject go = GameObject.Instantiate(Resources.Load("Prefabs/GameItems/" + name) as GameObject);
            go.transform.SetParent(parent, false);
            return go;
        }
    }
}
