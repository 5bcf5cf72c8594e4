/*
 * Passes the begin, move and end of a drag on this object straight to the shared scroll view, so a
 * drag that starts on a child element still scrolls the whole page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragInRectCtrl : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// This is read on every event rather than cached, so it always uses whatever scroll view
    /// GameSceneFactory holds at that moment.
    /// </summary>
    private ScrollRect scrollRect
    {
        get
        {
            return InterfaceClass.GameSceneFactory.scrollRect;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        scrollRect.OnBeginDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        scrollRect.OnDrag(eventData);
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        scrollRect.OnEndDrag(eventData);
    }
}
