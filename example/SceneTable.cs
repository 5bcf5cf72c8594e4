/*
 * What the app's scenes and prefabs hold and the scripts never set up themselves: each scene's root
 * objects with the project behaviours on them, the objects kept hidden at first, and the project
 * behaviours that prefabs carry.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace AppHost
{
	public static class SceneTable
	{
		/// <summary>
		/// Called from the sceneLoaded handler that Host adds, after the old roots are gone; scene
		/// names not listed build nothing, and GameScene and GameScene3 share one layout.
		/// </summary>
		public static void BuildScene(string sceneName)
		{
			switch (sceneName)
			{
				case "MainScene":
					// The first argument is the path that gets the ScrollRect; the rest are
					// objects hidden when the scene opens.
					Canvas("ItemParent/ScrollRect", "Cover", "LogoContainer/ReturnBtn", "ItemParent/ScrollRect/ResultItemsTitle",
						"SettingsContainer", "HelpInstructionsContainer", "ProductsContainer", "MoreAppsContainer");
					Root("GameManager", typeof(MainManager), typeof(PurchaseManager));
					Root("TrPayAgencyGo", typeof(TrPayAgency));
					Root("UmengManager", typeof(UmengManager));
					break;
				case "GameScene":
				case "GameScene3":
					Transform canvas = Canvas("MainContainer/ScrollRect", "Cover", "FileContainer", "ProductsContainer", "SettingsContainer", "LogoContainer/HelpBtn");
					canvas.Find("MainContainer/ScrollRect/Content/Label").GetComponent<Text>();
					canvas.Find("MainContainer/ScrollRect/Content").GetComponent<VerticalLayoutGroup>();
					Root("GameManager", typeof(GameManagerHelper), typeof(PurchaseManager), typeof(ScrollRectManager));
					Root("TrPayAgencyGo", typeof(TrPayAgency));
					break;
				case "Example":
					Root("Example", typeof(Example));
					break;
			}
		}

		/// <summary>
		/// Called through PlayerLoop.PrefabLoaded with the asset path and the empty prefab object.
		/// The switch matches on the file name alone; prefabs under Prefabs/GameItems/ then also
		/// get the shared game-item setup, even if they matched a case.
		/// </summary>
		public static void FillPrefab(string path, GameObject prefab)
		{
			Transform t = prefab.transform;
			string name = Path.GetFileName(path);
			switch (name)
			{
				case "MainSceneItem":
				case "MainSceneSmallItem":
					// The VIP label gets its text but starts hidden.
					t.Find("VIPLb").GetComponent<Text>().text = "VIP";
					Hide(t, "VIPLb");
					break;
				case "AlertWindowInput":
					prefab.AddComponent<InputField>();
					Hide(t, "Label");
					break;
				case "AlertWindowToggles":
					string[] payWays = { "Google Play", "支付宝", "微信" };
					for (int i = 0; i < payWays.Length; i++)
						t.Find("Toggle" + (i + 1)).GetComponent<Toggle>().transform.Find("Label").GetComponent<Text>().text = payWays[i];
					break;
				case "SearchInput":
					t.Find("InputField").gameObject.AddComponent<InputField>();
					break;
				case "HelpImage":
					Hide(t, "Btn1", "Btn2", "Label", "UrlBtn");
					break;
			}
			if (!path.StartsWith("Prefabs/GameItems/")) return;
			prefab.AddComponent<DragInRectCtrl>();
			Hide(t, "TitleLb");
			// Names starting with Inputs have three fields, Input1 to Input3; prefabs named Input1
			// or Input2 have one field called Input; other items have none.
			string[] inputs = name.StartsWith("Inputs") ? new[] { "Input1", "Input2", "Input3" } : name == "Input1" || name == "Input2" ? new[] { "Input" } : new string[0];
			foreach (string input in inputs)
			{
				t.Find(input).gameObject.AddComponent<SuperInputField>();
				t.Find(input + "/Text").gameObject.AddComponent<LabelCtrl>();
			}
			if (name.StartsWith("Dropdown"))
			{
				t.Find("Dropdown").gameObject.AddComponent<Dropdown>();
				t.Find("Dropdown").gameObject.AddComponent<DropdownCtrl>();
			}
			if (name.StartsWith("Image"))
			{
				// Width is always 1060; height is 869 for Image1, 1304 for Image2 and 1736 for any
				// other Image name.
				t.Find("Image").gameObject.AddComponent<GameImageCtrl>();
				((RectTransform)t.Find("Image")).sizeDelta = new Vector2(1060, name == "Image1" ? 869 : name == "Image2" ? 1304 : 1736);
			}
		}

		static Transform Canvas(string scrollView, params string[] hidden)
		{
			var canvas = new GameObject("Canvas");
			((RectTransform)canvas.transform).sizeDelta = new Vector2(1080, 1920);
			canvas.AddComponent<GraphicRaycaster>();
			canvas.transform.Find(scrollView).gameObject.AddComponent<ScrollRect>();
			GameObject settings = canvas.transform.Find("SettingsContainer").gameObject;
			settings.tag = "PopContainer";
			settings.AddComponent<PopContainerCtrl>();
			Hide(canvas.transform, hidden);
			return canvas.transform;
		}

		static void Root(string name, params Type[] behaviours)
		{
			var root = new GameObject(name);
			foreach (Type behaviour in behaviours) root.AddComponent(behaviour);
		}

		/// <summary>
		/// Paths are relative to parent; a deactivated object drops out of Host.Show and Visible
		/// together with its subtree.
		/// </summary>
		static void Hide(Transform parent, params string[] paths)
		{
			foreach (string path in paths) parent.Find(path).gameObject.SetActive(false);
		}
	}
}
