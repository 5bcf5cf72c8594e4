/*
 * Stand-in for Unity's UI package (UnityEngine.UI): the controls keep their state and fire their
 * events as Unity's do. Nothing is drawn and nothing is laid out.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
		public int fontSize = 14;
		public int resizeTextMaxSize = 40;
		public bool resizeTextForBestFit;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : MonoBehaviour { }

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged { get; } = new ToggleEvent();
		bool m_IsOn;

		public bool isOn
		{
			get => m_IsOn;
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class InputField : Selectable, IPointerDownHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, ISelectHandler
	{
		public enum ContentType { Standard, IntegerNumber, DecimalNumber }
		public class OnChangeEvent : UnityEvent<string> { }
		public class SubmitEvent : UnityEvent<string> { }

		public OnChangeEvent onValueChanged { get; } = new OnChangeEvent();
		public SubmitEvent onEndEdit { get; } = new SubmitEvent();
		public ContentType contentType;
		public TouchScreenKeyboardType keyboardType;
		public bool shouldHideMobileInput;
		protected TouchScreenKeyboard m_Keyboard;
		string m_Text = string.Empty;

		public string text
		{
			get => m_Text;
			set
			{
				if (m_Text == value) return;
				m_Text = value ?? string.Empty;
				onValueChanged.Invoke(m_Text);
			}
		}

		public bool isFocused => EventSystem.current.currentSelectedGameObject == gameObject;
		/// <summary>The phone keyboard that the field opened when it was selected.</summary>
		public TouchScreenKeyboard touchScreenKeyboard => m_Keyboard;

		// Once the keyboard is done, the field lets go of the focus after the frame's updates.
		void LateUpdate()
		{
			if (!isFocused || m_Keyboard == null || !m_Keyboard.done) return;
			m_Keyboard = null;
			EventSystem.current.SetSelectedGameObject(null);
		}

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			EventSystem.current.SetSelectedGameObject(gameObject);
			OnSelect(eventData);
		}

		public virtual void OnSelect(BaseEventData eventData)
		{
			m_Keyboard = new TouchScreenKeyboard();
		}

		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnEndDrag(PointerEventData eventData) { }
	}

	public class Dropdown : Selectable, IPointerClickHandler
	{
		public class OptionData
		{
			public string text;
			public OptionData(string text) { this.text = text; }
		}

		public class DropdownEvent : UnityEvent<int> { }
		public List<OptionData> options { get; } = new List<OptionData>();
		public DropdownEvent onValueChanged { get; } = new DropdownEvent();
		public Text captionText => transform.Find("Label").GetComponent<Text>();
		int m_Value;

		public int value
		{
			get => m_Value;
			set
			{
				// An index outside the options is stored and raised here as given, and setting the
				// current index again still rewrites the caption; Unity's dropdown clamps the
				// index to the options and does nothing when the index is unchanged.
				if (value >= 0 && value < options.Count) captionText.text = options[value].text;
				if (m_Value == value) return;
				m_Value = value;
				onValueChanged.Invoke(value);
			}
		}

		// Opening builds the list under the dropdown: the template first, then one item per option.
		public void OnPointerClick(PointerEventData eventData)
		{
			Transform content = transform.Find("Dropdown List/Viewport/Content");
			for (int i = 0; i < content.childCount; i++) Destroy(content.GetChild(i).gameObject);
			Transform template = new GameObject("Item").transform;
			template.SetParent(content, false);
			template.gameObject.SetActive(false);
			foreach (OptionData option in options)
			{
				Transform item = new GameObject("Item: " + option.text).transform;
				item.SetParent(content, false);
				item.Find("Item Label").GetComponent<Text>().text = option.text;
			}
		}
	}

	public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public RectTransform content => (RectTransform)transform.Find("Content");
		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData) => content.localPosition += (Vector3)eventData.delta;
		public virtual void OnEndDrag(PointerEventData eventData) { }
	}

	public class VerticalLayoutGroup : MonoBehaviour
	{
		public float spacing;
	}

	public class GraphicRaycaster : MonoBehaviour
	{
		// A screen-space overlay canvas has no camera.
		public Camera eventCamera => null;
	}
}
