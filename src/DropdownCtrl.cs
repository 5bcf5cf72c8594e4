/*
 * When the pointer is released on the dropdown, this writes help text into a second label on each
 * option row.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DropdownCtrl : MonoBehaviour,IPointerUpHandler
{
    public string[] optionsHelpsStr;

    public void OnPointerUp(PointerEventData eventData)
    {
        // The short delay gives the dropdown time to build its option list before the labels are
        // looked up.
        Invoke("loadHelpStrs", 0.1f);
    }

    private void loadHelpStrs()
    {
        Transform parentTrans = transform.Find("Dropdown List/Viewport/Content");
        if (parentTrans == null)
        {
            return;
        }
        for (int i = 0; i < optionsHelpsStr.Length; i++)
        {
            // Child 0 is skipped, so optionsHelpsStr[i] goes to child i+1. The list must have at
            // least Length+1 children.
            parentTrans.GetChild(i + 1).Find("Label1").GetComponent<Text>().text = optionsHelpsStr[i];
        }
    }
}
