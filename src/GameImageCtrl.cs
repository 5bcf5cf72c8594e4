/*
 * Pinch-zooms a UI image around the midpoint of two fingers, but only while the topmost UI hit
 * under the first touch is this image. Each frame, Update turns a change in finger spacing into a
 * fixed width step. That step either grows the image about the focus by moving its left and top
 * insets, or snaps the image back to the size recorded in OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class GameImageCtrl : MonoBehaviour
{

    private RectTransform rectTransform;
    private Camera eventCamera;
    /// <summary>
    /// This is the ratio of new width to current width for one step. The inset update scales around
    /// the focus by this ratio.
    /// </summary>
    private float s;
    /// <summary>
    /// These are the left and top insets. They are kept between frames so that successive zooms
    /// around different focus points add up.
    /// </summary>
    private Vector2 edgePos;
    /// <summary>
    /// The canvas width minus 20. This is the smallest width the image can have; any zoom-out below
    /// it resets to this size.
    /// </summary>
    private float originWidth;
    private float originHeight;
    private Vector2 focus;
    /// <summary>
    /// This is the finger spacing when a finger touched down or last moved. Only its comparison
    /// with the current spacing is used.
    /// </summary>
    private float lastDist;

    private float width
    {
        get
        {
            return rectTransform.rect.width;
        }
    }

    private float height
    {
        get
        {
            return rectTransform.rect.height;
        }
    }

    private void OnEnable()
    {
        rectTransform = GetComponent<RectTransform>();
        eventCamera = GameObject.Find("Canvas").GetComponent<GraphicRaycaster>().eventCamera;
        originWidth = GameObject.Find("Canvas").GetComponent<RectTransform>().rect.width - 20;
        originHeight = height;
    }

    private void Update()
    {
        if (!isPointerOverImage())
        {
            return;
        }
        float dist = 0;
        if (Input.touchCount > 1)
        {
            Touch t1 = Input.GetTouch(0);
            Touch t2 = Input.GetTouch(1);
            focus = (t1.position + t2.position) / 2;
            if (t1.phase == TouchPhase.Began || t2.phase == TouchPhase.Began)
            {
                lastDist = Vector2.Distance(t1.position, t2.position);
            }
            else if (t1.phase == TouchPhase.Moved || t2.phase == TouchPhase.Moved)
            {
                //有两个触摸点，计算2点之间距离的变化
                float currentDist = Vector2.Distance(t1.position, t2.position);
                // Only the direction counts: fingers closing give -0.1 and any other move gives
                // +0.1, before the result is scaled by zoomSensitivity.
                if (currentDist < lastDist)
                {
                    dist = -0.1f;
                }
                else
                {
                    dist = 0.1f;
                }
                lastDist = currentDist;
            }
        }
        if (dist != 0)
        {
            float tempWidth = dist * InterfaceClass.SettingParas.zoomSensitivity;
            // For example, a width of 1000 and a tempWidth of 10 give s = 1.01.
            s = (tempWidth + width) / width;
            //缩小最大不超过原本值
            if ((tempWidth + width) / originWidth <= 1)
            {
                edgePos = Vector2.zero;
                rectTransform.SetInsetAndSizeFromParentEdge(
                    RectTransform.Edge.Left, edgePos.x, originWidth);
                rectTransform.SetInsetAndSizeFromParentEdge(
                    RectTransform.Edge.Top, -edgePos.y, originHeight);
            }
            else
            {
                Vector2 uguiPos;
                if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, focus, eventCamera, out uguiPos))
                {
                    // Keeps the focus point fixed on screen: uguiPos is the focus measured from the
                    // image's corner, and the inset moves by uguiPos times (1 - s). With s = 1.01
                    // and a focus 200 from the left edge, edgePos.x moves by -2.
                    edgePos.x = edgePos.x + uguiPos.x * (1 - s);
                    edgePos.y = edgePos.y + uguiPos.y * (1 - s);
                    rectTransform.SetInsetAndSizeFromParentEdge(
                        RectTransform.Edge.Left, edgePos.x,
                        width + tempWidth);
                    // Height grows by the same ratio, s, as the width.
                    rectTransform.SetInsetAndSizeFromParentEdge(
                        RectTransform.Edge.Top, -edgePos.y,
                        height * s);
                }
            }
        }
    }

    private bool isPointerOverImage()
    {
        if (Input.touchCount == 0)
        {
            return false;
        }
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = Input.GetTouch(0).position;
        List<RaycastResult> uiRaycastResultCache = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, uiRaycastResultCache);
        if (uiRaycastResultCache.Count != 0)
        {
            // Only the first raycast hit counts, so any UI element drawn above the image blocks
            // zooming. Only touch 0 is tested.
            if (uiRaycastResultCache[0].gameObject == gameObject)
            {
                return true;
            }
        }
        return false;
    }
}
