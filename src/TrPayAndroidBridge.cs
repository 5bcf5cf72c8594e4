/*
 * Static wrapper around one lazily created Android Java object; each public method first ensures
 * the object exists, then calls the Java method of the same name with its arguments unchanged.
 */
using UnityEngine;

public class TrPayAndroidBridge
{
    private static AndroidJavaObject _trPayAndroidObj;

    public static void WxPay(string tradename, string outtradeno, int amount, string backparams, string notifyurl, string userid)
    {
        Init();
        _trPayAndroidObj.Call("WxPay", tradename, outtradeno, amount, backparams, notifyurl, userid);
    }

    public static void AliPay(string tradename, string outtradeno, int amount, string backparams, string notifyurl, string userid)
    {
        Init();
        _trPayAndroidObj.Call("AliPay", tradename, outtradeno, amount, backparams, notifyurl, userid);
    }


    public static void CallPay(string tradename, string outtradeno, int amount, string backparams, string notifyurl, string userid)
    {
        Init();
        _trPayAndroidObj.Call("CallPay", tradename, outtradeno, amount, backparams, notifyurl, userid);
    }

    public static void InitTryPay(string appKey, string channel)
    {
        Init();
        _trPayAndroidObj.Call("InitTryPay", appKey, channel);
    }

    private static void Init()
    {
        // The object is created on first use and kept in the static field, so all later calls
        // share one instance.
        if (_trPayAndroidObj == null)
        {
            _trPayAndroidObj = new AndroidJavaObject("com.lzz.trysdk.TrPayUnity");
        }
    }

}
