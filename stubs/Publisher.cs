// Stand-in for the Android ad library's Java class com.nxus.publisher.Publisher, with the static
// methods that NxusPublisherSDK calls. It keeps what it is given and serves no real ads.
using System.Collections.Generic;
using UnityEngine;

namespace com.nxus.publisher
{
    /// <summary>
    /// Keeps the key and modes it was given, the ads loaded for each placement, the ads shown, the
    /// banner, the auto-close seconds and the app wall's configuration; logs each call.
    /// </summary>
    public static class Publisher
    {
        const string Interstitial = "interstitial";
        const string AppWall = "app wall";
        const string InstallOffer = "install offer";

        static readonly HashSet<string> loaded = new HashSet<string>();

        public static readonly List<string> Shown = new List<string>();
        public static readonly Dictionary<string, int> AutoCloseSeconds = new Dictionary<string, int>();

        public static string ApiKey { get; private set; }
        public static bool DebuggingEnabled { get; private set; }
        public static bool TestModeEnabled { get; private set; }
        public static string Banner { get; private set; }
        public static string[] AppWallConfiguration { get; private set; }

        public static void initializeForUnityWithApiKey(AndroidJavaObject activity, string apiKey, bool debuggingEnabled)
        {
            Log("initializeForUnityWithApiKey", apiKey, debuggingEnabled);
            ApiKey = apiKey;
            DebuggingEnabled = debuggingEnabled;
        }

        public static void setTestModeEnabled(bool testModeEnabled)
        {
            Log("setTestModeEnabled", testModeEnabled);
            TestModeEnabled = testModeEnabled;
        }

        public static void unityLoadBanner(AndroidJavaObject activity, string placementId)
        {
            Log("unityLoadBanner", placementId);
            Banner = placementId;
        }

        public static void unityLoadInterstitial(AndroidJavaObject activity, string placementId, bool showAfterLoaded)
        {
            Log("unityLoadInterstitial", placementId, showAfterLoaded);
            Load(Interstitial, placementId, showAfterLoaded);
        }

        public static void unityLoadAutoCloseInterstitial(AndroidJavaObject activity, string placementId, int autoCloseInSeconds, bool showAfterLoaded)
        {
            Log("unityLoadAutoCloseInterstitial", placementId, autoCloseInSeconds, showAfterLoaded);
            AutoCloseSeconds[placementId] = autoCloseInSeconds;
            Load(Interstitial, placementId, showAfterLoaded);
        }

        public static void unityLoadAppWall(AndroidJavaObject activity, string placementId, bool showAfterLoaded)
        {
            Log("unityLoadAppWall", placementId, showAfterLoaded);
            Load(AppWall, placementId, showAfterLoaded);
        }

        public static void unityLoadInstallOffer(AndroidJavaObject activity, string placementId, bool showAfterLoaded)
        {
            Log("unityLoadInstallOffer", placementId, showAfterLoaded);
            Load(InstallOffer, placementId, showAfterLoaded);
        }

        public static bool isInterstitialLoaded(string placementId)
        {
            return IsLoaded(Interstitial, placementId);
        }

        public static bool isAppWallLoaded(string placementId)
        {
            return IsLoaded(AppWall, placementId);
        }

        public static bool isInstallOfferLoaded(string placementId)
        {
            return IsLoaded(InstallOffer, placementId);
        }

        public static void showInterstitial(AndroidJavaObject activity, string placementId)
        {
            Show(Interstitial, placementId);
        }

        public static void showAppWall(AndroidJavaObject activity, string placementId, bool flag)
        {
            Show(AppWall, placementId);
        }

        public static void showInstallOffer(AndroidJavaObject activity, string placementId, bool flag)
        {
            Show(InstallOffer, placementId);
        }

        public static void unitySetAppWallConfiguration(string backgroundColor, string downloadButtonColor, string appWallTitle)
        {
            Log("unitySetAppWallConfiguration", backgroundColor, downloadButtonColor, appWallTitle);
            AppWallConfiguration = new[] { backgroundColor, downloadButtonColor, appWallTitle };
        }

        static void Load(string kind, string placementId, bool showAfterLoaded)
        {
            loaded.Add(kind + " " + placementId);
            if (showAfterLoaded)
                Show(kind, placementId);
        }

        static bool IsLoaded(string kind, string placementId)
        {
            bool isLoaded = loaded.Contains(kind + " " + placementId);
            Log("is " + kind + " loaded", placementId, isLoaded);
            return isLoaded;
        }

        /// <summary>
        /// Shows a loaded ad, which is then no longer held; with nothing loaded nothing is shown.
        /// </summary>
        static void Show(string kind, string placementId)
        {
            bool wasLoaded = loaded.Remove(kind + " " + placementId);
            Log("show " + kind, placementId, wasLoaded ? "shown" : "nothing loaded");
            if (wasLoaded)
                Shown.Add(kind + " " + placementId);
        }

        static void Log(string call, params object[] args)
        {
            Debug.Log("[Publisher stand-in] " + call + "(" + string.Join(", ", args) + ")");
        }
    }
}
