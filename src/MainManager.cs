/*
 * Drives the main browsing screen: it parses the category tree from a bundled XML config and shows
 * the children of the current node as items under a scroll content. `currentNode` tracks the
 * position in the tree, and `mainItemsNode` keeps the root for searches. Loading a node rebuilds
 * the item list through `createItem`; opening a data table switches to list mode and builds result
 * rows from a separate XML file. A keyword search scores nodes from the root down and replaces the
 * items with matches. Paid features (search, opening saved files, page numbers) show a purchase
 * alert unless `SettingParas.isSeniorAccount` is set.
 */
using System;
using System.IO;
using System.Xml;

using UnityEngine;
using UnityEngine.UI;

using InterfaceClass;

public class MainManager : MonoBehaviour
{
	/// <summary>
	/// Passed as the channel id when analytics is started in Start.
	/// </summary>
	public string storeName;

	/// <summary>
	/// Set from outside before this scene starts; Start loads that node once and then resets it to
	/// empty, so it only applies to the next scene load.
	/// </summary>
	public static string nodeID = string.Empty;

	/// <summary>
	/// Inspector values for these sprites are always replaced in Awake with sprites loaded from
	/// Resources.
	/// </summary>
	public Sprite itemAImage;
	public Sprite itemBImage;
	public Sprite itemCImage;

	Transform itemParent;
	Transform resultItemsTitle;

	Text logoLb;
	Button returnBtn,searchBtn,moreBtn,openBtn;

	GameObject searchInputItem;

	GameObject cover;

	GameObject settingsContainer,helpInstructionsContainer,productsContainer,moreAppsContainer;

	/// <summary>
	/// Holds the items built by the last load of a node or of search results. Entries can be null
	/// when `createItem` meets an unknown Type.
	/// </summary>
	MainSceneItem[] items;

	/// <summary>
	/// Set in Awake to the latest instance, so other code reaches this manager through the static
	/// field.
	/// </summary>
	public static MainManager mainManager;

	PopContainerItem[] popItems;

	/// <summary>
	/// Backing field for `lastWindow`. Assigning a new window first calls `destroy2` on the old
	/// one, so at most one alert made here stays open.
	/// </summary>
	AlertWindow m_lastWindow;
	AlertWindow lastWindow
	{
		get{ return m_lastWindow; }
		set
		{
			if(m_lastWindow != null)
			m_lastWindow.destroy2();

			m_lastWindow = value;
		}
	}

	public int itemsCount
	{
		get { return items.Length; }
	}

	/// <summary>
	/// Sets the title text and picks its size from the length. For example, a 10-character title
	/// gets size 40, and one of 9 characters or fewer gets 50.
	/// </summary>
	public string logoLbText
	{
		get { return logoLb.text; }
		set
		{
			logoLb.text = value;
			if(value.Length>9)
			{
				logoLb.fontSize = 40;
				logoLb.resizeTextMaxSize=40;
			}
			else
			{
				logoLb.fontSize = 50;
				logoLb.resizeTextMaxSize=50;
			}
		}
	}

	// Xml
	XmlNode mainItemsNode;
	/// <summary>
	/// `currentNode` moves as the user navigates. `mainItemsNode` stays at the root and is what the
	/// search loops walk from.
	/// </summary>
	XmlNode currentNode;

	// List Mode
	bool isListMode;

	// Searched Items
	SearchedItemsList searchedItemsList;
	/// <summary>
	/// Keyword and page scans fill `searchedItemsList`. `searchedItemsList2` is only read when
	/// `loadNewScenes` is passed true.
	/// </summary>
	SearchedItemsList searchedItemsList2;


	/// <summary>
	/// Runs before Start, so the sprites, saved settings and empty search lists exist before any
	/// item is built.
	/// </summary>
	private void Awake()
	{
		mainManager=this;

		isListMode=false;

		// Sprites
		itemAImage = StaticFunctions.getSpriteInResources("Pics/UIPics/MainSceneItemAImage");
		itemBImage = StaticFunctions.getSpriteInResources("Pics/UIPics/MainSceneItemBImage");
		itemCImage = StaticFunctions.getSpriteInResources("Pics/UIPics/Table");

		// Setting Paras
		SettingParas.loadPlayPrefs();

		// Searched Items
		searchedItemsList=new SearchedItemsList();
		searchedItemsList2=new SearchedItemsList();
	}

	/// <summary>
	/// Looks up every UI element by path under "Canvas", so renaming or moving these objects in the
	/// scene breaks the lookups with null references.
	/// </summary>
	private void Start()
	{

		Umeng.Analytics.Event("MainScene");
		Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY",storeName);
		AndroidStatusBar.statusBarState = AndroidStatusBar.States.TranslucentOverContent;
		AndroidStatusBar.dimmed = true;

		Transform canvas = GameObject.Find("Canvas").transform;

		cover = canvas.Find("Cover").gameObject;
		itemParent = canvas.Find("ItemParent/ScrollRect/Content").GetComponent<Transform>();
		resultItemsTitle = canvas.Find("ItemParent/ScrollRect/ResultItemsTitle").GetComponent<Transform>();

		logoLb = canvas.Find("LogoContainer/Label").GetComponent<Text>();
		returnBtn = canvas.Find("LogoContainer/ReturnBtn").GetComponent<Button>();
		searchBtn = canvas.Find("LogoContainer/SearchBtn").GetComponent<Button>();
		openBtn=canvas.Find("LogoContainer/OpenBtn").GetComponent<Button>();
		moreBtn = canvas.Find("LogoContainer/MoreBtn").GetComponent<Button>();

		moreAppsContainer=canvas.Find("MoreAppsContainer").gameObject;
		settingsContainer = canvas.Find("SettingsContainer").gameObject;
		productsContainer=canvas.Find("ProductsContainer").gameObject;
		helpInstructionsContainer = canvas.Find("HelpInstructionsContainer").gameObject;

		moreAppsContainer.transform.Find("Btn").GetComponent<Button>().onClick.AddListener(moreAppsBtnClicked);
		productsContainer.transform.Find("Btn").GetComponent<Button>().onClick.AddListener(delegate
		{
			productsContainer.SetActive(false);
			cover.SetActive(false);
		});
		helpInstructionsContainer.transform.Find("Btn").GetComponent<Button>().onClick.AddListener(delegate
		{
			helpInstructionsContainer.SetActive(false);
			cover.SetActive(false);
		});

		// Must run before `nodeID` is handled below, because `loadNode` needs `returnBtn` and the
		// item parent set up, and the root items are shown first.
		createMainSceneItems();	// 创建MainSceneItem对象数组items,加载主Xml

		// settingsContainer
		popItems = PopContainerFactory.createPopItems("Xmls/MainSceneConfig");
		// Listeners are bound by position in the config's pop-item list: 0 about, 1 more apps, 2
		// purchase, 3 help, 4 the page-number toggle. Index 4 is first set to the saved setting.
		popItems[0].addListiner(aboutItemClicked);
		popItems[1].addListiner(moreAppsItemClicked);
		popItems[2].addListiner(purchaseItemClicked);
		popItems[3].addListiner(helpItemClicked);
		popItems[4].setElement(SettingParas.isShowPageNumber);
		popItems[4].addListiner(pageNumberItemClicked);

		// moreAppsContainer
		createMoreAppsContainer();

		returnBtn.onClick.AddListener(returnBtnClicked);
		searchBtn.onClick.AddListener(searchBtnClicked);
		moreBtn.onClick.AddListener(moreBtnClicked);
		openBtn.onClick.AddListener(openBtnClicked);

		// Xml
		if(nodeID != string.Empty)
		{
			// Jumps straight to a node chosen before the scene loaded, then clears the id so a
			// later reload starts at the root.
			loadNode(nodeID);
			nodeID = string.Empty;
		}
	}

	/// <summary>
	/// Treats the device back key like the return button. At the root, with no search input open
	/// and no table shown, it asks to quit instead of navigating.
	/// </summary>
	private void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(currentNode.Name == "MainItems" && searchInputItem==null && !isListMode)
			{
				addQuitWindow();
			}
			else
			{
				returnBtnClicked();
			}
		}
	}


	// Button
	public void returnBtnClicked()
	{
		// Handles one level of back. An open search input is closed first; then list mode is left,
		// or the tree moves up one node.
		if(searchInputItem!=null)
		{
			cancelBtnClicked();
			return;
		}

		// In list mode `currentNode` already points at the node to show again, so only the search
		// button and the table header are restored.
		if(isListMode)
		{
			searchBtn.gameObject.SetActive(true);
			resultItemsTitle.gameObject.SetActive(false);
			isListMode=false;
		}
		else
		{
			setCurrentNode(currentNode.ParentNode);
		}
		// The title comes from attribute position: index 0 on the root, index 2 on other nodes.
		// Reordering attributes in the XML changes which value is shown.
		if(currentNode.Name=="MainItems")
		{
			logoLbText = currentNode.Attributes[0].Value;
		}
		else
		{
			logoLbText = currentNode.Attributes[2].Value;
		}
		destroyAllItems();

		// Item i is built with delay i times `SettingParas.delayInterval`, so items appear one
		// after another.
		XmlNodeList xmlNodes = currentNode.ChildNodes;
		int nodeCount=xmlNodes.Count;
		items = new MainSceneItem[nodeCount];

		for(int i=0; i<nodeCount; i++)
		{
			XmlNode node = xmlNodes[i];
			items[i]=createItem(node, i*SettingParas.delayInterval);
		}
		resetItemParent();
	}

	// resetItemParent
	void resetItemParent()
	{
		// Only lists of more than 10 items move the scroll content back to the top.
		if(items.Length>10)
		{
			itemParent.localPosition = Vector3.zero;
		}
	}

	// moreBtn
	void moreBtnClicked()
	{
		if(!settingsContainer.activeInHierarchy)
		{
			settingsContainer.SetActive(true);
		}
	}

	// openBtn
	void openBtnClicked()
	{
		Umeng.Analytics.Event("FileBtn");

		// Non-paying users get a purchase alert whose button calls `PurchaseManager` on the
		// "GameManager" object, and the method stops there.
		if(!SettingParas.isSeniorAccount)
		{
			lastWindow=new AlertWindow(true);
			lastWindow.setElement("打开保存为高级功能\n请花点小钱支持一下我们吧~\n一次购买即可永久解锁所有功能","购买");
			lastWindow.setLabelBigSize();
			lastWindow.addListener1(()=>{GameObject.Find("GameManager").GetComponent<PurchaseManager>().OnPurchaseClicked();});
			return;
		}

		// Clears the old file entries before the factory adds new ones. Destroy only takes effect
		// at the end of the frame, so `childCount` stays fixed while looping.
		Transform parent=productsContainer.transform.Find("ScrollRect/Content");
		for(int i=0; i<parent.childCount; i++)
		{
			GameObject.Destroy(parent.GetChild(i).gameObject);
		}

		cover.SetActive(true);
		ProductsItemFactory.createProductsItems(ProductsItemFactory.ProductsItemType.OpenFilesItem);
	}

	// searchBtn
	void searchBtnClicked()
	{
		Umeng.Analytics.Event("search");

		if(!SettingParas.isSeniorAccount)
		{
			lastWindow=new AlertWindow(true);
			lastWindow.setElement("快速搜索为高级功能\n请花点小钱支持一下我们吧~\n一次购买即可永久解锁所有功能","购买");
			lastWindow.setLabelBigSize();
			lastWindow.addListener1(()=>{GameObject.Find("GameManager").GetComponent<PurchaseManager>().OnPurchaseClicked();});
			return;
		}

		// A second press while the search input is open closes it, so the button toggles.
		if(searchInputItem!=null)
		{
			cancelBtnClicked();
			return;
		}
		Umeng.Analytics.Event("searched");

		// The input is moved to sibling index 0. `destroyItemsButSearchInput` skips index 0, so
		// result refreshes keep the input.
		searchInputItem=addNewSearchInput(itemParent);

		returnBtn.gameObject.SetActive(true);
		searchInputItem.transform.SetSiblingIndex(0);
		InputField searchInput=searchInputItem.GetComponentInChildren<InputField>();
		searchInput.onValueChanged.AddListener(searchInputChanged);
		searchInputItem.transform.Find("CancelBtn").GetComponent<Button>().onClick.AddListener(cancelBtnClicked);
		// Clearing the text fires `onValueChanged`, which reruns the search with an empty string.
		searchInputItem.transform.Find("ClearBtn").GetComponent<Button>().onClick.AddListener(delegate
		{
			searchInput.text=string.Empty;
		});
	}

	void cancelBtnClicked()
	{
		// Rebuilds the current node's items first, then removes the input that
		// `destroyItemsButSearchInput` had kept at index 0.
		loadCurentNode();

		UnityEngine.GameObject.Destroy(searchInputItem);
		searchInputItem=null;
		if(currentNode.Name=="MainItems")
			returnBtn.gameObject.SetActive(false);
	}

	void searchInputChanged(string value)
	{
		// Every keystroke runs a full rescan from the root and rebuilds the shown items from the
		// new scores.
		searchedItemsList.clear();
		searchKeywordsInMainXml(value);
		loadNewScenes(false);
	}

	/// <summary>
	/// Scores nodes at three depths below the root. Each character of `Label1` found in the query
	/// adds 1, a parent equal to `currentNode` adds 2, and `Keywords` (split on '|') add 5 for an
	/// exact match and then stop; otherwise each contained character adds 1. Only nodes scoring
	/// above 0 are added. Every scanned node must have a `Label1` attribute.
	/// </summary>
	void searchKeywordsInMainXml(string words)
	{
			XmlNodeList xmlNodes=mainItemsNode.ChildNodes;
		for(int j=0; j<xmlNodes.Count; j++)
		{
			for(int i=0; i<xmlNodes[j].ChildNodes.Count; i++)
			{
				XmlNode node=xmlNodes[j].ChildNodes[i];
				int score=0;
				string label1=node.Attributes["Label1"].Value;
				int label1Length=label1.Length;
				// Counts label characters, not query characters, so repeats count again. For
				// example, query "ab" against label "abca" gives a, b, a = 3.
				for(int i2=0; i2<label1Length; i2++)
				{
					if(words.Contains(label1[i2].ToString()))
						score++;
				}
				// This bonus alone makes a node score 2, so an empty query still lists the
				// children of the current node.
				if(node.ParentNode==currentNode)
				{
					score+=2;
				}
				if(node.Attributes["Keywords"] != null)
				{
					var strs=node.Attributes["Keywords"].Value.Split('|');
					for(int i2=0; i2<strs.Length; i2++)
					{
						// An exact keyword match ends the keyword scan for this node. Keywords
						// after it add nothing, but partial hits already counted before it stay.
						if(words==strs[i2])
						{
							score+=5;
							break;
						}
						int str2Length=strs[i2].Length;
						for(int i3=0; i3<str2Length; i3++)
						{
							if(words.Contains(strs[i2][i3].ToString()))
								score++;
						}
					}
				}
				if(score>0)
				{
					SearchedItem searchedItem=new SearchedItem(node,score);
					searchedItemsList.addSearchedNode(searchedItem);
				}
			}
		}

		// Second pass, one level deeper, with the same scoring rules as the first.
		for(int j=0; j<xmlNodes.Count; j++)
		{
			for(int i=0; i<xmlNodes[j].ChildNodes.Count; i++)
			{
				for(int i2=0; i2<xmlNodes[j].ChildNodes[i].ChildNodes.Count; i2++)
				{
					XmlNode node2=xmlNodes[j].ChildNodes[i].ChildNodes[i2];
					int score=0;
					string label1=node2.Attributes["Label1"].Value;
					int label1Length=label1.Length;
					for(int i3=0; i3<label1Length; i3++)
					{
						if(words.Contains(label1[i3].ToString()))
							score++;
					}
					if(node2.ParentNode==currentNode)
					{
						score+=2;
					}
					if(node2.Attributes["Keywords"] != null)
					{
						var strs=node2.Attributes["Keywords"].Value.Split('|');
						for(int i3=0; i3<strs.Length; i3++)
						{
							if(words==strs[i3])
							{
								score+=5;
								break;
							}
							int str2Length=strs[i3].Length;
							for(int i4=0; i4<str2Length; i4++)
							{
								if(words.Contains(strs[i3][i4].ToString()))
									score++;
							}
						}
					}
					if(score>0)
					{
						SearchedItem searchedItem=new SearchedItem(node2,score);
						searchedItemsList.addSearchedNode(searchedItem);
					}
				}
			}
		}
	
		// Third pass goes one more level down, but only under depth-two nodes that carry an
		// `IsSearch` attribute.
		for(int j=0; j<xmlNodes.Count; j++)
		{
			for(int i=0; i<xmlNodes[j].ChildNodes.Count; i++)
			{
				if(xmlNodes[j].ChildNodes[i].Attributes["IsSearch"]==null)
					continue;
				for(int i2=0; i2<xmlNodes[j].ChildNodes[i].ChildNodes.Count; i2++)
				{
					for(int i3=0; i3<xmlNodes[j].ChildNodes[i].ChildNodes[i2].ChildNodes.Count; i3++)
					{
						XmlNode node3=xmlNodes[j].ChildNodes[i].ChildNodes[i2].ChildNodes[i3];
						int score=0;
						string label1=node3.Attributes["Label1"].Value;
						int label1Length=label1.Length;
						for(int i4=0; i4<label1Length; i4++)
						{
							if(words.Contains(label1[i4].ToString()))
								score++;
						}
						if(node3.ParentNode==currentNode)
						{
							score+=2;
						}
						if(node3.Attributes["Keywords"] != null)
						{
							var strs=node3.Attributes["Keywords"].Value.Split('|');
							for(int i4=0; i4<strs.Length; i4++)
							{
								if(words==strs[i4])
								{
									score+=5;
									break;
								}
								int str2Length=strs[i4].Length;
								for(int i5=0; i5<str2Length; i5++)
								{
									if(words.Contains(strs[i4][i5].ToString()))
										score++;
								}
							}
						}
						if(score>0)
						{
							SearchedItem searchedItem=new SearchedItem(node3,score);
							searchedItemsList.addSearchedNode(searchedItem);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Page-number scan over the first two depths. An exact `Page` match adds 100 at the first
	/// depth and 20 at the second. A substring match adds 5, for example "12" inside "112". A
	/// parent equal to `currentNode` adds 2.
	/// </summary>
	void searchPagesInSearchedList(string num)
	{
		XmlNodeList xmlNodes=mainItemsNode.ChildNodes;
		for(int j=0; j<xmlNodes.Count; j++)
		{
			for(int i=0; i<xmlNodes[j].ChildNodes.Count; i++)
			{
				XmlNode node=xmlNodes[j].ChildNodes[i];
				int score=0;

				if(node.Attributes["Page"] !=null)
				{
					if(node.Attributes["Page"].Value == num)
					{
						score+=100;
					}
					else if(node.Attributes["Page"].Value.Contains(num))
					{
						score+=5;
					}
				}
				if(node.ParentNode==currentNode)
				{
					score+=2;
				}
				if(score>0)
				{
					SearchedItem searchedItem=new SearchedItem(node,score);
					searchedItemsList.addSearchedNode(searchedItem);
				}
			}
		}

		for(int j=0; j<xmlNodes.Count; j++)
		{
			for(int i=0; i<xmlNodes[j].ChildNodes.Count; i++)
			{
				for(int i2=0; i2<xmlNodes[j].ChildNodes[i].ChildNodes.Count; i2++)
				{
					XmlNode node2=xmlNodes[j].ChildNodes[i].ChildNodes[i2];
					int score=0;

					if(node2.Attributes["Page"] !=null)
					{
						if(node2.Attributes["Page"].Value == num)
						{
							score+=20;
						}
						else if(node2.Attributes["Page"].Value.Contains(num))
						{
							score+=5;
						}
					}
					if(node2.ParentNode==currentNode)
					{
						score+=2;
					}
					if(score>0)
					{
						SearchedItem searchedItem=new SearchedItem(node2,score);
						searchedItemsList.addSearchedNode(searchedItem);
					}
				}
			}
		}
	}

	/// <summary>
	/// Puts every depth-two node into the list with score 1 through `add`, not `addSearchedNode`.
	/// </summary>
	void createCommonSearchedList()
	{
		searchedItemsList.clear();

		XmlNodeList xmlNodes=mainItemsNode.ChildNodes;
		for(int j=0; j<mainItemsNode.ChildNodes.Count; j++)
		{
			for(int i=0; i<xmlNodes[j].ChildNodes.Count; i++)
			{
				XmlNode node=xmlNodes[j].ChildNodes[i];
				SearchedItem searchedItem=new SearchedItem(node,1);
				searchedItemsList.add(searchedItem);
			}
		}

	}

	/// <summary>
	/// Rebuilds the shown rows but keeps child 0, the search input. With false it builds normal
	/// items from the keyword results with no delay. With true it adds a title and one result row
	/// per entry in `searchedItemsList2`.
	/// </summary>
	void loadNewScenes(bool isSearchList)
	{
		destroyItemsButSearchInput();
		if(isSearchList)
		{
			addSearchItemsTitle(itemParent);
			for(int i=0; i<searchedItemsList2.count; i++)
			{
				GameObject scene=addNewSearchItem(itemParent);
				SearchedResultItem sitem=new SearchedResultItem(scene,searchedItemsList2.searchedItems[i].node);
			}
		}
		else
		{
			items = new MainSceneItem[searchedItemsList.count];
			for(int i=0; i<searchedItemsList.count; i++)
			{
				items[i]=createItem(searchedItemsList.searchedItems[i].node, 0);
			}
			resetItemParent();
		}
	}

	// addQuitWindow
	void addQuitWindow()
	{
		// Hides the open panels so the quit confirmation is the only thing on top. Its confirm
		// button quits the application.
		settingsContainer.SetActive(false);
		moreAppsContainer.SetActive(false);
		productsContainer.SetActive(false);

		lastWindow=new AlertWindow(true);
		lastWindow.setElement("确定退出本软件吗？");
		lastWindow.setLabelBigSize();
		lastWindow.addListener2(quitBtnClicked);
	}

	// quitBtnClicked
	void quitBtnClicked()
	{
		Application.Quit();
	}

	// createMainSceneItems
	void createMainSceneItems()
	{
		// Duration is held at 0 while the first items are built and set to 0.5 afterwards, so only
		// later builds read 0.5.
		SettingParas.duration=0;
		TextAsset ta=Resources.Load("Xmls/MainSceneConfig",typeof(TextAsset)) as TextAsset;
		XmlDocument xml=new XmlDocument();
		StringReader readStr = new StringReader(ta.text);
		xml.Load(readStr);
		XmlNode node=xml.SelectSingleNode("GameScene/MainItems");

		currentNode=node;

		mainItemsNode=currentNode;	// 不变的节点

		logoLbText=currentNode.Attributes["Label"].Value;

		XmlNodeList xmlNodes=currentNode.ChildNodes;
		int nodeCount=xmlNodes.Count;
		items = new MainSceneItem[nodeCount];

		for(int i=0; i<nodeCount; i++)
		{
			XmlNode node2 = xmlNodes[i];
			items[i]=createItem(node2, i*SettingParas.delayInterval);
		}
		resetItemParent();
		SettingParas.duration=0.5f;
	}

	// destroyAllItems
	void destroyAllItems()
	{
		// Removes every child, including a search input at index 0. Destroy is deferred, so the
		// loop sees a fixed `childCount`.
		for(int i=0; i<itemParent.childCount; i++)
		{
			GameObject.Destroy(itemParent.GetChild(i).gameObject);
		}
	}
	void destroyItemsButSearchInput()
	{
		// Starts at index 1 so that child 0, the search input placed there by `searchBtnClicked`,
		// survives.
		for(int i=1; i<itemParent.childCount; i++)
		{
			GameObject.Destroy(itemParent.GetChild(i).gameObject);
		}
	}

	// createItem
	public MainSceneItem createItem(XmlNode node, float delayTime)
	{
		// Picks the item class from the node's Type attribute. A node without Type throws here.
		switch(node.Attributes["Type"].Value)
		{
		case "A":
			return new MainSceneItemA(node, delayTime);
		case "B":
			return new MainSceneItemB(node, delayTime);
		case "C":
			return new MainSceneItemC(node, delayTime);
		case "E":
			return new MainSceneItemE(node, delayTime);
		case "SmallItemA":
			return new MainSceneSmallItemA(node, delayTime);
		case "SmallItemB":
			return new MainSceneSmallItemB(node, delayTime);
		case "SmallItemC":
			return new MainSceneSmallItemC(node, delayTime);
		case "SmallItemD":
			return new MainSceneSmallItemD(node, delayTime);
		}
		// Unknown types give null and create nothing.
		return null;
	}

	// addNewItem
	public GameObject addNewItem(string typeStr)
	{
		// The four small types share the small prefab; every other type, including an unknown one,
		// uses the full prefab.
		string prefabName = string.Empty;
		switch(typeStr)
		{
		case "SmallItemA":
		case "SmallItemB":
		case "SmallItemC":
		case "SmallItemD":
			prefabName = "MainSceneSmallItem";
			break;
		default:
			prefabName = "MainSceneItem";
			break;
		}

		GameObject gameObject = GameObject.Instantiate(Resources.Load("Prefabs/MainSceneItems/" + prefabName)) as GameObject;
		gameObject.transform.SetParent(itemParent,false);
		return gameObject;
	}

	// loadNext
	public void loadNext(XmlNode node)
	{
		// Moves into `node` first so the return button is shown before its children replace the
		// current items.
		setCurrentNode(node);

		logoLbText=node.Attributes[2].Value;

		destroyAllItems();

		XmlNodeList xmlNodes=node.ChildNodes;
		int nodeCount=xmlNodes.Count;
		items = new MainSceneItem[nodeCount];

		for(int i=0; i<nodeCount;i++)
		{
			XmlNode node2 = xmlNodes[i];
			items[i]=createItem(node2,i*SettingParas.delayInterval);
		}
		resetItemParent();
	}

	/// <summary>
	/// Reloads the current view. In list mode it reloads the table named by the node's `Xml`
	/// attribute. Otherwise it rebuilds the child items and keeps child 0.
	/// </summary>
	public void loadCurentNode()
	{
		if(isListMode)
		{
			loadSmallItemsList(currentNode.Attributes["Xml"].Value);
		}
		else
		{
			if(currentNode.Name=="MainItems")
			{
				logoLbText = currentNode.Attributes[0].Value;
			}
			else
			{
				logoLbText = currentNode.Attributes[2].Value;
			}
			destroyItemsButSearchInput();

			XmlNodeList xmlNodes=currentNode.ChildNodes;
			int nodeCount=xmlNodes.Count;
			items = new MainSceneItem[nodeCount];
			
			for(int i=0; i<nodeCount; i++)
			{
				XmlNode node = xmlNodes[i];
				items[i]=createItem(node, i*SettingParas.delayInterval);
			}
			resetItemParent();
		}
	}

	/// <summary>
	/// The return button is hidden only at the root node named "MainItems".
	/// </summary>
	void setCurrentNode(XmlNode node)
	{
		currentNode=node;

		if(currentNode.Name=="MainItems")
			returnBtn.gameObject.SetActive(false);
		else
			returnBtn.gameObject.SetActive(true);
	}

	/// <summary>
	/// Built once at start; the container is only shown later from pop item 1.
	/// </summary>
	void createMoreAppsContainer()
	{
		ProductsItemFactory.createProductsItems(ProductsItemFactory.ProductsItemType.MoreAppsItem);
	}

	void moreAppsBtnClicked()
	{
		moreAppsContainer.SetActive(false);
		cover.SetActive(false);
	}

	void createHelpInstructionsContainer()
	{

	}

	void aboutItemClicked()
	{
		settingsContainer.SetActive(false);
		lastWindow=new AlertWindow(true);
		// Shows version and contact text; the window's button opens `SettingParas.officialUrl`
		// through `aboutWindowBtn1Clicked`.
		lastWindow.setElement("<size=56>建筑设计大师 v1.1.0</size>\n新浪官方微博: 示例账号\n邮箱:contact@mail.example" + "\n欢迎联系作者，提出您的意见或疑问","前往官方微博");
		lastWindow.addListener1(aboutWindowBtn1Clicked);
	}

	void moreAppsItemClicked()
	{
		settingsContainer.SetActive(false);
		cover.SetActive(true);
		moreAppsContainer.SetActive(true);
		// Scrolls the more-apps list back to the top each time it opens.
		moreAppsContainer.GetComponentInChildren<ScrollRect>().content.localPosition=Vector3.zero;
	}

	/// <summary>
	/// Paying users get a thank-you alert that offers a further reward purchase; everyone else goes
	/// straight to the purchase flow.
	/// </summary>
	void purchaseItemClicked()
	{
		settingsContainer.SetActive(false);
		if(SettingParas.isSeniorAccount)
		{
			lastWindow=new AlertWindow(true);
			lastWindow.setElement("<size=56>谢谢您的支持</size>\n我们将继续以专业和诚意为您服务！\n也可以再次打赏，请我喝一杯12元的咖啡哦~","再次打赏");
			lastWindow.addListener1(()=>{
				Umeng.Analytics.Event("reward"); 
                GameObject.Find("GameManager").GetComponent<PurchaseManager>().OnRewardBtnClicked();});
		}
		else
		{
			GameObject.Find("GameManager").GetComponent<PurchaseManager>().OnPurchaseClicked();
		}
	}

	/// <summary>
	/// Same paid-user branch as `purchaseItemClicked`. For others it asks for confirmation and then
	/// calls `OnRestoreClicked`.
	/// </summary>
	void restoreItemClicked()
	{
		settingsContainer.SetActive(false);
		if(SettingParas.isSeniorAccount)
		{
			lastWindow=new AlertWindow(true);
			lastWindow.setElement("<size=56>谢谢您的支持</size>\n我们将继续以专业和诚意为您服务！\n也可以再次打赏，请我喝一杯12元的咖啡哦~","再次打赏");
			lastWindow.addListener1(()=>{
				Umeng.Analytics.Event("reward"); 
                GameObject.Find("GameManager").GetComponent<PurchaseManager>().OnRewardBtnClicked();});
		}
		else
		{
			lastWindow=new AlertWindow(true);
			lastWindow.setElement("请再次确认该账号是否曾经购买过高级功能\n" + "点击“确定”后将向Google Play发起恢复购买请求");
			lastWindow.setLabelBigSize();
			lastWindow.addListener2(()=>{GameObject.Find("GameManager").GetComponent<PurchaseManager>().OnRestoreClicked();});
		}
	}

	/// <summary>
	/// Clears the help content before the factory refills it; the deferred Destroy keeps the loop
	/// count stable.
	/// </summary>
	void helpItemClicked()
	{
		settingsContainer.SetActive(false);

		Transform parent=helpInstructionsContainer.transform.Find("ScrollRect/Content");
		for(int i=0; i<parent.childCount; i++)
		{
			GameObject.Destroy(parent.GetChild(i).gameObject);
		}

		cover.SetActive(true);
		ProductsItemFactory.createProductsItems(ProductsItemFactory.ProductsItemType.HelpInstructionsItem);
	}

	void aboutWindowBtn1Clicked()
	{
		Umeng.Analytics.Event("Weibo");
		Application.OpenURL(SettingParas.officialUrl);
	}

	void pageNumberItemClicked(bool value)
	{
		// The value is stored before the paid check. For non-paying users the toggle is then set
		// back to off and a purchase alert is shown.
		SettingParas.isShowPageNumber=value;
		if(!SettingParas.isSeniorAccount)
		{
			popItems[4].setElement(false);
			settingsContainer.SetActive(false);
			lastWindow=new AlertWindow(true);
			lastWindow.setElement("显示规范及页码为高级功能\n请花点小钱支持一下我们吧~\n一次购买即可永久解锁所有功能","购买");
			lastWindow.setLabelBigSize();
			lastWindow.addListener1(()=>{GameObject.Find("GameManager").GetComponent<PurchaseManager>().OnPurchaseClicked();});
			return;
		}
		if(value)
		{
			new InterfaceClass.AlertContainer("设置成功。\n子程序将显示相关规范及页码。",false);
		}
		else
		{
			new InterfaceClass.AlertContainer("设置成功。\n子程序将隐藏相关规范及页码。",false);
		}
	}

	// loadSmallItemsList
	public void loadSmallItemsList(string xmlName)
	{
		// Entering list mode hides search; `returnBtnClicked` turns it back on when leaving.
		isListMode=true;
		searchBtn.gameObject.SetActive(false);
		destroyAllItems();

		// Reads a table from "Xmls/Data/" named by `xmlName`; its root must be "Contents".
		TextAsset ta=Resources.Load("Xmls/Data/"+ xmlName,typeof(TextAsset)) as TextAsset;
		XmlDocument xml=new XmlDocument();
		StringReader readStr = new StringReader(ta.text);
		xml.Load(readStr);
		XmlNode itemNode=xml.SelectSingleNode("Contents");

		logoLbText=itemNode.Attributes["Label"].Value;

		// `ContentsID`, `Contents` and `Units` are '|'-separated lists read by position. `Units`
		// needs at least as many entries as `Contents`, or the header loop indexes past its end.
		string[] ss=itemNode.Attributes["ContentsID"].Value.Split('|');
		string[] ss2=itemNode.Attributes["Contents"].Value.Split('|');
		string[] ss3=itemNode.Attributes["Units"].Value.Split('|');
		addNewEmptyResultItemsTitle(itemParent);
		// An empty title row goes first in the content, then the fixed header gets one label per
		// column.
		addNewResultItemsTitle(ss2,ss3);

		XmlNodeList xmlNodes=itemNode.ChildNodes;
		for(int i=0; i<xmlNodes.Count; i++)
		{
			GameObject scene=addNewResultItem(itemParent);
			// Each data row gets its row index and the column ids so it can fill its own cells.
			ResultItem item=new ResultItem(scene,xmlNodes[i],i,ss);
		}
	}

	// loadNode
	public void loadNode(string ID)
	{
		// The node is found in the tree under `mainItemsNode`, so searches from it score its
		// children.
		setCurrentNode(getCurrentNode(ID));

		switch(currentNode.Attributes["Type"].Value)
		{
		case "SmallItemA":
			loadSmallItemsList(ID);
			// After the table opens, `currentNode` steps back to the parent, so the next return
			// leaves list mode on that parent.
			setCurrentNode(currentNode.ParentNode);
			break;
		case "SmallItemB":
		case "SmallItemD":
		case "B":
		case "C":
			// Other supported types show their parent's children rather than their own. Any other
			// Type leaves `currentNode` set without rebuilding the items.
			setCurrentNode(currentNode.ParentNode);
			loadNext(currentNode);
			break;
		}
	}

	/// <summary>
	/// Looks the ID up under `mainItemsNode` and returns null when no node has it.
	/// </summary>
	XmlNode getCurrentNode(string ID)
	{
		XmlNode targetNode = null;
		searchNode(ID,mainItemsNode,ref targetNode);

		return targetNode;
	}

	void searchNode(string ID ,XmlNode node, ref XmlNode result)
	{
		// Once a match is set, every later call returns at once, so the rest of the depth-first
		// walk does nothing.
		if(result != null)
			return;

		// Every node visited must have an `ID` attribute, or this line throws.
		if(node.Attributes["ID"].Value == ID)
		{
			result=node;
		}
		else
		{
			foreach(XmlNode _node in node.ChildNodes)
			{
				searchNode(ID,_node,ref result);
			}
		}
	}

	// addNewEmptyResultItemsTitle
	static GameObject addNewEmptyResultItemsTitle(Transform parent)
	{
		GameObject gameObject = GameObject.Instantiate(Resources.Load("Prefabs/MainSceneItems/EmptyTitle")) as GameObject;
		gameObject.transform.SetParent(parent,false);
		return gameObject;
	}

	void addNewResultItemsTitle(string[] strs, string[] units)
	{
		resultItemsTitle.gameObject.SetActive(true);
		for(int i=0; i<strs.Length; i++)
		{
			// Header labels are found by name as "Label1", "Label2" and so on, each showing a
			// column name over its unit.
			resultItemsTitle.Find("Label" + (i + 1)).GetComponent<Text>().text=strs[i] + "\n" + units[i];
		}
	}

	// addNewResultItem
	static GameObject addNewResultItem(Transform parent)
	{
		// Like the other static helpers, this instantiates a prefab from "Prefabs/MainSceneItems/"
		// and parents it without keeping world position, so it takes the layout of the content.
		GameObject gameObject = GameObject.Instantiate(Resources.Load("Prefabs/MainSceneItems/ResultItem")) as GameObject;
		gameObject.transform.SetParent(parent,false);
		return gameObject;
	}

	// addNewSearchInput
	static GameObject addNewSearchInput(Transform parent)
	{
		GameObject gameObject = GameObject.Instantiate(Resources.Load("Prefabs/MainSceneItems/SearchInput")) as GameObject;
		gameObject.transform.SetParent(parent,false);
		return gameObject;
	}

	// addNewSearchItem
	static GameObject addNewSearchItem(Transform parent)
	{
		GameObject gameObject = GameObject.Instantiate(Resources.Load("Prefabs/MainSceneItems/SearchItem")) as GameObject;
		gameObject.transform.SetParent(parent,false);
		return gameObject;
	}

	// addSearchItemsTitle
	static GameObject addSearchItemsTitle(Transform parent)
	{
		GameObject gameObject = GameObject.Instantiate(Resources.Load("Prefabs/MainSceneItems/SearchItemsTitle")) as GameObject;
		gameObject.transform.SetParent(parent,false);
		return gameObject;
	}
}
