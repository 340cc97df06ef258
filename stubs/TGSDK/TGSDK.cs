// A stand-in for the TGSDK ad SDK, not the SDK: it serves no ad. Only the calls and callbacks that
// TGSDKCallBack uses; no ad is ever ready unless a test's own call makes one ready.
using System;
using System.Collections.Generic;

namespace Together
{
    public static class TGSDK
    {
        public static Action<string> SDKInitFinishedCallback;
        public static Action<string> PreloadAdSuccessCallback;
        public static Action<string> PreloadAdFailedCallback;
        public static Action<string> CPAdLoadedCallback;
        public static Action<string> VideoAdLoadedCallback;
        public static Action<string> AdShowSuccessCallback;
        public static Action<string> AdShowFailedCallback;
        public static Action<string> AdCompleteCallback;
        public static Action<string> AdCloseCallback;
        public static Action<string> AdClickCallback;
        public static Action<string> AdRewardSuccessCallback;
        public static Action<string> AdRewardFailedCallback;
        public static Action<string, string> BannerLoadedCallback;
        public static Action<string, string, string> BannerFailedCallback;
        public static Action<string, string> BannerClickCallback;
        public static Action<string, string> BannerCloseCallback;

        static string consent = "";
        static string ageRestricted = "";
        static readonly HashSet<string> readyScenes = new HashSet<string>();

        /// <summary>The banner set by SetBannerConfig, as scene, type, x, y, width, height and interval.</summary>
        public static object[] bannerConfig;
        /// <summary>The ad scenes shown so far, in order; a closed banner leaves them.</summary>
        public static readonly List<string> shown = new List<string>();

        public static void Initialize()
        {
            SDKInitFinishedCallback?.Invoke("");
        }

        public static string GetUserGDPRConsentStatus() => consent;
        public static void SetUserGDPRConsentStatus(string status) => consent = status;
        public static string GetIsAgeRestrictedUser() => ageRestricted;
        public static void SetIsAgeRestrictedUser(string restricted) => ageRestricted = restricted;

        public static void PreloadAd()
        {
        }

        /// <summary>Only a test calls this: the ad of that scene is ready until it is shown.</summary>
        public static void MakeAdReady(string sceneId) => readyScenes.Add(sceneId);

        public static bool CouldShowAd(string sceneId) => readyScenes.Contains(sceneId);

        public static void ShowAd(string sceneId)
        {
            if (readyScenes.Remove(sceneId))
            {
                shown.Add(sceneId);
            }
        }

        public static void SetBannerConfig(string sceneId, string type, float x, float y, float width, float height, int interval)
        {
            bannerConfig = new object[] { sceneId, type, x, y, width, height, interval };
        }

        public static void CloseBanner(string sceneId) => shown.Remove(sceneId);
    }
}
