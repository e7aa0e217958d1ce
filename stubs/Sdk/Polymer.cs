// Stand-in for the Polymer (UPSDK) ad SDK (Polymer.PolyBaseApi, Polymer.UPSDK): rewarded videos are
// always ready and play to their end, interstitials show and close, banners only log. The SDK's
// callbacks fire on the next frame, as the device would send them.
using System;
using UnityEngine;

namespace Polymer
{
    /// <summary>The callbacks the SDK fires; the game sets them.</summary>
    public class UPSDK
    {
        public static Action<bool, string> UPSDKInitFinishedCallback;

        public static Action<string, string> UPInterstitialDidShowCallback;
        public static Action<string, string> UPInterstitialDidClickCallback;
        public static Action<string, string> UPInterstitialDidCloseCallback;

        public static Action<string, string> UPBannerDidShowCallback;
        public static Action<string, string> UPBannerDidClickCallback;
        public static Action<string, string> UPBannerDidRemoveCallback;

        public static Action<string, string> UPRewardDidOpenCallback;
        public static Action<string, string> UPRewardDidClickCallback;
        public static Action<string, string> UPRewardDidCloseCallback;
        public static Action<string, string> UPRewardDidGivenCallback;
        public static Action<string, string> UPRewardDidAbandonCallback;

        public static Action<string> UPExitAdDidShowCallback;
        public static Action<string> UPExitAdDidClickCallback;
        public static Action<string> UPExitAdDidClickMoreCallback;
        public static Action<string> UPExitAdOnExitCallback;
        public static Action<string> UPExitAdOnCancelCallback;
    }

    /// <summary>The SDK's calls.</summary>
    public class PolyBaseApi
    {
        public static bool isRewardReady()
        {
            return true;
        }

        /// <summary>Plays a rewarded video: next frame it opens, gives its reward and closes.</summary>
        public static void showRewardAd(string placeId)
        {
            Debug.Log("UPSDK: reward video " + placeId);
            EngineHost.NextFrame(() =>
            {
                Fire(UPSDK.UPRewardDidOpenCallback, placeId, "reward video opened");
                Fire(UPSDK.UPRewardDidGivenCallback, placeId, "reward given");
                Fire(UPSDK.UPRewardDidCloseCallback, placeId, "reward video closed");
            });
        }

        public static bool isInterstitialReady(string placeId)
        {
            return true;
        }

        /// <summary>Shows an interstitial: next frame it shows and closes.</summary>
        public static void showInterstitialAd(string placeId)
        {
            Debug.Log("UPSDK: interstitial " + placeId);
            EngineHost.NextFrame(() =>
            {
                Fire(UPSDK.UPInterstitialDidShowCallback, placeId, "interstitial shown");
                Fire(UPSDK.UPInterstitialDidCloseCallback, placeId, "interstitial closed");
            });
        }

        public static void hideBannerAdAtBottom()
        {
            Debug.Log("UPSDK: hide banner at bottom");
        }

        private static void Fire(Action<string, string> callback, string placeId, string msg)
        {
            if (callback != null)
            {
                callback(placeId, msg);
            }
        }
    }
}
