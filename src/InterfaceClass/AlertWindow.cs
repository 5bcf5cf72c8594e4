/*
 * Builds a modal two-button dialog from a prefab under the object named Canvas and shows the
 * sibling object Cover behind it. Both constructors wire each button to destroy before any caller
 * listeners, so a click closes the dialog and hides Cover before the callbacks from addListener1
 * or addListener2 run. Callers fill the message and button texts with a setElement variant, and
 * can add an input, two inputs or toggles prefab inside the window. isMultiPlatform swaps which
 * physical button gets the first and the second text and listener.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace InterfaceClass {
	public class AlertWindow {

		public GameObject gameObject;
		public GameObject cover;
		public Text label;
		public Button btn1;
		public Button btn2;
		/// <summary>
		/// When true, the first text and listener (str1, addListener1) go to Btn2 and the second go
		/// to Btn1. When false they stay on Btn1 and Btn2.
		/// </summary>
		public bool isMultiPlatform;

		public AlertWindow(bool isMultiPlatform = true) {
			Transform parent = GameObject.Find("Canvas").transform;
			gameObject = addNewWindow(parent);

			Transform tr = gameObject.transform;
			label = tr.Find("Label").GetComponent<Text>();
			btn1 = tr.Find("Btn1").GetComponent<Button>();
			btn2 = tr.Find("Btn2").GetComponent<Button>();
			cover = parent.Find("Cover").gameObject;
			cover.SetActive(true);

			btn1.onClick.AddListener(destroy);
			btn2.onClick.AddListener(destroy);

			this.isMultiPlatform = isMultiPlatform;
		}

		/// <summary>
		/// Unlike the bool constructor, this one leaves isMultiPlatform at false. It fills in the
		/// message with the default confirm and cancel texts and turns on best-fit sizing.
		/// </summary>
		public AlertWindow(string str) {
			
			Transform parent = GameObject.Find("Canvas").transform;
			gameObject = addNewWindow(parent);

			Transform tr = gameObject.transform;
			label = tr.Find("Label").GetComponent<Text>();
			btn1 = tr.Find("Btn1").GetComponent<Button>();
			btn2 = tr.Find("Btn2").GetComponent<Button>();
			cover = parent.Find("Cover").gameObject;
			cover.SetActive(true);

			btn1.onClick.AddListener(destroy);
			btn2.onClick.AddListener(destroy);

			setElement(str);
			setLabelBigSize();
		}

		/// <summary>
		/// Reads the Text component on the button's own object and looks it up again on every
		/// access.
		/// </summary>
		public Text label1 {
			get {
				return this.btn1.transform.GetComponent<Text>();
			}
		}

		public Text label2 {
			get {
				return this.btn2.transform.GetComponent<Text>();
			}
		}

		public void setElement(string str) {
			label.text = str;
			this.label1.text = "确定";
			this.label2.text = "取消";
		}

		public void setElement(string str,string str1) {
			label.text = str;
			this.label2.text = str1;
			this.label1.text = "确定";
		}

		/// <summary>
		/// For example, with isMultiPlatform true, setElement(q, "A", "B") shows B on Btn1 and A on
		/// Btn2, which matches addListener1 going to Btn2.
		/// </summary>
		public void setElement(string str, string str1, string str2) {
			label.text = str;
			if (isMultiPlatform)
			{
				this.label1.text = str2;
				this.label2.text = str1;
			}
			else {
				this.label1.text = str1;
				this.label2.text = str2;
			}
		}

		/// <summary>
		/// 显示提问窗口并添加一个文本框的窗口
		/// </summary>
		/// <param name="str">问题内容</param>
		/// <param name="inputTypeStr">文本输入框类型</param>
		/// <param name="typeStr">文本输入框名称</param>
		/// <param name="unitLbStr">文本输入框后跟随的标签内容</param>
		public void setElementAndAddInput(string str,string inputTypeStr,string typeStr,string unitLbStr = null) {
			// The input prefab becomes a child of the window, so it is destroyed along with the
			// window.
			GameObject inputField = addNewInputForWindow(this.gameObject.transform);
			InputField field = inputField.GetComponent<InputField>();
			StaticFunctions.setInputType(field,inputTypeStr);
			// A null or empty typeStr keeps the prefab's own placeholder. The unit Label child is
			// shown only when unitLbStr is non-null, even if it is empty.
			if (typeStr != null && typeStr != string.Empty)
			{
				Text typeText = inputField.transform.Find("Placeholder").GetComponent<Text>();
				typeText.text = typeStr;
			}
			if (unitLbStr != null) {
				Text unitLb = inputField.transform.Find("Label").GetComponent<Text>();
				unitLb.gameObject.SetActive(true);
				unitLb.text = unitLbStr;
			}
			label.text = str;
			this.label1.text = "确定";
			this.label2.text = "取消";
		}

		/// <summary>
		/// 显示提问窗口并添加两个文本框的窗口
		/// </summary>
		/// <param name="str">问题内容</param>
		public void setElementAndAddInputs(string str)
		{
			addNewInputsForWindow(this.gameObject.transform);
			label.text = str;
			this.label1.text = "确定";
			this.label2.text = "取消";
		}

		/// <summary>
		/// 显示提问窗口并添加两个选择框的窗口
		/// </summary>
		/// <param name="str">问题内容</param>
		public void setElementAndAddToggles(string str)
		{
			addNewTogglesForWindow(this.gameObject.transform);
			label.text = str;
			this.label1.text = "确定";
			this.label2.text = "取消";
		}

		/// <summary>
		/// Enable best fit for the label text size
		/// </summary>
		public void setLabelBigSize() {
			label.resizeTextForBestFit = true;
		}

		/// <summary>
		/// 添加跟随窗口关闭的回调函数, 确定
		/// </summary>
		/// <param name="unityAction"></param>
		public void addListener1(UnityAction unityAction) {
			// Listeners added here run after destroy, which the constructor registered first.
			// GameObject.Destroy takes effect at the end of the frame, so the callback still runs
			// on that click.
			if (isMultiPlatform)
			{
				btn2.onClick.AddListener(unityAction);
			}
			else { 
				btn1.onClick.AddListener(unityAction);
			}
		}

		/// <summary>
		/// 添加跟随窗口关闭的回调函数, 取消
		/// </summary>
		/// <param name="unityAction"></param>
		public void addListener2(UnityAction unityAction) {
			if (isMultiPlatform)
			{
				btn1.onClick.AddListener(unityAction);
			}
			else
			{
				btn2.onClick.AddListener(unityAction);
			}
		}

		/// <summary>
		/// This also removes the destroy listeners added in the constructor. Afterwards the buttons
		/// no longer close the window or hide Cover unless listeners are added again.
		/// </summary>
		public void removeListeners() {
			btn1.onClick.RemoveAllListeners();
			btn2.onClick.RemoveAllListeners();
		}

		public void destroy() {
			cover.SetActive(false);
			GameObject.Destroy(gameObject);
		}

		/// <summary>
		/// Unlike destroy, this leaves Cover active.
		/// </summary>
		public void destroy2() {
			GameObject.Destroy(gameObject);
		}

		public static GameObject addNewWindow(Transform parent) {
			GameObject prefab = GameObject.Instantiate((GameObject)Resources.Load("Prefabs/AlertWindow/AlertWindow"));
			prefab.transform.SetParent(parent,false);
			return prefab;
		}

		public static GameObject addNewInputForWindow(Transform parent) {
			GameObject prefab = GameObject.Instantiate((GameObject)Resources.Load("Prefabs/AlertWindow/AlertWindowInput"));
			prefab.transform.SetParent(parent, false);
			return prefab;
		}
		public static GameObject addNewInputsForWindow(Transform parent)
		{
			GameObject prefab = GameObject.Instantiate((GameObject)Resources.Load("Prefabs/AlertWindow/AlertWindowInputs"));
			prefab.transform.SetParent(parent, false);
			return prefab;
		}
		public static GameObject addNewTogglesForWindow(Transform parent)
		{
			GameObject prefab = GameObject.Instantiate((GameObject)Resources.Load("Prefabs/AlertWindow/AlertWindowToggles"));
			prefab.transform.SetParent(parent, false);
			return prefab;
		}
	}
}
