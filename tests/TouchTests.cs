/*
 * Exercises touch and input handling: pinch zoom of images, drags passed from items to the page's
 * scroll view, closing the settings menu by tapping outside, dropdown option help, and an input
 * item's focus, tab and fade behaviour. Most tests open the first item of the first category
 * through OpenAllItemsPage and drive it with Host commands. The input test also calls component
 * methods directly.
 */
using AppHost;
using InterfaceClass;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class TouchTests
	{
		const string Content = "Canvas/MainContainer/ScrollRect/Content/";

		static Host OpenAllItemsPage()
		{
			var host = new Host();
			host.Run("click Canvas/ItemParent/ScrollRect/Content/MainSceneItem(Clone)#1");
			host.Run("click Canvas/ItemParent/ScrollRect/Content/MainSceneSmallItem(Clone)#1");
			return host;
		}

		[Fact]
		public void PinchOutGrowsTheImageAndPinchInSnapsItBack()
		{
			var host = OpenAllItemsPage();
			host.Run("pinch " + Content + "Image1(Clone)/Image out");
			var rect = (UnityEngine.RectTransform)Host.Find(Content + "Image1(Clone)/Image").transform;
			// Pinch out widens the 1060 px image to 1120 and keeps its aspect, so the height is
			// 869 / 1060 * 1120 ≈ 918.19.
			Assert.Equal(1120, rect.sizeDelta.x);
			Assert.Equal(869f / 1060 * 1120, rect.sizeDelta.y, 2);
			// The point between the fingers, x = 540, stays over the same point of the image.
			Assert.Equal(540f / 1060, (540 - rect.inset.x) / rect.sizeDelta.x, 4);
			host.Run("pinch " + Content + "Image1(Clone)/Image in");
			// Pinch in snaps the image back to its original size.
			Assert.Contains(Content + "Image1(Clone)/Image [Image] 1060x869, 1060x869\n", Host.Show());
		}

		[Fact]
		public void DragOnItemsAndInputsMovesThePage()
		{
			var host = OpenAllItemsPage();
			// The page's scroll view is the one held in the static ScrollRectManager. Drags on
			// child items move its content and add up: -150 then -50 gives -200.
			Assert.Same(ScrollRectManager.scrollRect, Host.Find("Canvas/MainContainer/ScrollRect").GetComponent<ScrollRect>());
			host.Run("drag " + Content + "Label1(Clone) 0 -150");
			Assert.Contains("Canvas/MainContainer/ScrollRect [ScrollRect] content at (0, -150, 0)", Host.Show());
			host.Run("drag " + Content + "Input1(Clone)/Input 0 -50");
			Assert.Contains("Canvas/MainContainer/ScrollRect [ScrollRect] content at (0, -200, 0)", Host.Show());
		}

		[Fact]
		public void TapOutsideClosesTheSettingsMenu()
		{
			var host = new Host();
			host.Run("click Canvas/LogoContainer/MoreBtn");
			// A touch inside the menu keeps it open, while a touch on the item list outside it
			// closes it.
			host.Run("touch Canvas/SettingsContainer/Content/Btn(Clone)#2/Label");
			Assert.Contains("Canvas/SettingsContainer/Content/Toggle(Clone) [Toggle] off", Host.Show());
			host.Run("touch Canvas/ItemParent/ScrollRect/Content/MainSceneItem(Clone)#1");
			Assert.DoesNotContain("SettingsContainer", Host.Show());
		}

		[Fact]
		public void PressingADropdownWritesEachOptionsHelp()
		{
			var host = OpenAllItemsPage();
			// Pressing a dropdown opens its list, and each option row shows its help label.
			host.Run("press " + Content + "Dropdown1(Clone)/Dropdown");
			Assert.Contains("Dropdown/Dropdown List/Viewport/Content/Item: 剪力墙/Label1 [Text] 墙体承重", Host.Show());
			host.Run("press " + Content + "Dropdown2(Clone)/Dropdown");
			Assert.Contains("Dropdown/Dropdown List/Viewport/Content/Item: 370/Label1 [Text] 三mm", Host.Show());
			// select takes an option index; the dump then shows index 2 with its text.
			host.Run("select " + Content + "Dropdown2(Clone)/Dropdown 2");
			Assert.Contains(Content + "Dropdown2(Clone)/Dropdown [Dropdown] 2 370", Host.Show());
		}

		[Fact]
		public void InputFieldEventsAndFadingText()
		{
			var host = OpenAllItemsPage();
			// Wraps the existing Input1 object and counts focus and tab events through its
			// listeners.
			var item = new GameInput1(Host.Find(Content + "Input1(Clone)"));
			int focused = 0, tabbed = 0;
			item.input.onFocusDone.AddListener(() => focused++);
			item.onTabDone.AddListener(() => tabbed++);

			// A drag that begins within 0.1 s of the press keeps the field unfocused.
			var pointer = new PointerEventData(EventSystem.current);
			item.input.OnPointerDown(pointer);
			item.input.OnBeginDrag(pointer);
			// The wait passes the 0.1 s window before the focus count is checked.
			host.Run("wait 0.2");
			Assert.Equal(0, focused);
			// A later drag leaves the next tap to focus the field.
			host.Run("drag " + Content + "Input1(Clone)/Input 0 -10");
			host.Run("press " + Content + "Input1(Clone)/Input");
			Assert.Equal(1, focused);
			host.Run("type " + Content + "Input1(Clone)/Input 新项目");
			// Typing into the field raises the item's tab event once.
			Assert.Equal(1, tabbed);

			// After a one-second wait the fade has cleared the item's value.
			item.playFadeAnimation();
			host.Run("wait 1");
			Assert.Equal(string.Empty, item.value);
		}
	}
}
