/*
 * Reports whether a rewarded video ad has loaded, through Ads_Manager.
 */
using UnityEngine;

public class TempAdsManager : SingerObject<TempAdsManager>
{
    public bool IsReadyVideo()
    {
        return Ads_Manager.instance.RewardBasedVideoIsLoaded();
    }
}
