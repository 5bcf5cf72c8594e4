/*
 * Hides its own GameObject when a touch ends outside any UI object tagged PopContainer, so tapping
 * elsewhere dismisses the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class PopContainerCtrl : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Only the first touch is checked, and only on the frame it lifts, so the release position
        // decides.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            if (!isPointerOverShowContainer())
            {
                gameObject.SetActive(false);
            }
        }
    }

    private bool isPointerOverShowContainer()
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = Input.GetTouch(0).position;

        List<RaycastResult> list = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, list);

        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Every raycast hit is examined, not just the topmost, so any tagged object under
                // the finger keeps the popup open.
                if (list[i].gameObject.tag == "PopContainer")
                {
                    return true;
                }
            }
        }
        return false;
    }
}
