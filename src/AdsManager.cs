/*
 * Drives the Polymer UPSDK ads: it shows rewarded and interstitial ads, mutes game sound while one
 * plays and handles the SDK's callbacks. Awake stores the static Instance, assigns handlers to the
 * SDK's callback fields and binds the reward event to AdsCallBack.Instance.onRewGivenCallback.
 * When the SDK reports a reward given, the event passes it to AdsCallBack, which rewards the page
 * named by CacheDate, and the view is then counted. The show methods save the BGM and sound-effect
 * flags in fields that the close callbacks read later to turn sounds back on.
 */
using UnityEngine;
using Polymer;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    /// <summary>
    /// These hold the sound flags as they were just before the last ad was shown. The close
    /// callbacks turn back on only the ones that were on, so a sound the player had switched off
    /// stays off.
    /// </summary>
    private bool IsBMGSound;
    private bool IsSeSound;
    /// <summary>
    /// Set back to true 120 seconds after onTime is called.
    /// </summary>
    public bool isTrueAds = true;

    void Awake()
    {
        Instance = this;
        // Registers the SDK handlers in Awake, so that close and reward events reach this object.
        AddEventAds();

        // This is a plain assignment, not +=, so it is the single handler.
        // actionForSdkRewardDidGiven invokes it directly and needs it set before any reward
        // arrives.
        dgRewGivenCallback = new DgRewGivenCallback(AdsCallBack.Instance.onRewGivenCallback);

    }

    public delegate void DgRewGivenCallback(string id, string msg);
    public event DgRewGivenCallback dgRewGivenCallback;
    void Start()
    {
    }
  
    public void onShowAwakeIns()
    {
    }

    //用占位id展示奖励视频广告
    public void onShowRewardAdtoId(string mId)
    {
        // Readiness is checked without mId; mId is only passed to showRewardAd.
        if (Polymer.PolyBaseApi.isRewardReady())
        {
            Polymer.PolyBaseApi.showRewardAd(mId);

            // The sound state is saved after the show call, then only the flags that are on are
            // switched off.
            IsBMGSound = SoundManager.inst.IsOpenBGM;
            IsSeSound = SoundManager.inst.IsOpenSe;
            if (IsBMGSound)
            {
                SoundManager.inst.IsOpenBGM = false;
            }
            if (IsSeSound)
            {
                SoundManager.inst.IsOpenSe = false;
            }
        }
        else
        {
            Debug.Log("没有可用广告");
            // When no rewarded ad is ready, a tip text from the description table is shown and no
            // sound is changed.
            CTMessageManager.inst.ShowTip(TableDescriptionList.inst.list[7]);

        }

    }
    //用占位id来展示插屏广告
    public void onShowInterstitial()
    {
        // The fixed placement "boxreward" is used for both the check and the show. When it is not
        // ready nothing happens and no tip is shown.
        if (Polymer.PolyBaseApi.isInterstitialReady("boxreward"))
        {
            Polymer.PolyBaseApi.showInterstitialAd("boxreward");
           
            IsBMGSound = SoundManager.inst.IsOpenBGM;
            IsSeSound = SoundManager.inst.IsOpenSe;
            if (IsBMGSound)
            {
                SoundManager.inst.IsOpenBGM = false;
            }
            if (IsSeSound)
            {
                SoundManager.inst.IsOpenSe = false;
            }
        }
    }
    public void onTime()
    {
        // Invoke finds the method by its name string, so renaming OnTimeIsTrue would stop it being
        // called without a compile error.
        Invoke("OnTimeIsTrue", 120f);
    }
    void OnTimeIsTrue()
    {
        isTrueAds = true;
    }
         
    public void onShowBanner()
    {
    }
    //banner隐藏在底部
    public void onHideBanner()
    {
        Polymer.PolyBaseApi.hideBannerAdAtBottom();
    }
    

    private void AddEventAds()
    {
        // Each assignment replaces any earlier handler on these static UPSDK members, so only this
        // object receives the events.
        Polymer.UPSDK.UPSDKInitFinishedCallback = actionForSdkInitFinish;

        Polymer.UPSDK.UPInterstitialDidClickCallback = actionForInterstitialDidClick;
        Polymer.UPSDK.UPInterstitialDidCloseCallback = actionForInterstitialDidClose;
        Polymer.UPSDK.UPInterstitialDidShowCallback = actionForInterstitialDidShow;

        Polymer.UPSDK.UPBannerDidShowCallback = actionForSdkBannerDidShow;
        Polymer.UPSDK.UPBannerDidClickCallback = actionForSdkBannerDidClick;
        Polymer.UPSDK.UPBannerDidRemoveCallback = actionForSdkBannerRemove;

        Polymer.UPSDK.UPRewardDidOpenCallback = actionForSdkRewardDidOpen;
        Polymer.UPSDK.UPRewardDidClickCallback = actionForSdkRewardDidClick;
        Polymer.UPSDK.UPRewardDidCloseCallback = actionForSdkRewardDidClose;
        Polymer.UPSDK.UPRewardDidGivenCallback = actionForSdkRewardDidGiven;
        Polymer.UPSDK.UPRewardDidAbandonCallback = actionForSdkRewardDidAbandon;

        Polymer.UPSDK.UPExitAdDidShowCallback = actionForSdkExitAdDidShow;
        Polymer.UPSDK.UPExitAdDidClickCallback = actionForSdkExitAdDidClick;
        Polymer.UPSDK.UPExitAdDidClickMoreCallback = actionForSdkExitAdDidClickMore;
        Polymer.UPSDK.UPExitAdOnExitCallback = actionForSdkExitAdOnExit;
        // The exit ad's cancel event goes to the same handler as exit.
        Polymer.UPSDK.UPExitAdOnCancelCallback = actionForSdkExitAdOnExit;
    }

    private void actionForSdkExitAdDidShow(string msg)
    {
        Debug.Log("===> actionForSdkExitAdDidShow Callback");
    }

    private void actionForSdkExitAdDidClick(string msg)
    {
        Debug.Log("===> actionForSdkExitAdDidClick Callback");
    }

    private void actionForSdkExitAdDidClickMore(string msg)
    {
        Debug.Log("===> actionForSdkExitAdDidClickMore Callback");
    }

    private void actionForSdkExitAdOnExit(string msg)
    {
        Debug.Log("===> actionForSdkExitAdOnExit Callback");
    }

    private void actionForSdkExitAdDidOnCancel(string msg)
    {
        Debug.Log("===> actionForSdkExitAdDidOnCancel Callback");
    }

    private void actionForIntsLoadFail(string placeId, string msg)
    {
        Debug.Log("===> actionForIntsLoadFail Callback at: " + placeId);
    }

    private void actionForIntsLoadSuccess(string placeId, string msg)
    {
        Debug.Log("===> actionForIntsLoadSuccess Callback at: " + placeId);
    }

    private void actionForRewardLoadFail(string placeId, string msg)
    {
        Debug.Log("===> actionForRewardLoadFail Callback at: " + placeId);
        
    }

    // 激励视频成功缓存了
    private void actionForRewardLoadSuccess(string placeId, string msg)
    {
        Debug.Log("===> actionForRewardLoadSuccess Callback at: " + placeId);
    }

    private void actionForSdkRewardDidOpen(string placeId, string msg)
    {
        Debug.Log("===> actionForSdkRewardDidOpen Callback at: " + placeId);
    }

    private void actionForSdkRewardDidClick(string placeId, string msg)
    {
        Debug.Log("===> actionForSdkRewardDidClick Callback at: " + placeId);
    }

    /// <summary>
    /// Restores the sounds muted by the last show call. Rewarded and interstitial ads share the
    /// saved flags, so the latest show decides what is restored.
    /// </summary>
    private void actionForSdkRewardDidClose(string placeId, string msg)
    {
        Debug.Log("===> actionForSdkRewardDidClose Callback at: " + placeId);

        if (IsBMGSound)
        {
            SoundManager.inst.IsOpenBGM = true;
        }
        if (IsSeSound)
        {
            SoundManager.inst.IsOpenSe = true;
        }
    }

    // 激励视频可以领取奖励了，只有响应了此回调才能领取奖励。
    private void actionForSdkRewardDidGiven(string placeId, string msg)
    {
        // Gives the reward first through AdsCallBack, then counts the viewed video in
        // AppsFlyerManager.
        dgRewGivenCallback(placeId, msg);
        AppsFlyerManager.Instance.onVoideAdsNumber();
        Debug.Log("===> actionForSdkRewardDidGiven Callback at: " + placeId);
    }

    private void actionForSdkRewardDidAbandon(string placeId, string msg)
    {
        Debug.Log("===> actionForSdkRewardDidAbandon Callback at: " + placeId);
    }

    private void actionForSdkBannerRemove(string placeId, string msg)
    {
        Debug.Log("===> actionForSdkBannerRemove Callback at: " + placeId);
    }

    private void actionForSdkBannerDidClick(string placeId, string msg)
    {
        Debug.Log("===> actionForSdkBannerDidClick Callback at: " + placeId);
    }

    // banner获取成功
    private void actionForSdkBannerDidShow(string placeId, string msg)
    {
        Debug.Log("===> actionForSdkBannerDidShow Callback at: " + placeId);
    }

    // sdk初始化完成
    private void actionForSdkInitFinish(bool result, string msg)
    {
        Debug.Log("===> actionForSdkInitFinish Callback r: " + result + ", msg: " + msg);
    }

    private void actionForInterstitialDidShow(string placeId, string msg)
    {
        Debug.Log("===> actionForInterstitialDidShow Callback at: " + placeId);
    }

    private void actionForInterstitialDidClick(string placeId, string msg)
    {
        Debug.Log("===> actionForInterstitialDidClick Callback at: " + placeId);
    }

    private void actionForInterstitialDidClose(string placeId, string msg)
    {
        Debug.Log("===> actionForInterstitialDidClose Callback at: " + placeId);
        // Does the same restore as the rewarded-video close, using the flags saved by the last
        // show call.
        if (IsBMGSound)
        {
            SoundManager.inst.IsOpenBGM = true;
        }
        if (IsSeSound)
        {
            SoundManager.inst.IsOpenSe = true;
        }
    }
}
