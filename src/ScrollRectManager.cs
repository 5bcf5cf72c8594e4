/*
 * On Awake, stores the main scroll view, found by its scene path, in a static field for global
 * access.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollRectManager : MonoBehaviour
{
    public static ScrollRect scrollRect;

    private void Awake()
    {
        scrollRect = GameObject.Find("Canvas/MainContainer/ScrollRect").GetComponent<ScrollRect>();
    }
}
