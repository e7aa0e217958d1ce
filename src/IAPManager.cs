using System;
using UnityEngine;
using UnityEngine.Purchasing;
#if UNITY_IOS
using UnityEngine.Purchasing.Extension;
#endif

public class IAPManager : MonoBehaviour, IStoreListener
{
    public static IAPManager inst = null;
    private void Awake()
    {
        inst = this;
    }
    //when click buy
    private int buyIndex = -1;
    private int dataLen = 3;
    private void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            KProducts = KProductsAn;
        }
        this.InitializePurchasing();
    }

    // store controller
    static private IStoreController m_StoreController;
    // Extensions, such as store-specific extensions
    static private IExtensionProvider m_StoreExtensionProvider;

    private bool blnRestore = false;//是否正在恢复
    private bool blnPressRestore = false;//是否点击了恢复按键

    string[] KProducts = new string[] {
               "com.mergerwarriors.ios.one",
               "com.mergerwarriors.ios.two",
               "com.mergerwarriors.ios.three",
               "com.mergerwarriors.ios.four",
               "com.mergerwarriors.ios.five",
               "com.mergerwarriors.ios.six",
                "subscribeVIP"
    };
    string[] KProductsAn = new string[] {
               "item1",
               "item2",
               "item3",
               "item4",
               "item5",
               "item6",
               "subscribe"
    };

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    //初始化
    void InitializePurchasing()
    {
        if (IsInitialized())
        {
            Debug.LogError("初始化失败");
            return;
        }

        // IAP
        var module = StandardPurchasingModule.Instance();

        // The FakeStore supports: no-ui (always succeeding), basic ui (purchase pass/fail), and 
        // developer ui (initialization, purchase, failure code setting). These correspond to 
        // the FakeStoreUIMode Enum values passed into StandardPurchasingModule.useFakeStoreUIMode.
        module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;

        //生成一个配置构造器
        var builder = ConfigurationBuilder.Instance(module);

        var catalog = ProductCatalog.LoadDefaultCatalog();
        int index = 0;
        foreach (var product in catalog.allProducts)
        {
            if (product.allStoreIDs.Count > 0)
            {
                var ids = new IDs();
                foreach (var storeID in product.allStoreIDs)
                {

                    ids.Add(storeID.id, storeID.store);
                }
                if (Application.platform == RuntimePlatform.Android)
                {
                    builder.AddProduct(KProductsAn[index], product.type, ids);
                    Debug.Log(KProductsAn[index]);
                    index++;
                }
                else
                {
                    builder.AddProduct(product.id, product.type, ids);
                }

            }
            else
            {
                builder.AddProduct(product.id, product.type);
            }

        }

        Debug.LogError("初始化");
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// IOS 恢复购买
    /// </summary>
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            Debug.LogError("没出初始化");
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            // Begin the asynchronous process of restoring purchases. 
            //如果恢复成功了功能模块关联调用用之前锁住的东西
            //如果三次恢复购买的产品在log上面可以看得到,HandleRestored()这个是都调用了三次.
            apple.RestoreTransactions(HandleRestored);
        }
        else
        {
            // We are not running on an Apple device.
            Debug.LogError("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }

    }

    /// <summary>
    /// 用户手动恢复
    /// </summary>
    public void OnRestore()
    {
        if (Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.WindowsEditor)
        {
            Debug.LogError("Restore success!");
        }
        else
        {
            // Restore
            blnRestore = true;
            RestorePurchases();
            blnPressRestore = true;
        }
    }


    public void OnBuyCoins(int idx)
    {
        Debug.Log("=================OnBuyCoins====================idx:" + idx);
        buyIndex = idx;
        if (idx == 6)
        {
            ADS.Instance.showVideoADS(gameObject.name, "SuccessCallBack", "6");
        }
        else
        {
            ADS.Instance.pay(gameObject.name, "SuccessCallBackIAPManager", "" + buyIndex);
        }
    }

    public void SuccessCallBack(string msg)
    {
        Debug.Log("=================SuccessCallBack====================msg:" + msg);
        if (msg == null)
        {
            return;
        }
        if ("success" != msg)
        {
            return;
        }
        switch (buyIndex)
        {
            //水晶大礼包
            case 0:
                Page_Diamonds.inst.BuyCallBack(0);

                break;
            //水晶小礼包
            case 1:
                Page_Diamonds.inst.BuyCallBack(1);
                break;
            //紫水晶大礼包
            case 2:
                Page_Diamonds.inst.BuyCallBack(2);

                break;
            //紫水晶小礼包
            case 3:
                Page_Diamonds.inst.BuyCallBack(3);
                break;
            //金水晶大礼包
            case 4:
                Page_Diamonds.inst.BuyCallBack(4);

                break;
            //金水晶小礼包
            case 5:
                Page_Diamonds.inst.BuyCallBack(5);
                break;
            //免费礼包
            case 6:
                CacheDate.instance.adsType = CacheDate.AdsType.Diamonds;
                ADS.Instance.onRewGivenCallback(CacheDate.instance.adsType.ToString(), CacheDate.instance.adsType.ToString());
                break;



        }
    }

    public void SuccessCallBackIAPManager(string msg)
    {
        Debug.Log("=================SuccessCallBack====================msg:" + msg);
        switch (msg)
        {
            //水晶大礼包
            case "0":
                Page_Diamonds.inst.BuyCallBack(0);

                break;
            //水晶小礼包
            case "1":
                Page_Diamonds.inst.BuyCallBack(1);
                break;
            //紫水晶大礼包
            case "2":
                Page_Diamonds.inst.BuyCallBack(2);

                break;
            //紫水晶小礼包
            case "3":
                Page_Diamonds.inst.BuyCallBack(3);
                break;
            //金水晶大礼包
            case "4":
                Page_Diamonds.inst.BuyCallBack(4);

                break;
            //金水晶小礼包
            case "5":
                Page_Diamonds.inst.BuyCallBack(5);
                break;
        }
        Invoke("xxx", 0.3f);
    }

    void xxx()
    {
        Page_Diamonds.inst.Hide();
    }

    void BuyCoinsWithIdx(int idx)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            Debug.LogError("购买购买购买购买购买购买购买购买购买购买购买购买购买购买购买购买");
        }
        else
        {
            blnPressRestore = false;
            BuyProductID(KProducts[idx]);
        }
    }

    /// <summary>
    /// 开始购买iap产品
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            Debug.LogError("Buy ProductID: " + productId);
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.LogError(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.LogError("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.LogError("没出初始化");
        }
    }

    // 恢复回调
    void HandleRestored(bool result)
    {
        blnRestore = false;
        if (result)
        {
            // This does not mean anything was restored,
            // merely that the restoration process succeeded.
            Debug.LogError("Restore success!");
        }
        else
        {
            // Restoration failed.
            Debug.LogError("Restore Failed!");
        }

    }

    /// <summary>
    /// 开始初始化
    /// </summary>
    /// <param name="controller"></param>
    /// <param name="extensions"></param>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.LogError("OnInitialized: PASS");
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    /// <summary>
    /// 初始化失败
    /// </summary>
    /// <param name="error"></param>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.LogError("OnInitializeFailed InitializationFailureReason:" + error);
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:

                break;
            case InitializationFailureReason.PurchasingUnavailable:

                break;
            case InitializationFailureReason.NoProductsAvailable:

                break;
        }
    }

    /// <summary>
    /// 购买成功的回调
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Purchase_Loading.inst.Hide();
        Debug.LogError("=================购买成功====================");
        var id = args.purchasedProduct.definition.id;
        if (id == KProducts[0])
        {
            Page_Diamonds.inst.BuyCallBack(0);
            UmenManager.Instance.onPay("diamond_30");

        }
        else if (id == KProducts[1])
        {
            Page_Diamonds.inst.BuyCallBack(1);
            UmenManager.Instance.onPay("diamond_180");
        }
        else if (id == KProducts[2])
        {
            Page_Diamonds.inst.BuyCallBack(2);
            UmenManager.Instance.onPay("diamond_420");

        }
        else if (id == KProducts[3])
        {
            Page_Diamonds.inst.BuyCallBack(3);
            UmenManager.Instance.onPay("diamond_960");
        }
        else if (id == KProducts[4])
        {
            Page_Diamonds.inst.BuyCallBack(4);
            UmenManager.Instance.onPay("diamond_2550");

        }
        else if (id == KProducts[5])
        {
            Page_Diamonds.inst.BuyCallBack(5);
            UmenManager.Instance.onPay("diamond_5700");
        }
        else if (id == KProducts[6])
        {
            Page_Vip.inst.BuyCallBack();
            Page_VipBack.inst.Show();
            UmenManager.Instance.onPay("vip");
        }
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// 购买失败的回调
    /// </summary>
    /// <param name="product"></param>
    /// <param name="failureReason"></param>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Purchase_Loading.inst.Hide();
        Debug.LogError(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
        switch (failureReason)
        {
            case PurchaseFailureReason.PurchasingUnavailable:
                //当设备不能付款，比如限制,用拦截OnPurchseFailed()
                break;
            case PurchaseFailureReason.ExistingPurchasePending:
                // A product purchase is currently in progress.
                break;
            case PurchaseFailureReason.ProductUnavailable:
                //无法购买产品，币种信息错误
                break;
            case PurchaseFailureReason.UserCancelled:
                //用户取消
                break;
            case PurchaseFailureReason.PaymentDeclined:
                //交易失败
                break;
        }

    }
}
