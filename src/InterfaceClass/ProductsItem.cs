/*
 * Fills scrolling lists with clickable items. createProductsItems picks a container by
 * ProductsItemType, instantiates one prefab per XML entry, and wraps it in a ProductsItem subclass
 * whose constructor fills in the title, text and image and registers the click handler. App and
 * help entries come from the MainSceneConfig resource, while file and collection entries come from
 * the .xml files in the persistent data folder, newest first. Clicking a saved-file item sets
 * static fields and loads a scene, and its delete button asks for confirmation through AlertWindow
 * before removing the file.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System.IO;
using System;
using System.Linq;

namespace InterfaceClass
{
	public static class ProductsItemFactory
	{
		public enum ProductsItemType{
			MoreAppsItem = 0,
			OpenFilesItemInMainScene,
			SaveFilesItem,
			OpenFilesItem,
			CollectionsItem,
			HelpInstructionsItem
		}

		/// <summary>
		/// 通过MainConfig文件,创建所有应用的item,存储到Store
		/// </summary>
		public static void createProductsItems(ProductsItemType itemType) {
			//产品item类型
			if (itemType == ProductsItemType.MoreAppsItem)
			{
				//创建item的添加目标
				Transform parent = GameObject.Find("Canvas").transform.Find("MoreAppsContainer/ScrollRect/Content").transform;
				//读取MainSceneConfig配置文件
				TextAsset xmlText = (TextAsset)(Resources.Load("Xmls/MainSceneConfig", typeof(TextAsset)));
				XmlDocument xml = new XmlDocument();
				xml.Load(new StringReader(xmlText.text));
				// Each child of MoreProductsItems becomes one item. The wrapper object is not
				// stored; it stays reachable through the button listener it registered.
				XmlNodeList nodeList = xml.SelectSingleNode("GameScene/MoreProductsItems").ChildNodes;
				int nodesLength = nodeList.Count;
				//创建每个应用的item
				for (int i = 0; i < nodesLength; i++)
				{
					GameObject obj = addNewAppItem(parent);
					new MoreAppsItem(obj, nodeList[i]);
				}
			}
			//帮助说明item
			else if (itemType == ProductsItemType.HelpInstructionsItem) {
				Transform parent = GameObject.Find("Canvas").transform.Find("HelpInstructionsContainer/ScrollRect/Content").transform;
				TextAsset xmlText = (TextAsset)(Resources.Load("Xmls/MainSceneConfig", typeof(TextAsset)));
				XmlDocument xml = new XmlDocument();
				xml.Load(new StringReader(xmlText.text));
				XmlNodeList nodeList = xml.SelectSingleNode("GameScene/HelpInstructionsItems").ChildNodes;
				int nodesLength = nodeList.Count;
				for (int i = 0; i < nodesLength; i++)
				{
					GameObject obj = addNewHelpInstructionItem(parent);
					new HelpInstructionsItem(obj,nodeList[i]);
				}
				// Content sits under ScrollRect, which sits under the container, so three parent
				// steps reach the container and show it.
				parent.parent.parent.gameObject.SetActive(true);
			}
			//打开文件/收藏item
			else
			{
				//获得储存的文件名
				string[] fileNames = getFileNamesInPersistentPath();
				Transform parent = GameObject.Find("Canvas").transform.Find("ProductsContainer/ScrollRect/Content").transform;
				XmlDocument xml = new XmlDocument();
				// With XmlResolver set to null, external resources referenced by the saved files
				// are not resolved.
				xml.XmlResolver = null;
				for (int k = 0, length = fileNames.Length; k < length; k++)
				{
					// The single XmlDocument is reused, and each Load replaces its content. Every
					// file needs a SaveFile root. Only OpenFilesItem and CollectionsItem create
					// items in this loop.
					xml.Load(fileNames[k]);
					XmlNode node = xml.SelectSingleNode("SaveFile");
					if (itemType == ProductsItemType.OpenFilesItem)
					{
						GameObject obj = addNewOpenFileItem(parent);
						new OpenFilesItem(obj, node);
					}
					else if (itemType == ProductsItemType.CollectionsItem)
					{
						GameObject obj = addNewOpenFileItem(parent);
						new CollectionsItem(obj, node);
					}
				}
				parent.parent.parent.gameObject.SetActive(true);
			}
		}
		private static GameObject addNewAppItem(Transform parent) { 
			GameObject prefab = GameObject.Instantiate((GameObject)Resources.Load("Prefabs/ProductsContainer/AppItem"));
			prefab.transform.SetParent(parent, false);
			return prefab;
		}
		private static GameObject addNewOpenFileItem(Transform parent)
		{
			GameObject prefab = GameObject.Instantiate((GameObject)Resources.Load("Prefabs/ProductsContainer/OpenFileItem"));
			prefab.transform.SetParent(parent, false);
			return prefab;
		}
		private static GameObject addNewHelpInstructionItem(Transform parent)
		{
			GameObject prefab = GameObject.Instantiate((GameObject)Resources.Load("Prefabs/ProductsContainer/HelpInstructionItem"));
			prefab.transform.SetParent(parent, false);
			return prefab;
		}

		/// <summary>
		/// 获得PersistentPath下的所有文件名
		/// </summary>
		/// <returns></returns>
		public static string[] getFileNamesInPersistentPath() {
			string dir = Application.persistentDataPath;
			if(!Directory.Exists(dir))
				return null;
			
			// Every .xml file here must end its name with a numeric segment after the last dot, or
			// long.Parse in OrderByDescending throws.
			string[] files = Directory.GetFiles(dir, "*.xml");
			return OrderByDescending(files);
		}

		/// <summary>
		/// Sorts paths by the number after the last dot of the file name, largest first. For
		/// example, a.5.xml and b.9.xml give dates [5, 9], sorted to [9, 5], so the results are
		/// [b.9.xml, a.5.xml]. getIndex maps each number back to its first matching position.
		/// </summary>
		public static string[] OrderByDescending(string[] files) {
			int length = files.Length;
			long[] dates = new long[length];
			string[] results = new string[length];
			for (int i = 0;i < length; i++) {
				dates[i] = long.Parse(Path.GetFileNameWithoutExtension(files[i]).Split('.').Last());
			}
			long[] newDates = dates.OrderByDescending(x => x).ToArray();
			for (int i = 0; i < length; i++) {
				int index = getIndex(newDates[i], dates);
				results[i] = files[index];
			}
			return results;
		}

		/// <summary>
		/// Returns the first index holding number, or 0 when none does. Called from
		/// OrderByDescending, a match always exists.
		/// </summary>
		public static int getIndex(long number, long[] numbers) {
			for (int i = 0; i < numbers.Length; i++) {
				if (number == numbers[i]) {
					return i;
				}
			}
			return 0;
		}

	}


	/// <summary>
	/// Base wrapper for a list item prefab. The root Button's click calls the virtual btnClicked,
	/// so subclasses override it. The child lookups below run again on each property access.
	/// </summary>
	public class ProductsItem
	{
		public GameObject gameObject;
		public ProductsItem(GameObject gameObject) { 
			this.gameObject = gameObject;
			btn.onClick.AddListener(btnClicked);
		}

		public Image image {
			get {
				return gameObject.transform.Find("Image").GetComponent<Image>();
			}
		}

		public Button btn {
			get {
				return gameObject.GetComponent<Button>();
			}
		}

		public Text titleLb {
			get { return gameObject.transform.Find("TitleLb").GetComponent<Text>(); }
		}

		public Text contentLb
		{
			get { return gameObject.transform.Find("ContentLb").GetComponent<Text>(); }
		}

		public virtual void btnClicked() { }



	}
	public class MoreAppsItem : ProductsItem {

		public string url;
		public MoreAppsItem(GameObject gameObject,XmlNode node) : base(gameObject)
		{
			titleLb.text = node.Attributes["Title"].Value;
			// Segments split on '/' are appended to ContentLb's existing text with a newline
			// between each. For example, Fast/Free appends Fast, a newline, then Free.
			string[] contents = node.Attributes["Introduction"].Value.Split('/');
			for (int i = 0, length = contents.Length; i < length; i++) {
				if (i != 0)
					contentLb.text += "\n";
				contentLb.text += contents[i];
			}
			image.sprite = StaticFunctions.getSpriteInResources("Pics/AppPics/" + node.Attributes["SpriteName"].Value);
			// Type B caps the title's best-fit maximum font size at 50. Any other Type keeps the
			// prefab's setting.
			switch (node.Attributes["Type"].Value) { 
				case "B":
					titleLb.resizeTextMaxSize = 50;
					break;
			}
			url = node.Attributes["AndroidUrl"].Value;
		}

		public override void btnClicked()
		{
			Umeng.Analytics.Event("MoreApps");
			Application.OpenURL(url);
		}
	}

	public class HelpInstructionsItem : ProductsItem
	{

		public string url;
		public HelpInstructionsItem(GameObject gameObject, XmlNode node) : base(gameObject)
		{
			titleLb.text = node.Attributes["Title"].Value;
			string[] contents = node.Attributes["Introduction"].Value.Split('/');
			for (int i = 0, length = contents.Length; i < length; i++)
			{
				if (i != 0)
					contentLb.text += "\n";
				contentLb.text += contents[i];
			}
			image.sprite = StaticFunctions.getSpriteInResources("Pics/HelpInstructionsPics/" + node.Attributes["SpriteName"].Value);
			url = node.Attributes["Url"].Value;
		}

		public override void btnClicked()
		{
			Umeng.Analytics.Event("HelpInstruction");
			Application.OpenURL(url);
		}
	}


	public class OpenFilesItem : ProductsItem
	{
		public string typeValue;
		public string timeValue;
		public string sceneName;
		public Button deleteBtn;
		public string currentName;
		public OpenFilesItem(GameObject gameObject, XmlNode node) : base(gameObject)
		{
			typeValue = node.Attributes["Type"].Value;
			timeValue = node.Attributes["Date"].Value;
			string dateStr = getTimeStr(timeValue);

			titleLb.text = node.Attributes["FileName"].Value;
			contentLb.text = "类别：" + node.Attributes["TypeStr"].Value + "\n收藏日期：" + dateStr;

			image.sprite = StaticFunctions.getSpriteInResources("Pics/SavePics/" + node.Attributes["SpriteStr"].Value);
	
			deleteBtn = gameObject.transform.Find("DeleteBtn").GetComponent<Button>();
			deleteBtn.onClick.AddListener(deleteBtnClicked);
				
			// A missing Scene attribute means GameScene, and a stored GameScene2 is loaded as
			// GameScene_Surveying.
			if (node.Attributes["Scene"] == null)
			{
				sceneName = "GameScene";
			}
			else
			{
				sceneName = node.Attributes["Scene"].Value;
				if (node.Attributes["Scene"].Value == "GameScene2") { 
					sceneName = "GameScene_Surveying";
				}
			}

			if (node.Attributes["CurrentName"] != null) {
				currentName = node.Attributes["CurrentName"].Value;
			}
		}

		public string fileName {
			// Rebuilds the saved file's name from Type and Date. For example, Type Height1 and
			// Date 132 give /Height1.132.xml. The last dot segment is the number OrderByDescending
			// sorts on.
			get { return "/" + typeValue + "." + timeValue + ".xml";}
		}

		public static string getTimeStr(string str) {
			// Date is read as a Windows file time and shown in local time as Year.Month.Day
			// Hour:Minute with no zero padding, so 9:05 shows as 9:5.
			long num = long.Parse(str);
			DateTime date = DateTime.FromFileTime(num);
			return date.Year + "." + date.Month + "." + date.Day + " " + date.Hour + ":" + date.Minute;
		}

		public override void btnClicked()
		{
			//设置好静态变量，打开预先保存的地图
			SettingParas.fileName = fileName;
			//设置管理器
			GameManagerHelper.ScriptName = "GameManager" + typeValue;
			if (currentName != null) {
				//兼容不同的2个名称（Height1,Height1_1）
				GameManagerHelper.ScriptName = "GameManager" + typeValue.Split('_')[0];
				GameManagerHelper.CurrentName = currentName;
			}
			//加载场景
			SceneManager.LoadScene(sceneName);
		}


		public void deleteBtnClicked() {
			
			// With isMultiPlatform true, addListener1 goes to Btn2 and addListener2 goes to Btn1.
			// Both buttons also close the window and hide Cover.
			AlertWindow win = new AlertWindow(true);
			win.setElement("确定删除该文件吗？");
			win.setLabelBigSize();
			// GameObject.Find only finds active objects, so ProductsContainer must be active here.
			// It stays hidden while the dialog is up, and either button shows it again.
			GameObject productsContainer = GameObject.Find("ProductsContainer");
			productsContainer.SetActive(false);

			win.addListener1(() =>
			{
				productsContainer.SetActive(true);
			});

			win.addListener2(() =>
			{
				productsContainer.SetActive(true);
				string path = Application.persistentDataPath + fileName;
				if (File.Exists(path))
				{
					File.Delete(path);
					GameObject.Destroy(gameObject);
				}
			});
		}


	}

	/// <summary>
	/// Works like OpenFilesItem, but images come from Pics/UIPics and Scene is used exactly as
	/// stored. An optional NodeIndex selects a data entry that is passed on when the item is
	/// clicked.
	/// </summary>
	public class CollectionsItem : ProductsItem
	{
		public string typeValue;
		public string timeValue;
		public string sceneName;
		public Button deleteBtn;
		/// <summary>
		/// -1 means there is no NodeIndex attribute. Any other value comes from int.Parse, which
		/// throws on non-numeric text.
		/// </summary>
		public int nodeIndex = -1;
		public CollectionsItem(GameObject gameObject, XmlNode node) : base(gameObject)
		{
			if (node.Attributes["NodeIndex"] != null)
			{
				nodeIndex = int.Parse( node.Attributes["NodeIndex"].Value);
			}
			else {
				nodeIndex = -1;
			}

			typeValue = node.Attributes["Type"].Value;
			timeValue = node.Attributes["Date"].Value;
			string dateStr = getTimeStr(timeValue);

			titleLb.text = node.Attributes["FileName"].Value;
			contentLb.text = "类别：" + node.Attributes["TypeStr"].Value + "\n收藏日期：" + dateStr;

			image.sprite = StaticFunctions.getSpriteInResources("Pics/UIPics/" + node.Attributes["SpriteStr"].Value);

			deleteBtn = gameObject.transform.Find("DeleteBtn").GetComponent<Button>();
			deleteBtn.onClick.AddListener(deleteBtnClicked);

			if (node.Attributes["Scene"] == null)
			{
				sceneName = "GameScene";
			}
			else
			{
				sceneName = node.Attributes["Scene"].Value;
			}

		}

		public string fileName
		{
			get { return "/" + typeValue + "." + timeValue + ".xml"; }
		}

		public static string getTimeStr(string str)
		{
			long num = long.Parse(str);
			DateTime date = DateTime.FromFileTime(num);
			return date.Year + "." + date.Month + "." + date.Day + " " + date.Hour + ":" + date.Minute;
		}

		public override void btnClicked()
		{
			//设置好静态变量，打开预先保存的地图
			SettingParas.fileName = fileName;
			//设置管理器
			GameManagerHelper.ScriptName = "GameManager" + typeValue;
			if (nodeIndex != -1)
			{
				XmlDocument xml = new XmlDocument();
				// Loads the Resources XML named by Type and hands the NodeIndex-th child of its
				// Contents root to GameManagerHelper.node. NodeIndex must be below the child
				// count.
				TextAsset xmlText = (TextAsset)(Resources.Load("Xmls/Data/" + typeValue , typeof(TextAsset)));
				xml.Load(new StringReader(xmlText.text));
				XmlNodeList nodeList= xml.SelectSingleNode("Contents").ChildNodes;
				GameManagerHelper.node = nodeList[nodeIndex];
			}
			//加载场景
			SceneManager.LoadScene(sceneName);
		}

		public void deleteBtnClicked() {
			
			// Same confirm flow as OpenFilesItem. The Btn1 listener deletes the file at
			// persistentDataPath plus fileName and destroys this item, while Btn2 only shows the
			// list again.
			AlertWindow win = new AlertWindow(true);
			win.setElement("确定删除该文件吗？");
			win.setLabelBigSize();
			GameObject productsContainer = GameObject.Find("ProductsContainer");
			productsContainer.SetActive(false);

			win.addListener1(()=> {
				productsContainer.SetActive(true);
			});

			win.addListener2(()=>{
				productsContainer.SetActive(true);
				string path = Application.persistentDataPath + fileName;
				if (File.Exists(path))
				{
					File.Delete(path);
					GameObject.Destroy(gameObject);
				}
			});
		}

	}
}
