/*
 * Fronts two ad providers set in the inspector: rewarded-video requests go to both Admob_Main and
 * Vungle_Main, interstitials only to Admob_Main, and RewardBasedVideoIsLoaded always reports true.
 */
using UnityEngine;
using System;

public class Ads_Manager : MonoBehaviour
{
    public static Ads_Manager instance;

    public Admob_Main admob_Main;
    public Vungle_Main vungle_Main;

    int count;

    void Awake()
    {
        instance = this;
    }

    public bool RewardBasedVideoIsLoaded()
    {
        return true;
    }

    public void RequestRewardBasedVideo()
    {
     admob_Main.RequestRewardBasedVideo ();
     vungle_Main.onLoadPlacement3 ();
    }

    /// <summary>
    /// Tests the lowest bit, so it also works for negatives: IsOdd(-3) is true and IsOdd(4) is
    /// false.
    /// </summary>
    public static bool IsOdd(int n)
    {
        return Convert.ToBoolean(n & 1);
    }

    public void ShowRewardBasedVideo()
	{
        count++;

        if (IsOdd(count))
        {
        }
    }

    public void RequestInterstitial()
    {
        admob_Main.RequestInterstitial();
    }

    public void ShowInterstitial()
    {
        admob_Main.ShowInterstitial();
    }
}
