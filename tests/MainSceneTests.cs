/*
 * Checks navigation of the category tree on the main scene: opening lists, going back up by return
 * button or escape, the VIP lock, and the quit prompt at the root. The assembly attribute below
 * turns off parallel runs for the whole test assembly. Tests share static state such as Host.Show
 * and the paid flag, so they must run one at a time.
 */
using AppHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class MainSceneTests
	{
		const string Items = "Canvas/ItemParent/ScrollRect/Content/";

		[Fact]
		public void BrowsingOpensCategoriesAndGoesBackUp()
		{
			var host = new Host();
			Assert.Contains("Canvas/LogoContainer/Label [Text] 建筑设计大师", Host.Show());
			Assert.DoesNotContain("ReturnBtn", Host.Show());

			host.Run("click " + Items + "MainSceneItem(Clone)#2");
			string civil = Host.Show();
			Assert.Contains("Canvas/LogoContainer/Label [Text] 民用建筑", civil);
			Assert.Contains("MainSceneSmallItem(Clone)#2/Label1 [Text] 住宅设计规范", civil);
			Assert.Contains("Canvas/LogoContainer/ReturnBtn [Button]", civil);

			// Escape goes up one level, the same as ReturnBtn; the root shows no return button.
			host.Run("click " + Items + "MainSceneSmallItem(Clone)#10");
			Assert.Contains("Canvas/LogoContainer/Label [Text] 更多公共建筑", Host.Show());
			host.Run("key escape");
			Assert.Contains("Canvas/LogoContainer/Label [Text] 民用建筑", Host.Show());
			host.Run("click Canvas/LogoContainer/ReturnBtn");
			Assert.Contains("Canvas/LogoContainer/Label [Text] 建筑设计大师", Host.Show());
			Assert.DoesNotContain("ReturnBtn", Host.Show());
		}

		[Fact]
		public void VipCategoryShowsThePurchaseAlertWhenUnpaid()
		{
			var host = new Host();
			host.Run("click " + Items + "MainSceneItem(Clone)#5");
			host.Run("click " + Items + "MainSceneSmallItem(Clone)");
			Assert.Contains(Items + "MainSceneSmallItem(Clone)#2/VIPLb [Text] VIP", Host.Show());
			// An unpaid click on a VIP row raises the alert, and the title stays on the parent
			// list, so no navigation took place.
			host.Run("click " + Items + "MainSceneSmallItem(Clone)#2");
			string shown = Host.Show();
			Assert.Contains("Canvas/AlertWindow(Clone)/Label [Text] 该模块为高级功能", shown);
			Assert.Contains("Canvas/LogoContainer/Label [Text] 钢筋与混凝土", shown);
		}

		[Fact]
		public void BackKeyAtTheRootAsksToQuitAndConfirmingQuits()
		{
			var host = new Host();
			// At the root, escape asks to quit instead of going up; confirming sets HasQuit and
			// logs the analytics shutdown.
			host.Run("key escape");
			Assert.Contains("Canvas/AlertWindow(Clone)/Label [Text] 确定退出本软件吗？", Host.Show());
			string output = host.Run("click Canvas/AlertWindow(Clone)/Btn1");
			Assert.True(host.HasQuit);
			Assert.Contains("umeng: kill process", output);
			Assert.Contains("quit", output);
		}
	}
}
