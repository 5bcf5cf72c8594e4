/*
 * Stand-in for Unity's event system (UnityEngine.EventSystems): pointer data, the handler interfaces,
 * the selected object, and a raycast that answers with what the host's gesture touched.
 */
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 position;
		public Vector2 delta;
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
	}

	public class EventSystem : MonoBehaviour
	{
		static EventSystem s_Current;
		/// <summary>
		/// Creates an EventSystem object on first use; in Unity, current stays null until an
		/// EventSystem component is enabled.
		/// </summary>
		public static EventSystem current => s_Current != null ? s_Current : s_Current = new GameObject("EventSystem").AddComponent<EventSystem>();
		public GameObject currentSelectedGameObject { get; private set; }

		public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;

		/// <summary>
		/// Ignores eventData's position and returns the host's hits; Unity asks each raycaster in
		/// the scene.
		/// </summary>
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			foreach (GameObject hit in PlayerLoop.RaycastHits)
				if (hit != null && hit.activeInHierarchy) raycastResults.Add(new RaycastResult { gameObject = hit });
		}
	}
}
