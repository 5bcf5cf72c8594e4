/*
 * Drives the app through a Host that takes text commands such as click, type, key, pause, resume,
 * quit and gui. Each test checks the text dump from the static Host.Show and the output that each
 * Run returns. UI objects are named by their hierarchy path, and a trailing "#n" tells same-named
 * clones apart. Paid-only behaviour is reached by setting the static SettingParas.isSeniorAccount
 * through Paid. Because that flag and Host.Show are shared statics, the assembly attribute in
 * MainSceneTests turns off parallel test runs.
 */
using System.Linq;
using AppHost;
using InterfaceClass;
using Xunit;

namespace Tests
{
	public class MainMenuTests
	{
		/// <summary>
		/// Path prefixes for the scrolling item list, the cloned alert window and the settings
		/// menu; tests append an object name and an optional #n.
		/// </summary>
		const string Items = "Canvas/ItemParent/ScrollRect/Content/";
		const string Alert = "Canvas/AlertWindow(Clone)/";
		const string Menu = "Canvas/SettingsContainer/Content/";

		/// <summary>
		/// Sets the static paid flag around a test body. The finally block clears it and also the
		/// page-number setting, which the toggle test turns on inside this wrapper, so a failing
		/// assertion still leaves later tests with unpaid defaults.
		/// </summary>
		static void Paid(System.Action test)
		{
			SettingParas.isSeniorAccount = true;
			try { test(); }
			finally { SettingParas.isSeniorAccount = false; SettingParas.isShowPageNumber = false; }
		}

		[Fact]
		public void TablesOpenInListModeAndReturn()
		{
			var host = new Host();
			// Opens a category and then a table inside it; a table shows a header row and result
			// rows, and it hides the search button.
			host.Run("click " + Items + "MainSceneItem(Clone)#5");
			host.Run("click " + Items + "MainSceneItem(Clone)");
			string table = Host.Show();
			Assert.Contains("Canvas/LogoContainer/Label [Text] 常用建筑材料容重", table);
			Assert.Contains("ResultItemsTitle/Label2 [Text] 重度\\nkN/m³", table);
			Assert.Contains(Items + "ResultItem(Clone)#4/Label1 [Text] 水泥砂浆", table);
			Assert.DoesNotContain("SearchBtn", table);
			// A result row with no follow-up page only raises a transient alert and stays on the
			// table.
			host.Run("click " + Items + "ResultItem(Clone)#1");
			Assert.Contains("AlertContainer(Clone)/Label [Text] 无多余数据加载子程序", Host.Show());

			// ReturnBtn goes back to the list: its title and search button come back and the table
			// header goes away.
			host.Run("click Canvas/LogoContainer/ReturnBtn");
			string list = Host.Show();
			Assert.Contains("Canvas/LogoContainer/Label [Text] 设计数据表", list);
			Assert.DoesNotContain("ResultItemsTitle", list);
			Assert.Contains("SearchBtn", list);

			// A second route through small items reaches a table, identified by a numeric cell in
			// row #4.
			host.Run("click " + Items + "MainSceneSmallItem(Clone)");
			host.Run("click " + Items + "MainSceneSmallItem(Clone)#1");
			host.Run("click " + Items + "MainSceneSmallItem(Clone)");
			Assert.Contains(Items + "ResultItem(Clone)#4/Label6 [Text] 1.58", Host.Show());
		}

		[Fact]
		public void SearchIsPaidAndRanksMatchesUpToTen()
		{
			var host = new Host();
			// Unpaid, the search button only raises the purchase alert.
			host.Run("click Canvas/LogoContainer/SearchBtn");
			Assert.Contains(Alert + "Label [Text] 快速搜索为高级功能", Host.Show());

			Paid(() =>
			{
				host = new Host();
				// Searches from inside a category; each typed query replaces the previous one and
				// re-ranks the rows.
				host.Run("click " + Items + "MainSceneItem(Clone)#2");
				host.Run("click Canvas/LogoContainer/SearchBtn");
				const string Input = Items + "SearchInput(Clone)/InputField";
				host.Run("type " + Input + " 住宅");
				// Labels keep their rich-text size tags, so expected titles must include them.
				Assert.Equal(new[] { "住宅设计规范", "住宅建筑规范", "民用建筑设计<size=40>通则</size>" }, Labels().Take(3));
				host.Run("type " + Input + " 钢筋");
				Assert.Equal("钢筋截面面积", Labels()[0]);
				host.Run("type " + Input + " 规范");
				// A broad query shows exactly ten rows, the cap named in the test.
				Assert.Equal(10, Labels().Length);
				host.Run("click " + Items + "SearchInput(Clone)/ClearBtn");
				// Clearing the box brings back the category's own rows in their normal order.
				Assert.Equal(new[] { "民用建筑设计<size=40>通则</size>", "住宅设计规范" }, Labels().Take(2));
				// Cancel removes the search box and leaves the category list under its own title.
				host.Run("click " + Items + "SearchInput(Clone)/CancelBtn");
				Assert.DoesNotContain("SearchInput", Host.Show());
				Assert.Equal(10, Labels().Length);
				Assert.Contains("Canvas/LogoContainer/Label [Text] 民用建筑", Host.Show());
			});
		}

		/// <summary>
		/// Collects the Label1 text of each item-list row in the order Show prints them. It cuts
		/// each matching line after the first "] " marker, and other fields of a row are ignored.
		/// </summary>
		static string[] Labels() => Host.Show().Split('\n')
			.Where(l => l.StartsWith(Items) && l.Contains("/Label1 [Text] "))
			.Select(l => l.Substring(l.IndexOf("] ") + 2)).ToArray();

		[Fact]
		public void SettingsMenuOpensAboutMoreAppsAndHelp()
		{
			var host = new Host();
			host.Run("click Canvas/LogoContainer/MoreBtn");
			// Btn(Clone)#1 opens the about alert; its Btn2 reports an open-url action in the Run
			// output, not in Show.
			host.Run("click " + Menu + "Btn(Clone)#1");
			Assert.Contains(Alert + "Label [Text] <size=56>建筑设计大师 v1.1.0</size>", Host.Show());
			Assert.Contains("open url: http://www.official-page.example/home", host.Run("click " + Alert + "Btn2"));

			host.Run("click Canvas/LogoContainer/MoreBtn");
			// The second menu button lists other apps; clicking an app row opens its link, and Btn
			// closes the container.
			host.Run("click " + Menu + "Btn(Clone)#2");
			const string Apps = "Canvas/MoreAppsContainer/ScrollRect/Content/AppItem(Clone)#";
			Assert.Contains(Apps + "1/ContentLb [Text] 结构计算工具\\n钢筋锚固、截面性能、重量", Host.Show());
			Assert.Contains("open url: https://apps.example/surveying", host.Run("click " + Apps + "2"));
			host.Run("click Canvas/MoreAppsContainer/Btn");

			host.Run("click Canvas/LogoContainer/MoreBtn");
			// The fourth menu button opens help topics, each row opening its own page.
			host.Run("click " + Menu + "Btn(Clone)#4");
			const string Help = "Canvas/HelpInstructionsContainer/ScrollRect/Content/HelpInstructionItem(Clone)#";
			Assert.Contains(Help + "2/TitleLb [Text] 收藏与搜索", Host.Show());
			Assert.Contains("open url: https://help.example/browse", host.Run("click " + Help + "1"));
		}

		[Fact]
		public void PageNumberToggleIsPaidAndHeadsStandardsPages()
		{
			var host = new Host();
			host.Run("click Canvas/LogoContainer/MoreBtn");
			// Unpaid, the page-number toggle raises the alert, and when the menu is reopened it
			// still reads off.
			host.Run("click " + Menu + "Toggle(Clone)");
			Assert.Contains(Alert + "Label [Text] 显示规范及页码为高级功能", Host.Show());
			host.Run("click Canvas/LogoContainer/MoreBtn");
			Assert.Contains(Menu + "Toggle(Clone) [Toggle] off", Host.Show());

			Paid(() =>
			{
				// Paid, the same toggle succeeds, and a standard page then starts with a label
				// naming the standard and the page.
				host.Run("click " + Menu + "Toggle(Clone)");
				Assert.Contains("[Text] 设置成功。\\n子程序将显示相关规范及页码。", Host.Show());
				host.Run("click " + Items + "MainSceneItem(Clone)#1");
				host.Run("click " + Items + "MainSceneSmallItem(Clone)#1");
				Assert.Contains("Canvas/MainContainer/ScrollRect/Content/Label [Text] 《建筑工程建筑面积计算规范 GB/T50353-2013》 P1：", Host.Show());
			});
		}

		[Fact]
		public void GooglePlayPurchaseAnswersUnpaidWithTheReasonAndRetries()
		{
			var host = new Host();
			host.Run("click Canvas/LogoContainer/MoreBtn");
			// The third menu button opens the purchase window with payment options; Toggle1
			// selects the store route.
			host.Run("click " + Menu + "Btn(Clone)#3");
			string window = Host.Show();
			Assert.Contains(Alert + "AlertWindowToggles(Clone)/Toggle3/Label [Text] 微信", window);
			host.Run("click " + Alert + "AlertWindowToggles(Clone)/Toggle1");
			// The store answers unavailable, the alert gives the reason, and its Btn2 logs a
			// purchase event and brings the option window back.
			Assert.Contains("store: purchase 高级功能购买 -> PurchasingUnavailable", host.Run("click " + Alert + "Btn1"));
			Assert.Contains(Alert + "Label [Text] 无法完成购买\\n请在设置中打开程序内购买", Host.Show());
			Assert.Contains("umeng: event purchase", host.Run("click " + Alert + "Btn2"));
			Assert.Contains("AlertWindowToggles(Clone)/Toggle1", Host.Show());
			// A failed purchase must leave the paid flag false.
			Assert.False(SettingParas.isSeniorAccount);
		}

		[Fact]
		public void PaymentSdkAnswersUnpaidAndRetries()
		{
			var host = new Host();
			host.Run("click Canvas/LogoContainer/MoreBtn");
			host.Run("click " + Menu + "Btn(Clone)#3");
			// The default option calls the payment SDK, and its failure is handled like the
			// store's.
			Assert.Contains("pay sdk: CallPay 高级功能购买", host.Run("click " + Alert + "Btn1"));
			Assert.Contains(Alert + "Label [Text] 无法完成购买", Host.Show());
			Assert.Contains("umeng: event purchase", host.Run("click " + Alert + "Btn2"));
			Assert.False(SettingParas.isSeniorAccount);

			Paid(() =>
			{
				host = new Host();
				host.Run("click Canvas/LogoContainer/MoreBtn");
				host.Run("click " + Menu + "Btn(Clone)#3");
				// When already paid, the same entry shows a thank-you alert; its Btn2 starts a
				// further tip, and Btn2 of the failure alert retries that same tip.
				Assert.Contains(Alert + "Label [Text] <size=56>谢谢您的支持</size>", Host.Show());
				Assert.Contains("pay sdk: CallPay 再次打赏", host.Run("click " + Alert + "Btn2"));
				Assert.Contains(Alert + "Label [Text] 无法完成购买", Host.Show());
				Assert.Contains("pay sdk: CallPay 再次打赏", host.Run("click " + Alert + "Btn2"));
			});
		}

		[Fact]
		public void AnalyticsFollowsPauseResumeQuitAndTheSdkDemo()
		{
			var host = new Host();
			// Each lifecycle command yields a matching analytics line.
			Assert.Contains("umeng: pause", host.Run("pause"));
			Assert.Contains("umeng: resume", host.Run("resume"));
			Assert.Contains("umeng: kill process", host.Run("quit"));

			// Host("Example") loads the SDK demo scene, whose start-up output is read with
			// TakeOutput; gui commands press its buttons to start and finish a level.
			host = new Host("Example");
			Assert.Contains("umeng: start app key App Store", host.TakeOutput());
			Assert.Contains("umeng: start level your level name", host.Run("gui StartLevel"));
			Assert.Contains("umeng: finish level your level name", host.Run("gui FinishLevel"));
		}
	}
}
