/*
 * Forwards payment requests to the Android bridge and turns the native result message into a typed
 * callback. Start renames its GameObject to the fixed name PurchaseManager looks it up by. It then
 * initializes the bridge with the Android key and channel. OnPayResult parses each reply and calls
 * onPayResultCallback, which PurchaseManager sets.
 */
using UnityEngine;
using System;

public class TrPayAgency : MonoBehaviour
{
    public delegate void OnPayResultCallBack(bool isPaySucceed, string outtradeno, int amount, string tradename);
    public OnPayResultCallBack onPayResultCallback;
    private const string kTrPayAgencyGoName = "TrPayAgencyGo";
    private string appKeyAndroid = "YOUR_ANDROID_APP_KEY";
    private string appKeyIOS = "YOUR_IOS_APP_KEY";
    private string channel = "XiaoMi";
    private void ModifyGameObjectName()
    {
        name = kTrPayAgencyGoName;
    }

    // Use this for initialization
    void Start()
    {
        ModifyGameObjectName();
        TrPayAndroidBridge.InitTryPay(appKeyAndroid, channel);
    }

    // 用于接收原生代码发送来的支付结果
    public void OnPayResult(string msg)
    {
        // Expects four '|'-separated fields (trade number, result, amount, trade name); extras are
        // ignored, and "A1|Pay-Succeed|2500|X" gives success with amount 2500.
        string[] sArray = msg.Split('|');
        if (sArray.Length < 4)
        {
            Debug.LogError(string.Format("OnPayResult 收到参数不对 : {0}", msg));
            return;
        }

        string outtradeno = sArray[0];
        string result = sArray[1];
        // int.Parse throws if the amount field is not an integer.
        int amount = int.Parse(sArray[2]);
        string tradename = sArray[3];

        // Any result other than the exact text Pay-Succeed counts as failure.
        bool isPaySucceed = result == "Pay-Succeed";
        if (onPayResultCallback != null)
        {
            onPayResultCallback(isPaySucceed, outtradeno, amount, tradename);
        }
    }

    public void WxPay(string tradename, string outtradeno, int amount, string backparams, string notifyurl, string userid)
    {
        TrPayAndroidBridge.WxPay(tradename, outtradeno, amount, backparams, notifyurl, userid);
    }

    public void AliPay(string tradename, string outtradeno, int amount, string backparams, string notifyurl, string userid)
    {
        TrPayAndroidBridge.AliPay(tradename, outtradeno, amount, backparams, notifyurl, userid);
    }


    public void CallPay(string tradename, string outtradeno, int amount, string backparams, string notifyurl, string userid)
    {
        TrPayAndroidBridge.CallPay(tradename, outtradeno, amount, backparams, notifyurl, userid);
    }
}
