/*
 * Decides when to request an interstitial ad, either by a random roll or by elapsed seconds. Init
 * must run first to set the mode, the interval and an optional gate condition. ShowInsert is then
 * called at trigger points, and when its rule passes it asks AdsManager to show the interstitial.
 */
using System;
using UnityEngine;

//插屏广告显示规则
public class InsertAdsShowRule
{
    public enum ShowType
    {
        Time,
        Rate,
    }
    //可以显示插屏广告的条件
    Func<bool> canShowInterCondition;
    /// <summary>
    /// 显示的类型
    /// </summary>
    public ShowType showType;
    /// <summary>
    /// 上一次显示时间
    /// </summary>
    long preShowTime;
    /// <summary>
    /// 显示参数
    /// </summary>
    int param;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_showType">显示类型</param>
    /// <param name="param">显示参数-时间类型时为时间-秒</param>
    /// <param name="_canShowInterCondition">可以显示插屏的条件</param>
    public void Init(ShowType _showType, int _param = 300, Func<bool> _canShowInterCondition = null)
    {
        showType = _showType;
        param = _param;
        // The clock starts at Init, so Time mode waits a full interval before its first ad.
        preShowTime = UtilsTime.GetNowSecond();
        canShowInterCondition = _canShowInterCondition;
    }
    /// <summary>
    /// 能显示插屏吗
    /// </summary>
    /// <returns></returns>
    public bool IsCanShowInter()
    {
        return canShowInterCondition == null ? true : canShowInterCondition();
    }
    /// <summary>
    /// 插屏出现概率
    /// </summary>
    public void ShowInsert()
    {
        if(showType==ShowType.Rate)
        {
            if (canShowInterCondition != null && !canShowInterCondition())
            {
                return;
            }
            // Range(0, 100) gives 0 to 99, so this passes about 6% of the time, and only while
            // AdsManager's isTrueAds flag is set. The flag is cleared right after showing. Rate
            // mode never reads param.
            if (UnityEngine.Random.Range(0, 100) < 6 && AdsManager.Instance.isTrueAds)
            {
                showAds();
                AdsManager.Instance.isTrueAds = false;
                AdsManager.Instance.onTime();
            }
        }
        else
        {
            long nowSecond = UtilsTime.GetNowSecond();
            // The test is strictly greater. With the default 300 and preShowTime 1000, a call at
            // 1300 does nothing and a call at 1301 shows an ad.
            if (nowSecond> preShowTime+param)
            {
                if(canShowInterCondition!=null&&!canShowInterCondition())
                {
                    return;
                }
                showAds();
                // The timer moves only when an ad is actually requested. If the gate blocks,
                // preShowTime is unchanged and the next call tries again.
                preShowTime = nowSecond;
            }
        }
    }

    private    void showAds()
    {
        Debug.LogError("顯示插屏");
        AdsManager.Instance.onShowInterstitial();
    }
}
