// Stand-in for the AdMob and Vungle SDK glue components (Admob_Main, Vungle_Main) that Ads_Manager
// drives: requests and shows only log, as no ad network is reached here.
using UnityEngine;

/// <summary>AdMob rewarded video and interstitial requests.</summary>
public class Admob_Main : MonoBehaviour
{
    public void RequestRewardBasedVideo()
    {
        Debug.Log("AdMob: request rewarded video");
    }

    public void RequestInterstitial()
    {
        Debug.Log("AdMob: request interstitial");
    }

    public void ShowInterstitial()
    {
        Debug.Log("AdMob: show interstitial");
    }
}

/// <summary>Vungle placement loading.</summary>
public class Vungle_Main : MonoBehaviour
{
    public void onLoadPlacement3()
    {
        Debug.Log("Vungle: load placement 3");
    }
}
