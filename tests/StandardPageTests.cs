/*
 * Opens standard pages and checks what they render, their help pictures and their bookmark files.
 * The main test walks the app's own XML config, so items added there are visited and counted
 * without editing the test. Other tests open fixed pages through OpenStandard and compare Show
 * lines with values from the page XML. The bookmark test points the persistent data path at a
 * temporary folder through an environment variable and sets the paid flag, resetting both in
 * finally.
 */
using System;
using System.IO;
using System.Xml;
using AppHost;
using InterfaceClass;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class StandardPageTests
	{
		const string Items = "Canvas/ItemParent/ScrollRect/Content/";
		const string Content = "Canvas/MainContainer/ScrollRect/Content/";
		const string Title = "Canvas/LogoContainer/Label [Text] ";

		/// <summary>
		/// Follows a click path: the first number picks a root category, and each further number
		/// picks a small item on the list shown next. For example, (2, 10, 1) opens category 2, its
		/// tenth item, and then the first item inside it. An empty array throws on smallItems[0].
		/// </summary>
		static Host OpenStandard(params int[] smallItems)
		{
			var host = new Host();
			host.Run("click " + Items + "MainSceneItem(Clone)#" + smallItems[0]);
			for (int i = 1; i < smallItems.Length; i++) host.Run("click " + Items + "MainSceneSmallItem(Clone)#" + smallItems[i]);
			return host;
		}

		[Fact]
		public void EveryStandardOpensItsPageAndReturnsToItsList()
		{
			var config = new XmlDocument();
			// Reads the config copied to the test output folder; each child of MainItems is one
			// root category, clicked in order as #1, #2 and so on.
			config.Load(Path.Combine(AppContext.BaseDirectory, "Resources/Xmls/MainSceneConfig.xml"));
			XmlNodeList categories = config.SelectSingleNode("GameScene/MainItems").ChildNodes;
			var host = new Host();
			int opened = 0;
			for (int a = 0; a < categories.Count; a++)
			{
				host.Run("click " + Items + "MainSceneItem(Clone)#" + (a + 1));
				opened += OpenEach(host, categories[a]);
				// Escape returns to the root before the next category.
				host.Run("key escape");
			}
			// The total number of pages reached across the whole tree without paying.
			Assert.Equal(31, opened);
		}

		/// <summary>
		/// Visits one list node recursively. Only children whose Type starts with SmallItem get a
		/// row, numbered by a running counter to match the #n in the UI. Non-VIP SmallItemC nodes
		/// are sublists that are entered, walked and left; SmallItemD nodes are pages. Returns the
		/// pages opened in this subtree.
		/// </summary>
		static int OpenEach(Host host, XmlNode list)
		{
			int opened = 0, small = 0;
			foreach (XmlNode node in list.ChildNodes)
			{
				string type = node.Attributes["Type"].Value;
				if (!type.StartsWith("SmallItem")) continue;
				// The counter is incremented before use, so the first row is #1, and skipped VIP
				// rows still use up a number.
				string item = "click " + Items + "MainSceneSmallItem(Clone)#" + ++small;
				if (type == "SmallItemC" && node.Attributes["VIP"] == null)
				{
					host.Run(item);
					opened += OpenEach(host, node);
					host.Run("click Canvas/LogoContainer/ReturnBtn");
				}
				if (type != "SmallItemD") continue;
				string output = host.Run(item);
				Assert.Contains("scene: GameScene3", output);
				// The trailing newline makes the event match the whole Script value, not a prefix
				// of a longer one.
				Assert.Contains("umeng: event " + node.Attributes["Script"].Value + "\n", output);
				// The title drops any $ markers found in the config label.
				Assert.Contains(Title + node.Attributes["Label1"].Value.Replace("$", ""), Host.Show());
				// Alternates exits: the first page of a list (opened 0) leaves by ReturnBtn and
				// the second by escape. The counter is per subtree, so the pattern restarts in
				// each list.
				host.Run(opened % 2 == 0 ? "click Canvas/LogoContainer/ReturnBtn" : "key escape");
				// Either exit must bring back this list's own title.
				Assert.Contains(Title + list.Attributes["Label1"].Value, Host.Show());
				opened++;
			}
			return opened;
		}

		[Fact]
		public void AllItemsPageShowsTheValuesItsXmlGives()
		{
			OpenStandard(1, 1);
			string page = Host.Show();
			Assert.Contains(Content + "Label1(Clone)/Label [Text] 建筑工程建筑面积计算规范", page);
			// \\n matches the escaped newline in the dump, and the text contains a non-breaking
			// space.
			Assert.Contains(Content + "TextView(Clone)/Label [Text] <color=#0000CDff>《建筑工程建筑面积计算规范》</color>\\n<color=#ff0000ff>编号：GB/T50353-2013</color>\\n条文\u00A0请查阅规范原文", page);
			Assert.Contains(Content + "Input1(Clone)/Input [InputField] 示例工程", page);
			Assert.Contains(Content + "Input2(Clone)/TitleLb [Text] 输入", page);
			Assert.Contains(Content + "Input2(Clone)/Label2 [Text] 层", page);
			Assert.Contains(Content + "InputLb1(Clone)/Label [Text] 1200", page);
			Assert.Contains(Content + "InputLb1(Clone)/Label2 [Text] m²", page);
			Assert.Contains(Content + "InputLb2(Clone)/TitleLb [Text] 结果", page);
			Assert.Contains(Content + "Inputs1(Clone)/Input3 [InputField] 1", page);
			Assert.Contains(Content + "Inputs2(Clone)/Input1 [InputField] 30", page);
			Assert.Contains(Content + "Dropdown1(Clone)/Dropdown [Dropdown] 1 剪力墙", page);
			Assert.Contains(Content + "Dropdown2(Clone)/Dropdown [Dropdown] 0 200", page);
			Assert.Contains(Content + "Image3(Clone)/Image [Image] 1060x869", page);
			// Empty3 has no text to print, so only its existence is checked.
			Assert.NotNull(Host.Find(Content + "Empty3(Clone)"));
			// Checks the spacing of the content layout group.
			Assert.Equal(20, Host.Find(Content.TrimEnd('/')).GetComponent<VerticalLayoutGroup>().spacing);
		}

		[Fact]
		public void HelpButtonShowsThePicturesAndTurnsThePages()
		{
			var host = OpenStandard(1, 1);
			Assert.DoesNotContain("HelpImage(Clone)", Host.Show());
			host.Run("click Canvas/LogoContainer/HelpBtn");
			string shown = Host.Show();
			// This page has three pictures: Btn1 is hidden on the first and Btn2 on the last.
			Assert.Contains("Canvas/HelpImage(Clone)/Label [Text] 1/3", shown);
			Assert.DoesNotContain("HelpImage(Clone)/Btn1", shown);
			host.Run("click Canvas/HelpImage(Clone)/Btn2");
			host.Run("click Canvas/HelpImage(Clone)/Btn2");
			shown = Host.Show();
			Assert.Contains("Canvas/HelpImage(Clone)/Label [Text] 3/3", shown);
			Assert.DoesNotContain("HelpImage(Clone)/Btn2", shown);
			host.Run("click Canvas/HelpImage(Clone)/Btn1");
			Assert.Contains("Canvas/HelpImage(Clone)/Label [Text] 2/3", Host.Show());
			Assert.Contains("open url: https://help.example/standards/12", host.Run("click Canvas/HelpImage(Clone)/UrlBtn"));
			// HelpBtn toggles the overlay, so a second press removes it.
			host.Run("click Canvas/LogoContainer/HelpBtn");
			Assert.DoesNotContain("HelpImage(Clone)", Host.Show());

			// Reopening the page starts at picture one again, so one forward press shows 2/3.
			host = OpenStandard(1, 1);
			host.Run("click Canvas/LogoContainer/HelpBtn");
			host.Run("click Canvas/HelpImage(Clone)/Btn2");
			Assert.Contains("Canvas/HelpImage(Clone)/Label [Text] 2/3", Host.Show());

			// This page's help shows only the image, with no counter, buttons or other children.
			host = OpenStandard(2, 2);
			host.Run("click Canvas/LogoContainer/HelpBtn");
			shown = Host.Show();
			Assert.Contains("Canvas/HelpImage(Clone) [Image]", shown);
			Assert.DoesNotContain("HelpImage(Clone)/", shown);
		}

		[Fact]
		public void FileButtonShowsThePurchaseAlertWhenUnpaid()
		{
			var host = OpenStandard(1, 1);
			// Unpaid, FileBtn raises the alert and never opens the file container.
			host.Run("click Canvas/LogoContainer/FileBtn");
			Assert.Contains("Canvas/AlertWindow(Clone)/Label [Text] 打开收藏为高级功能", Host.Show());
			Assert.DoesNotContain("FileContainer", Host.Show());
		}

		[Fact]
		public void BookmarksAreSavedListedOpenedAndDeleted()
		{
			// A folder with more than two dots in its path, holding a file that is not a bookmark.
			string dir = Path.Combine(Path.GetTempPath(), "v1.0." + Guid.NewGuid().ToString("N"), "com.company.product", "files");
			// Adds a non-bookmark file and points the app's persistent data path at this folder.
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "player.log"), string.Empty);
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
			SettingParas.isSeniorAccount = true;
			try
			{
				var host = OpenStandard(2, 10, 1);
				// Saves twice, once under a typed name and once with empty input, which falls back
				// to the placeholder, the page title.
				foreach (string name in new[] { "剧场收藏", "" })
				{
					host.Run("click Canvas/LogoContainer/FileBtn");
					host.Run("click Canvas/FileContainer/Content/SaveBtn");
					Assert.Contains("AlertWindowInput(Clone)/Placeholder [Text] 剧场建筑设计规范", Host.Show());
					host.Run("type Canvas/AlertWindow(Clone)/AlertWindowInput(Clone) " + name);
					Assert.Contains("umeng: event SaveFile", host.Run("click Canvas/AlertWindow(Clone)/Btn1"));
					Assert.Contains("/Label [Text] 收藏成功", Host.Show());
				}
				// Only the two bookmarks are xml files; player.log is left out of the count.
				Assert.Equal(2, Directory.GetFiles(dir, "*.xml").Length);

				host.Run("click Canvas/LogoContainer/FileBtn");
				host.Run("click Canvas/FileContainer/Content/OpenBtn");
				string list = Host.Show();
				const string Rows = "Canvas/ProductsContainer/ScrollRect/Content/OpenFileItem(Clone)#";
				Assert.Contains(Rows + "1/TitleLb [Text] 剧场建筑设计规范", list);
				Assert.Contains(Rows + "2/TitleLb [Text] 剧场收藏", list);
				// The content line names the category and a save date that starts with the current
				// year.
				Assert.Contains(Rows + "2/ContentLb [Text] 类别：剧场建筑设计规范\\n收藏日期：" + DateTime.Now.Year + ".", list);

				// Opening a bookmark logs the page's script event and reports that the file
				// loaded.
				string output = host.Run("click " + Rows + "2");
				Assert.Contains("umeng: event 210\n", output);
				Assert.Contains("AlertContainer(Clone)/Label [Text] 文件已加载成功", Host.Show());

				// Goes back, reopens the list and deletes row 1 after confirming. One file
				// remains, and the redrawn list shows it as a single unnumbered row.
				host.Run("click Canvas/LogoContainer/ReturnBtn");
				host.Run("click Canvas/LogoContainer/OpenBtn");
				host.Run("click " + Rows + "1/DeleteBtn");
				Assert.Contains("Canvas/AlertWindow(Clone)/Label [Text] 确定删除该文件吗？", Host.Show());
				host.Run("click Canvas/AlertWindow(Clone)/Btn1");
				Assert.Single(Directory.GetFiles(dir, "*.xml"));
				Assert.Contains("OpenFileItem(Clone)/TitleLb [Text] 剧场收藏", Host.Show());
			}
			finally
			{
				SettingParas.isSeniorAccount = false;
				Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
			}
		}
	}
}
