/*
 * Sells one unlock product and one repeat tip by two routes. One is Unity IAP, which Start
 * configures and which answers through the IStoreListener methods. The other is the Android
 * payment agency, whose results arrive in processPurchaseInAndroid. Buying the unlock by either
 * route sets SettingParas.isSeniorAccount, while a tip only shows a thank-you. The alertWindow
 * field holds the current waiting or pay-method dialog, and controller is usable only after
 * OnInitialized has run.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using InterfaceClass;
using System;

public class PurchaseManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Calls to InitiatePurchase in OnRestoreClicked and the pay-method dialog need store
    /// initialization to have finished.
    /// </summary>
    private IStoreController controller;  //控制类 用来调度订单
    /// <summary>
    /// Set by the waiting and pay-method dialogs; their buttons set it back to null.
    /// </summary>
    private AlertWindow alertWindow;

    /// <summary>
    /// These strings serve both as store product IDs and as agency trade names, and results are
    /// matched against them exactly.
    /// </summary>
    private string productID = "高级功能购买";  //推出时花2500
    private string rewardID = "再次打赏";       //花1200打赏
    /// <summary>
    /// Only a default; judgeAndroidPayWay overwrites it each time the pay-method dialog is
    /// confirmed.
    /// </summary>
    private int androidPayWay = 1;        //支付方式0-谷歌内购 1-支付宝 2-微信

    /// <summary>
    /// Passed unchanged as the amount argument of CallPay.
    /// </summary>
    private int productPrice = 2500;      //高级功能价格
    private int rewardPrice = 1200;       //再次打赏价格

    // Start is called before the first frame update
    void Start()
    {
        var module = StandardPurchasingModule.Instance();

        var builder = ConfigurationBuilder.Instance(module);
        builder.AddProduct(productID, ProductType.NonConsumable);
        builder.AddProduct(rewardID, ProductType.NonConsumable);
        // Initialization is asynchronous; the store answers through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);

        // Needs a scene object named TrPayAgencyGo with a TrPayAgency; assigning with = replaces
        // any handler set earlier.
        GameObject.Find("TrPayAgencyGo").GetComponent<TrPayAgency>().onPayResultCallback = processPurchaseInAndroid;
        
    }
    #region IStoreListener
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)  //store初始化后,会把控制角赋值给controller
    {
        this.controller = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)  //store初始化失败
    {

    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) //store购买成功
    {
        // Closes any pending wait dialog before acting on the result.
        if(alertWindow!= null) 
        {
            alertWindow.destroy();
        }
        
        if (string.Equals(e.purchasedProduct.definition.id, productID, StringComparison.Ordinal))
        {
            SettingParas.isSeniorAccount = true;
        }else if(string.Equals(e.purchasedProduct.definition.id, rewardID, StringComparison.Ordinal))
        {
            AlertWindow alert = new AlertWindow(true);
            alert.setElement("<size=50>谢谢您的再次打赏</size>\n我们将继续用更优质的应用为您创造价值");
        }

        // Complete is returned for every product ID, including ones matching neither field, so the
        // store treats the purchase as delivered.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason r)  //store购买失败
    {
        if (alertWindow != null)
        {
            alertWindow.destroy2();
        }

        string failureStr = getFailureStr(r);

        AlertWindow alert = new AlertWindow(true);
        alert.setElement("无法完成购买\n" + failureStr, "再次尝试");
        alert.setLabelBigSize();

        // The retry button reruns the same flow: the unlock goes back to the pay-method dialog,
        // the tip straight to the agency.
        if (string.Equals(product.definition.id, productID, StringComparison.Ordinal))
        {
            alert.addListener1(() => {
                OnPurchaseClicked();
            });
        }else if(string.Equals(product.definition.id, rewardID, StringComparison.Ordinal))
        {
            alert.addListener1(() => {
                OnRewardBtnClicked();
            });
        }
    }
    #endregion
    /// <summary>
    /// Starts the unlock flow by showing the pay-method dialog rather than buying directly.
    /// </summary>
    public void OnPurchaseClicked()
    {
        Umeng.Analytics.Event("purchase");
        createAndroidPayWindow();
    }
    public void OnRestoreClicked()
    {
        Umeng.Analytics.Event("restore");
        // Restore starts a store purchase of the unlock item; the reply arrives in ProcessPurchase
        // or OnPurchaseFailed.
        createIAPWaitWindow();
        controller.InitiatePurchase(productID);
    }
    public void OnRewardBtnClicked()
    {
        Umeng.Analytics.Event("reward");
        // Tips always go through the agency with a fresh GUID as order number; the result returns
        // through processPurchaseInAndroid.
        GameObject.Find("TrPayAgencyGo").GetComponent<TrPayAgency>().CallPay(rewardID, Guid.NewGuid().ToString(), rewardPrice, "NoBack", SettingParas.officialUrl, "UserID");
    }

    /// <summary>
    /// This prompt and the next differ only in text; both lead to OnPurchaseClicked.
    /// </summary>
    public void createCalculatePurchaseWindow()
    {
        AlertWindow alert = new AlertWindow(true);
        alert.setElement("计算功能为高级功能\n请花点小钱支持一下我们吧~\n一次购买即可永久解锁所有功能", "购买");
        alert.setLabelBigSize();
        alert.addListener1(OnPurchaseClicked);
    }
    public void createVipItemPurchaseWindow()
    {
        AlertWindow alert = new AlertWindow(true);
        alert.setElement("该模块为高级功能\n请花点小钱支持一下我们吧~\n一次购买即可永久解锁所有功能", "购买");
        alert.setLabelBigSize();
        alert.addListener1(OnPurchaseClicked);
    }
  
    private void createIAPWaitWindow()
    {
        alertWindow = new AlertWindow("正在向Google Play发起支付请求\n请停留在App中耐心等待片刻");
        alertWindow.removeListeners();
        // Either button only closes the dialog and clears the field; the store result is still
        // handled when it arrives.
        alertWindow.addListener1(() => {
            alertWindow.destroy();
            alertWindow = null;
        });

        alertWindow.addListener2(() => {
            alertWindow.destroy();
            alertWindow = null;
        });
    }


    private void createAndroidPayWindow()
    {
        alertWindow = new AlertWindow(true);
        alertWindow.setElementAndAddToggles("注意：如果您使用支付宝或微信支付，\n卸载本App后将无法恢复已购买的内容。\n请选择您的付款方式——\n\n");
        alertWindow.removeListeners();
        // Toggles are found by path under the dialog's instantiated toggle group, so the prefab's
        // child names must match these paths.
        Toggle toggle1 = alertWindow.gameObject.transform.Find("AlertWindowToggles(Clone)/Toggle1").GetComponent<Toggle>();
        Toggle toggle2 = alertWindow.gameObject.transform.Find("AlertWindowToggles(Clone)/Toggle2").GetComponent<Toggle>();
        Toggle toggle3 = alertWindow.gameObject.transform.Find("AlertWindowToggles(Clone)/Toggle3").GetComponent<Toggle>();
        
        
        // Button 1 cancels; button 2 reads the toggles and then starts payment.
        alertWindow.addListener1(() => {
            alertWindow.destroy();
            alertWindow = null;
        });

        alertWindow.addListener2(() => {
            alertWindow.destroy();
            alertWindow = null;
            judgeAndroidPayWay(toggle1, toggle2, toggle3);
            Debug.Log("确定购买:" + androidPayWay);

            // Case 0 goes through the store; cases 1 and 2 make the same CallPay call, so choosing
            // between them changes nothing here.
            switch (androidPayWay)
            {
                case 0:
                    createIAPWaitWindow();
                    controller.InitiatePurchase(productID);
                    break;
                case 1:
                    GameObject.Find("TrPayAgencyGo").GetComponent<TrPayAgency>().CallPay(productID, Guid.NewGuid().ToString(), productPrice, "NoBack", SettingParas.officialUrl, "UserID");
                    break;
                case 2:
                    GameObject.Find("TrPayAgencyGo").GetComponent<TrPayAgency>().CallPay(productID, Guid.NewGuid().ToString(), productPrice, "NoBack", SettingParas.officialUrl, "UserID");
                    break;
            }
        });
    }


    /// <summary>
    /// Priority is toggle1, then toggle3, otherwise 1; with toggle1 and toggle3 both on the result
    /// is 0, and with none on it is 1.
    /// </summary>
    private void judgeAndroidPayWay(Toggle toggle1, Toggle toggle2, Toggle toggle3)
    {
        if (toggle1.isOn)
        {
            androidPayWay = 0;
        }
        else if (toggle3.isOn)
        {
            androidPayWay = 2;
        }
        else //toggle2.isOn
        {
            androidPayWay = 1;
        }
    }

    /// <summary>
    /// A trade name matching neither ID shows nothing on success and, on failure, a retry dialog
    /// with no retry action.
    /// </summary>
    public void processPurchaseInAndroid(bool isPaySucceed, string outtradeno, int amount, string tradename)
    {     
        if (isPaySucceed)
        {
            // For strings, == compares ordinally just like the ordinal Equals used below.
            if(tradename == productID)
            {
                SettingParas.isSeniorAccount = true;
                AlertWindow alert = new AlertWindow(true);
                alert.setElement("<size=50>谢谢您的购买</size>\n再次提醒：卸载本App后\n将无法恢复已购买的内容。");
            }else if(tradename == rewardID)
            {
                AlertWindow alert = new AlertWindow(true);
                alert.setElement("<size=50>谢谢您的再次打赏</size>\n我们将继续用更优质的应用为您创造价值");
            }
        }
        else
        {
            AlertWindow alert = new AlertWindow(true);
            alert.setElement("无法完成购买", "再次尝试");
            alert.setLabelBigSize();
            if (string.Equals(tradename, productID, StringComparison.Ordinal))
            {
                alert.addListener1(() => {
                    OnPurchaseClicked();
                });
            }
            else if (string.Equals(tradename, rewardID, StringComparison.Ordinal))
            {
                alert.addListener1(() => {
                    OnRewardBtnClicked();
                });
            }
        }
    }
    /// <summary>
    /// Maps each store failure reason to the text shown in OnPurchaseFailed; unlisted reasons get
    /// the same text as Unknown.
    /// </summary>
    private static string getFailureStr(PurchaseFailureReason reason)
    {
        switch (reason)
        {
            case PurchaseFailureReason.DuplicateTransaction:
                return "请勿重复购买";
            case PurchaseFailureReason.ExistingPurchasePending:
                return "其他购买命令正在挂起";
            case PurchaseFailureReason.PaymentDeclined:
                return "支付被拒绝";
            case PurchaseFailureReason.ProductUnavailable:
                return "该数字商品不存在";
            case PurchaseFailureReason.PurchasingUnavailable:
                return "请在设置中打开程序内购买";
            case PurchaseFailureReason.SignatureInvalid:
                return "签名无效";
            case PurchaseFailureReason.Unknown:
                return "未知原因";
            case PurchaseFailureReason.UserCancelled:
                return "被用户自己取消";
            default:
                return "未知原因";
        }
    }


}
