/*
 * Turns a granted rewarded-ad event into the matching game reward: the receiver is picked from
 * CacheDate.instance.adsType, then the Ads daily task is recorded. AdsManager binds its reward
 * event to this instance's onRewGivenCallback in Awake.
 */
using UnityEngine;
public class AdsCallBack
{
    private static AdsCallBack instance;
    /// <summary>
    /// The constructor is public, so new AdsCallBack() gives a separate object, while Instance
    /// returns the shared one made on first access.
    /// </summary>
    public AdsCallBack() { }
    public static AdsCallBack Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AdsCallBack();
            }
            return instance;
        }
    }
    /**
     * 奖励下发的回调,在奖励下发的时候回调
     */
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
        // Reached for every adsType, even one with no case above, so the daily task advances even
        // when no page is rewarded.
        CacheDate.instance.UpdateDailyTask(CacheDate.DailyTask.Ads);
    }
}
