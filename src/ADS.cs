/*
 * Forwards game requests for payment, ads, banners, toasts and exit to the Android activity, and
 * hands a granted reward back to the game page that asked for it. Each bridge method logs its
 * arguments, looks up UnityPlayer.currentActivity and calls a Java method of the same name with
 * the same arguments, so the activity must define each of them. The two query methods catch any
 * failure and return a fallback value. The void calls let exceptions reach the caller.
 * onRewGivenCallback reads the shared CacheDate.instance.adsType to decide which page receives the
 * reward.
 */
using UnityEngine;
using System;

public class ADS
{
    private static ADS self;
    private ADS() { }
    /// <summary>
    /// The instance is created on first access, and the private constructor keeps it the only one.
    /// </summary>
    public static ADS Instance
    {
        get
        {
            if (self == null)
                self = new ADS();
            return self;
        }
    }

    public void pay(string gameName, string callback, string parma)
    {
        log("-------pay----------gameName:" + gameName + " , callback:" + callback + " , parma:" + parma);
        // The activity is looked up again on every call and is not cached between calls.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Nothing here catches an exception from the Java side, so it propagates to the caller.
        jo.Call("pay", gameName, callback, parma);
    }

    public void showVideoADS(string gameName, string callback, string parma)
    {
        log("-------showVideoADS----------gameName:" + gameName + " , callback:" + callback + " , parma:" + parma);
        
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showVideoADS", gameName, callback, parma);

    }

    
    public void showADS(string parma)
    {
        log("-------showADS----------" + parma);

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showADS", parma);
    }

    public void showBannerADS(string parma)
    {
        log("-------showBannerADS----------" + parma);

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showBannerADS", parma);
    }

    
    public void closeBannerADS(string parma)
    {
        log("-------closeBannerADS----------" + parma);
        
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("closeBannerADS", parma);

    }

    public void exitGame(string parma)
    {
        log("-------exitGame----------" + parma);
        
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("exitGame", parma);

    }

    public void showToast(string parma)
    {
        log("-------showToast----------" + parma);
        
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showToast", parma);
    }

    public void log(object obj)
    {
        UnityEngine.Debug.Log(obj);
    }

    /// <summary>
    /// Returns false both when the activity answers false and when the Java call throws, so a
    /// caller cannot tell a refusal from a failure.
    /// </summary>
    public bool isShowADS(string parma)
    {
        log("-------isShowADS----------" + parma);
        bool flag = false;
        try
        {
            
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            flag = jo.Call<bool>("isShowADS", parma);
        }
        catch(Exception)
        {
            return false;
        }
        
        return flag;
        
    }

    /// <summary>
    /// Returns -1 when the Java call throws. Otherwise it returns the activity's value as is.
    /// </summary>
    public int getCallBackPayID(string parma)
    {
        log("-------getCallBackPayID----------" + parma);
       
        int payID = -1;
        try
        {
            
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            payID = jo.Call<int>("getCallBackPayID", parma);
        }
        catch(Exception)
        {
            return -1;
        }
       
        return payID;
        
    }

    
    /// <summary>
    /// id and msg are only logged. The receiver is chosen by CacheDate.instance.adsType, which must
    /// still hold the requesting type when this runs. For example, Shop calls
    /// CTBuyManager.inst.LookAdsCallBack rather than a page's AdsCallBack.
    /// </summary>
    public void onRewGivenCallback(string id, string msg)
    {
        Debug.Log(id + "==" + CacheDate.instance.adsType);
        switch (CacheDate.instance.adsType)
        {
            case CacheDate.AdsType.Buff:
                Page_Buff.inst.AdsCallBack();
                break;
            case CacheDate.AdsType.Defeat:
                Page_Defeat.inst.AdsCallBack();
                break;
            case CacheDate.AdsType.Fixed:
                Page_Fixed.inst.AdsCallBack();
                break;
            case CacheDate.AdsType.LevelUp:
                Page_LevelUp.inst.AdsCallBack();
                break;
            case CacheDate.AdsType.Offline:
                Page_Offline.inst.AdsCallBack();
                break;
            case CacheDate.AdsType.Roulette:
                Roulette.instance.AdsCallBack();
                break;
            case CacheDate.AdsType.Shop:
                CTBuyManager.inst.LookAdsCallBack();
                break;
            case CacheDate.AdsType.Victory:
                Page_Victory.inst.AdsCallBack();
                break;
            case CacheDate.AdsType.Rare:
                Page_RareBox.inst.AdsCallBack();
                break;
            case CacheDate.AdsType.Diamonds:
                Page_Diamonds.inst.AdsCallBack();
                break;
        }
        // Runs after every switch outcome, including an adsType that matches no case, so each
        // granted reward counts toward the Ads daily task.
        CacheDate.instance.UpdateDailyTask(CacheDate.DailyTask.Ads);
    }
}
