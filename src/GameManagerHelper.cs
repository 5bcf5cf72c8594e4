/*
 * Sets up each standard's screen. On Awake it adds the component whose type name is held in the
 * static ScriptName, and keeps that component as the back handler and auto-save handler if it
 * implements those interfaces. The static fields carry values into the scene; the per-standard
 * managers read CurrentName and codePage from them.
 */
using UnityEngine;
using System.Xml;
using InterfaceClass;

public class GameManagerHelper : MonoBehaviour
{
    public static string ScriptName = string.Empty;
    public static string CurrentName = string.Empty;
    public static string codePage = string.Empty;
    public static XmlNode node;
    public static int NodeIndex;
    public static int helpSpIndex;

    private IAutoSaveCtrl autoSaveCtrl;
    private IReturnCtrl returnCtrl;

    private void Awake()
    {
        // An empty or unknown ScriptName makes Type.GetType return null, so the name must match a
        // loadable component type.
        Component comp = gameObject.AddComponent(System.Type.GetType(ScriptName));
        autoSaveCtrl = comp as IAutoSaveCtrl;
        // Each cast yields null if the component lacks that interface. Update and
        // OnApplicationPause check for null and then do nothing.
        returnCtrl = comp as IReturnCtrl;
    }

    private void Update()
    {
        // On Android the back key arrives as Escape, so it is routed to the added component's back
        // handler.
        if (Input.GetKeyDown(KeyCode.Escape)&& returnCtrl != null)
        {
            returnCtrl.returnBtnClicked();
        }
    }

    void OnApplicationPause(bool isPause)
    {
        /* 
        isPause是当用户按HOME键离开应用时变为true，当用户再次进入应用时变为false。也就是说，当用户退出应用时这个方法第一个被执行，这个方法的参数是true；而当用户再次进入应用时这个方法也会被执行，只不过此时这个方法的参数是false。
        */
        if (isPause && autoSaveCtrl != null && SettingParas.isAutoSave)
        {
            autoSaveCtrl.autoSaveFile();
        }
    }
}
