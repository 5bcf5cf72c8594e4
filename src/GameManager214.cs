/*
 * Sets up one standard's content scene and answers its return, save and load actions, all keyed on
 * the node name copied from GameManagerHelper in Start. Start reports analytics event "214",
 * checks the pending file name, builds the scene, then sets the content label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using InterfaceClass;
using System.Xml;
using Analytics = Umeng.Analytics;
public class GameManager214 : MonoBehaviour, IReturnCtrl, ISaveCtrl,IHelpCtrl {
		private PopContainerItem[] popItems;
		private Text codeLb;
		private string currentName;

		public string typeStr{
			get{ return m_typeStr;}
			set{m_typeStr = value;}

		}
		public string spriteStr{
			get{ return m_spriteStr;}
			set{m_spriteStr = value;}

		}
		private string m_typeStr;
		private string m_spriteStr;

		void Start() {
			currentName = GameManagerHelper.CurrentName;
				Analytics.Event("214");
				loadFile (SettingParas.fileName);	
				GameSceneFactory.createGameScene ("Xmls/" + currentName);
			codeLb = GameObject.Find ("Canvas/MainContainer/ScrollRect/Content/Label").GetComponent<Text>();
			if (SettingParas.isShowPageNumber) {
				codeLb.text = "《城市居住区规划设计规范 GB50180-93》（2016年版）";
				// A non-empty codePage such as "7" inserts " P7" between the title and the closing
				// colon.
				if (GameManagerHelper.codePage != string.Empty) {
					codeLb.text = codeLb.text + " P" + GameManagerHelper.codePage;
				}
				codeLb.text = codeLb.text+"：";
			}
		}

		public void returnBtnClicked() {
			// Set before LoadScene so the value is in place when the main scene starts.
			MainManager.nodeID = currentName;
				SceneManager.LoadScene ("MainScene");
		}

		public void saveFile(string fileName) {	
				XmlDocument doc = new XmlDocument ();
				string date = DateTime.Now.ToFileTime().ToString ();

				string path = Application.persistentDataPath + "//"+ currentName +"."+date + ".xml";
				XmlElement root = doc.CreateElement ("SaveFile");
				// A caller-supplied name wins; an empty one uses the typeStr value instead.
				if (fileName != string.Empty) {
						root.SetAttribute ("FileName", fileName);
				} else {
						root.SetAttribute ("FileName", m_typeStr);

				}
				root.SetAttribute ("Type", currentName);
				root.SetAttribute ("TypeStr", "城市居住区规划设计规范");
			root.SetAttribute ("SpriteStr", m_spriteStr);
				root.SetAttribute ("Date", date);
				root.SetAttribute ("Scene","GameScene3");
				root.SetAttribute ("CurrentName",currentName);
				doc.AppendChild (root);
				// Each call writes a new file, since the tick count in the path changes between
				// saves.
				doc.Save (path);
			    new AlertContainer ("收藏成功\n可在收藏栏中快速进入",false);		
		}

		public	void loadFile(string fileName) {
				if(fileName==string.Empty){
						return;
						}
				new AlertContainer ("文件已加载成功",false);
		}
}
