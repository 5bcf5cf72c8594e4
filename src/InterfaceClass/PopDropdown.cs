/*
 * Binds a labeled Dropdown to an XML node. setElements fills in the label, options, per-option
 * help strings and initial selection. It must run before the other members, because it is what
 * assigns the dropdown field.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using UnityEngine.Events;

namespace InterfaceClass {
	public class PopDropdown : PopContainerItem {

		public Dropdown dropdown;
		public PopDropdown(GameObject obj) : base(obj) { 

		}

		public Text label {
			get {
				return gameObject.transform.Find("Label").GetComponent<Text>();	
			}
		}

		/// <summary>
		/// The help strings are stored on a DropdownCtrl, which is found among the children on
		/// every access.
		/// </summary>
		private string[] helpStrs{
			get{ return gameObject.transform.GetComponentInChildren<DropdownCtrl>().optionsHelpsStr;}
			set{gameObject.transform.GetComponentInChildren<DropdownCtrl>().optionsHelpsStr = value;}
		}

		public string value {
			get {
				return dropdown.captionText.text;
			}
			set {
				dropdown.captionText.text = value;
			}
		}

		public override int selectedIndex
		{
			get { return dropdown.value; }
			set { dropdown.value = value; }
		}

		public override void setElements(XmlNode node)
		{
			//获得下拉框名称
			label.text = node.Attributes["Label"].Value;
			dropdown = gameObject.transform.Find("Dropdown").GetComponent<Dropdown>();
			//添加下拉框选项
			string[] strs = node.Attributes["Options"].Value.Split('|');
			foreach (string str in strs) { 
				dropdown.options.Add(new Dropdown.OptionData(str));
			}
			//添加提示
			if (node.Attributes["OptionsHelps"] != null)
			{
				helpStrs = node.Attributes["OptionsHelps"].Value.Split('|');
			}
			else {
				// Without OptionsHelps, an array of nulls with one slot per option is stored.
				helpStrs = new string[strs.Length];
			}
			int currentIndex = 0;
			if (node.Attributes["SelectedIndex"] != null) {
				// A missing or unparsable SelectedIndex leaves 0. For example, Options="A|B|C"
				// with SelectedIndex="2" sets value 2 and caption C. The index must be below the
				// option count, because strs is indexed directly.
				int.TryParse(node.Attributes["SelectedIndex"].Value, out currentIndex);
			}
			this.selectedIndex = currentIndex;
			this.value = strs[currentIndex];
		}

		public override void addListiner(UnityAction<int> unityAction){
			dropdown.onValueChanged.AddListener(unityAction);
		}

		public override void setElement(int value) {
			dropdown.value = value;
			dropdown.captionText.text = dropdown.options[value].text;
		}

	}
}
