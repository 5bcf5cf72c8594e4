/*
 * Shows a short toast message on the UI. The constructor instantiates a prefab under the object
 * named Canvas, finds its Label, and runs either the white or the red variant. Both variants fade
 * the background image and the label out together, and the image tween's completion destroys the
 * whole object, so each instance is used once.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace InterfaceClass {
	public class AlertContainer
	{
		public GameObject gameObject;
		public DOTweenAnimation animation;
		public Text label;
		public AlertContainer(string contentStr,bool isAlert = false)
		{
			Transform parent = GameObject.Find("Canvas").transform;
			gameObject = addNewContainer(parent);

			Transform tr = gameObject.transform;
			label = tr.Find("Label").GetComponent<Text>();
			animation = tr.GetComponent<DOTweenAnimation>();

			if(isAlert)
				alertText(contentStr);
			else
				fadeText(contentStr);
		}

		public void fadeText(string text) {
			label.color = Color.white;
			gameObject.SetActive(true);
			label.text = text;
			//根据字符数设置显示时间
			float time = 0.8f;
			// Texts over 15 characters get 1.5 s instead of 0.8 s. For example, a 20-character
			// message stays fully visible for 1.5 s, then fades for 1.5 s, so it is gone after
			// about 3 s.
			if (text.Length > 15) {
				time = 1.5f;
			}
			// Only the image tween carries OnComplete. The label tween uses the same delay,
			// duration and ease, so both reach zero together.
			gameObject.GetComponent<Image>().DOFade(0, time).SetDelay(time).SetEase(Ease.InQuart).OnComplete(Destroy);
			label.DOFade(0, time).SetDelay(time).SetEase(Ease.InQuart);
		}

		private void onFinished()
		{
			gameObject.SetActive(false);
			gameObject.GetComponent<Image>().color = Color.white;
		}

		private void Destroy() {
			GameObject.Destroy(gameObject);
		}

		public void alertText(string text) {
			label.color = Color.red;
			gameObject.SetActive(true);
			label.text = text;
			//根据字符数设置显示时间
			float time = 0.8f;
			if (text.Length > 15)
			{
				time = 1.5f;
			}
			gameObject.GetComponent<Image>().DOFade(0, time).SetDelay(time).SetEase(Ease.InQuart).OnComplete(Destroy);
			label.DOFade(0, time).SetDelay(time).SetEase(Ease.InQuart);
		}

		private static GameObject addNewContainer(Transform parent) {
			GameObject prefab = GameObject.Instantiate((GameObject)Resources.Load("Prefabs/Others/AlertContainer"));
			prefab.transform.SetParent(parent, false);
			return prefab;
		}
	}
}
