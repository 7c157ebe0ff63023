// Stand-in for the Yomob ad SDK (Together.TGSDK), an ad service that is not rebuilt here. No
// network: it keeps the state of one session of the SDK and answers through the same callbacks.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Together
{
    public enum TGPayingUser
    {
        TGNonPayingUser,
        TGSmallPaymentUser,
        TGMediumPaymentUser,
        TGBigPaymentUser,
    }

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
        public static Action<string, string> BannerClickCallback;
        public static Action<string, string> BannerCloseCallback;
        public static Action<string, string, string> BannerFailedCallback;

        // The last banner configuration, as printed
        public static string BannerConfig;

        static string GameId;
        static bool Loaded;
        static readonly HashSet<string> Shown = new HashSet<string>();
        static string GDPRStatus = string.Empty;
        static string AgeRestricted = string.Empty;

        // Starts afresh: the callbacks and ads of an earlier scene are forgotten. Init finishes
        // here, before the game sets any handler, so SDKInitFinishedCallback is never called.
        public static void Initialize(string _GameId)
        {
            GameId = _GameId;
            Loaded = false;
            Shown.Clear();
            foreach (FieldInfo f in typeof(TGSDK).GetFields())
            {
                if (typeof(Delegate).IsAssignableFrom(f.FieldType))
                {
                    f.SetValue(null, null);
                }
            }
        }

        public static void PreloadAd()
        {
            if (string.IsNullOrEmpty(GameId))
            {
                PreloadAdFailedCallback?.Invoke("no game id");
                return;
            }
            Loaded = true;
            Shown.Clear();
            PreloadAdSuccessCallback?.Invoke(GameId);
        }

        // A loaded ad not yet shown since the last preload
        public static bool CouldShowAd(string _Id)
        {
            return Loaded && !string.IsNullOrEmpty(_Id) && !Shown.Contains(_Id);
        }

        public static void ShowAd(string _Id)
        {
            if (!CouldShowAd(_Id))
            {
                AdShowFailedCallback?.Invoke(_Id);
                return;
            }
            // In this stub no ad appears and success, complete and close all fire at once inside
            // ShowAd, whereas the real SDK displays the ad and reports these as the viewer watches
            // and closes it.
            Shown.Add(_Id);
            AdShowSuccessCallback?.Invoke(_Id);
            AdCompleteCallback?.Invoke(_Id);
            AdCloseCallback?.Invoke(_Id);
        }

        public static void SetBannerConfig(string _Id, string _Type, float _X, float _Y, float _Width, float _Height, int _Interval)
        {
            // This stub only records and prints the banner settings, whereas the real SDK places a
            // banner on screen.
            BannerConfig = string.Format("{0} {1} at {2},{3} size {4}x{5} every {6}s", _Id, _Type, _X, _Y, _Width, _Height, _Interval);
            Console.WriteLine("TGSDK banner: " + BannerConfig);
        }

        public static void CloseBanner(string _Id)
        {
            BannerConfig = null;
            Console.WriteLine("TGSDK banner closed: " + _Id);
        }

        public static void ShowTestView(string _Id)
        {
            Console.WriteLine("TGSDK test view: " + _Id);
        }

        public static void TagPayingUser(TGPayingUser _User, string _Currency, float _CurrentAmount, float _TotalAmount)
        {
            Console.WriteLine("TGSDK paying user: " + _User + " " + _Currency);
        }

        public static string GetUserGDPRConsentStatus()
        {
            Console.WriteLine("TGSDK GDPR consent: " + GDPRStatus);
            return GDPRStatus;
        }

        public static void SetUserGDPRConsentStatus(string _Status)
        {
            GDPRStatus = _Status;
            Console.WriteLine("TGSDK GDPR consent set: " + _Status);
        }

        public static string GetIsAgeRestrictedUser()
        {
            Console.WriteLine("TGSDK age restricted: " + AgeRestricted);
            return AgeRestricted;
        }

        public static void SetIsAgeRestrictedUser(string _Status)
        {
            AgeRestricted = _Status;
            Console.WriteLine("TGSDK age restricted set: " + _Status);
        }
    }
}
