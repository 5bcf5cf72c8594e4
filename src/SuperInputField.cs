/*
 * An InputField whose touches can scroll an enclosing ScrollRect instead of always focusing the
 * field. A pointer-down is held back for 0.1 s. If a drag begins in that time, the held press is
 * dropped and the drag events go to the ScrollRect supplied by GameSceneFactory. The field also
 * raises onTabDone while the on-screen keyboard reports done and onFocusDone on selection.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 超级输入框类
/// </summary>
public class SuperInputField : InputField
{
    /// <summary>
    /// Cleared on each press and set by OnBeginDrag; onPointerDown reads it to tell a drag from a
    /// tap.
    /// </summary>
    bool isOnDrag = false;
    PointerEventData pointerDownData;


    /// <summary>
    /// Tab这个事件
    /// </summary>
    [SerializeField]
    private TabDoneEvent m_TabDone = new TabDoneEvent();
    public TabDoneEvent onTabDone { get { return m_TabDone; } set { m_TabDone = value; } }
    /// <summary>
    /// 焦点触发这个事件
    /// </summary>
    [SerializeField]
    private FocusEvent m_FocusDone = new FocusEvent();
    public FocusEvent onFocusDone { get { return m_FocusDone; } set { m_FocusDone = value; } }

    private ScrollRect scrollRect { get { return InterfaceClass.GameSceneFactory.scrollRect; } }



    private void Update()
    {
        // Fires on every frame in which the field is focused and the keyboard reports done, not
        // once.
        if (isFocused == true && m_Keyboard != null && m_Keyboard.done)
        {
            m_TabDone.Invoke();
        }
    }

    #region 重写方案
    public override void OnPointerDown(PointerEventData eventData)
    {
        isOnDrag = false;
        pointerDownData = eventData;
        // Invoke finds the method by name, so renaming onPointerDown would silently stop taps from
        // focusing the field.
        Invoke("onPointerDown", 0.1f);
    }
    private void onPointerDown()
    {
        if (isOnDrag == true)
        {
            isOnDrag = false;
            return;
        }

        base.OnPointerDown(pointerDownData);

    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        isOnDrag = true;
        // Deselecting keeps the field from staying selected while the list scrolls.
        EventSystem.current.SetSelectedGameObject(null);
        scrollRect.OnBeginDrag(eventData);
    }
    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
        scrollRect.OnDrag(eventData);

    }
    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        scrollRect.OnEndDrag(eventData);
    }

    #endregion

    public override void OnSelect(BaseEventData eventData)
    {
        base.OnSelect(eventData);

        //当获得焦点时,该事件启动
        m_FocusDone.Invoke();
    }

    [Serializable]
    /// <summary>
    /// Tab事件
    /// </summary>
    public class TabDoneEvent : UnityEvent { }
    [Serializable]
    /// <summary>
    /// 焦点事件
    /// </summary>
    public class FocusEvent : UnityEvent
    {

    }
}
