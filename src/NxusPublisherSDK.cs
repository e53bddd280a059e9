/*
 * Connects Unity game code to an Android ad publisher library through JNI. On the first Awake, a
 * scene component copies its inspector settings into one static instance. That instance sets up
 * the Java Publisher class with the Android key, the debugging flag and test mode. Each static
 * wrapper then logs a placement request (banner, interstitial, app wall, install offer, load check
 * or app wall styling) and passes it to an instance method. That method looks up the Java class,
 * usually gets the current Unity activity, and calls a static Java method. All wrappers read the
 * static instance, so Awake must have run before any of them is called.
 */
using UnityEngine;

public class NxusPublisherSDK : MonoBehaviour
{
    /// <summary>
    /// Read only in nxusPublisherSdkInitializeLibrary and sent through setTestModeEnabled, so
    /// changing it after the first Awake has no effect on the Java side.
    /// </summary>
    public bool testModeEnabled = false;
    /// <summary>
    /// Sent as the third argument of initializeForUnityWithApiKey; the Debug.Log calls in this
    /// class run whatever its value.
    /// </summary>
    public bool debuggingEnabled = true;
    /// <summary>
    /// The only key that reaches the Java side, in the initialization call. The placeholder text is
    /// not empty, so Awake logs it as set even if it was never replaced.
    /// </summary>
    public string androidApiKey = "{Your Android API key here}";
    /// <summary>
    /// Copied into the static instance and checked for emptiness in Awake's log.
    /// </summary>
    public string iOSApiKey = "{Your iOS API key here}";
    
    /// <summary>
    /// Read by every static wrapper. The first Awake sets it, and nothing in this class clears it,
    /// so it outlives the component that created it.
    /// </summary>
    private static NxusPublisherSDK instance = null;
    
    /// <summary>
    /// Parameterless constructor used when Unity creates the component; the fields then hold their
    /// serialized inspector values.
    /// </summary>
    public NxusPublisherSDK() {}
    
    /// <summary>
    /// Builds the shared instance with new instead of AddComponent, copying the settings of the
    /// component whose Awake ran first; only its fields and methods are used afterwards.
    /// </summary>
    private NxusPublisherSDK(bool debuggingEnabled, bool testModeEnabled, string androidApiKey, string iOSApiKey)
    {
        this.debuggingEnabled = debuggingEnabled;
        this.testModeEnabled  = testModeEnabled;
        this.androidApiKey    = androidApiKey;
        this.iOSApiKey        = iOSApiKey;
    }

    void Awake()
    {
    Debug.Log ("NxusPublisherSDK Awake");
    Debug.Log ("Awake - debuggingEnabled: " + debuggingEnabled);
    Debug.Log ("Awake - testModeEnabled: " + testModeEnabled);
    // Logs only whether each key is present, never the key itself.
    Debug.Log ("Awake - Android apiKey set: " + !string.IsNullOrEmpty(androidApiKey));
    Debug.Log ("Awake - iOS apiKey set: " + !string.IsNullOrEmpty(iOSApiKey));
        // Only the first Awake initializes the native library; later copies of this component
        // leave the existing instance and its settings untouched. The check compares references,
        // as Unity's == takes an instance made with new for null.
        if ((object)instance == null)
        {
            instance = new NxusPublisherSDK(debuggingEnabled, testModeEnabled, androidApiKey, iOSApiKey);
            // Runs on the new instance, so the Java side gets the settings copied from this first
            // component.
            instance.nxusPublisherSdkInitializeLibrary();
        }
    }
    
    //Static Wrappers
    public static void showBanner(string placementId)
    {
        // While no component has run Awake, instance is null and this dereference throws a
        // NullReferenceException; the same holds for every wrapper below.
        Debug.Log("NxusPublisherSDK showBanner - placementId: " + placementId);
        instance.nxusPublisherSdkShowBanner(placementId);
    }
    
    /// <summary>
    /// Passes placementId and the flag to Java unchanged; isInterstitialLoaded and showInterstitial
    /// take the same placement id later.
    /// </summary>
    public static void loadInterstitial(string placementId, bool showInterstitialAfterLoaded)
    {
        Debug.Log("NxusPublisherSDK loadInterstitial - placementId: " + placementId);
        instance.nxusPublisherSdkLoadInterstitial(placementId, showInterstitialAfterLoaded);
    }

    /// <summary>
    /// autoCloseInSeconds is not checked here, so zero or negative values reach the Java side as
    /// given.
    /// </summary>
    public static void loadAutoCloseInterstitial(string placementId, int autoCloseInSeconds, bool showInterstitialAfterLoaded)
    {
        Debug.Log("NxusPublisherSDK loadAutoCloseInterstitial - placementId: " + placementId);
        instance.nxusPublisherSdkLoadAutoCloseInterstitial(placementId, autoCloseInSeconds, showInterstitialAfterLoaded);
    }
    
    public static void loadAppWall(string placementId, bool showAppWallAfterLoaded)
    {
        Debug.Log("NxusPublisherSDK loadAppWall - placementId: " + placementId);
        instance.nxusPublisherSdkLoadAppWall(placementId, showAppWallAfterLoaded);
    }
    
    public static void loadInstallOffer(string placementId, bool showInstallOfferAfterLoaded)
    {
        Debug.Log("NxusPublisherSDK loadInstallOffer - placementId: " + placementId);
        instance.nxusPublisherSdkLoadInstallOffer(placementId, showInstallOfferAfterLoaded);
    }
    
    /// <summary>
    /// Returns the Java result directly. Unlike the load and show calls, this check sends no
    /// activity.
    /// </summary>
    public static bool isInterstitialLoaded(string placementId)
    {
        Debug.Log("NxusPublisherSDK isInterstitialLoaded - placementId: " + placementId);
        return instance.nxusPublisherSdkIsInterstitialLoaded(placementId);
    }
    
    public static bool isAppWallLoaded(string placementId)
    {
        Debug.Log("NxusPublisherSDK isAppWallLoaded - placementId: " + placementId);
        return instance.nxusPublisherSdkIsAppWallLoaded(placementId);
    }
    
    public static bool isInstallOfferLoaded(string placementId)
    {
        Debug.Log("NxusPublisherSDK isInstallOfferLoaded - placementId: " + placementId);
        return instance.nxusPublisherSdkIsInstallOfferLoaded(placementId);
    }

    /// <summary>
    /// The id should match a placement that an earlier load call asked for; this method adds no
    /// check of its own.
    /// </summary>
    public static void showInterstitial(string placementId)
    {
        Debug.Log("NxusPublisherSDK showInterstitial - placementId: " + placementId);
        instance.nxusPublisherSdkShowInterstitial(placementId);
    }
    
    public static void showAppWall(string placementId)
    {
        Debug.Log("NxusPublisherSDK showAppWall - placementId: " + placementId);
        instance.nxusPublisherSdkShowAppWall(placementId);
    }

    public static void showInstallOffer(string placementId)
    {
        Debug.Log("NxusPublisherSDK showInstallOffer - placementId: " + placementId);
        instance.nxusPublisherSdkShowInstallOffer(placementId);
    }
    
    /// <summary>
    /// Takes no placement id. The three strings go to Java as given, so the colour format is
    /// whatever the Java method accepts.
    /// </summary>
    public static void setAppWallConfiguration(string backgroundColor, string downloadButtonColor, string appWallTitle)
    {
        Debug.Log("NxusPublisherSDK setAppWallConfiguration");
        instance.nxusPublisherSdkSetAppWallConfiguration(backgroundColor, downloadButtonColor, appWallTitle);
    }
    
    //Functions
    public void nxusPublisherSdkInitializeLibrary()
    {
        Debug.Log("NxusPublisherSDK instance == null. Initializing...");
        // AndroidJavaClass works only in an Android player, so every instance method below needs
        // an Android build to run.
        AndroidJavaClass nxusPublisherClass = new AndroidJavaClass("com.nxus.publisher.Publisher");
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // currentActivity is UnityPlayer's static field that holds the running activity; it is
        // passed as the first Java argument.
        AndroidJavaObject activityObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        // The key and debugging flag go in one call and test mode in a second one. Both run once
        // per app run, because only the first Awake reaches this method.
        nxusPublisherClass.CallStatic("initializeForUnityWithApiKey", activityObject, androidApiKey, debuggingEnabled);
        nxusPublisherClass.CallStatic("setTestModeEnabled", testModeEnabled);
    }
    /// <summary>
    /// The C# name says show, but the Java method called is unityLoadBanner, and no show-after-load
    /// flag is sent.
    /// </summary>
    public void nxusPublisherSdkShowBanner(string placementId)
    {
        Debug.Log("NxusPublisherSDK - show banner - placementId: " + placementId);
        // Each call creates new AndroidJavaClass handles and gets the activity again instead of
        // caching them; the methods below follow the same pattern.
        AndroidJavaClass nxusPublisherClass = new AndroidJavaClass("com.nxus.publisher.Publisher");
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        nxusPublisherClass.CallStatic("unityLoadBanner", activityObject, placementId);
    }

    public void nxusPublisherSdkLoadInterstitial(string placementId, bool showInterstitialAfterLoaded)
    {
        Debug.Log("NxusPublisherSDK - load interstitial - placementId: " + placementId);
        AndroidJavaClass nxusPublisherClass = new AndroidJavaClass("com.nxus.publisher.Publisher");
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        nxusPublisherClass.CallStatic("unityLoadInterstitial", activityObject, placementId, showInterstitialAfterLoaded);
    }

    /// <summary>
    /// Same as the plain interstitial load, with the seconds value added between the id and the
    /// flag.
    /// </summary>
    public void nxusPublisherSdkLoadAutoCloseInterstitial(string placementId, int autoCloseInSeconds, bool showInterstitialAfterLoaded)
    {
        Debug.Log("NxusPublisherSDK - load auto close interstitial - placementId: " + placementId);
        AndroidJavaClass nxusPublisherClass = new AndroidJavaClass("com.nxus.publisher.Publisher");
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        nxusPublisherClass.CallStatic("unityLoadAutoCloseInterstitial", activityObject, placementId, autoCloseInSeconds, showInterstitialAfterLoaded);
    }
    
    public void nxusPublisherSdkLoadAppWall(string placementId, bool showAppWallAfterLoaded)
    {
        Debug.Log("NxusPublisherSDK - load app wall - placementId: " + placementId);
        AndroidJavaClass nxusPublisherClass = new AndroidJavaClass("com.nxus.publisher.Publisher");
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        nxusPublisherClass.CallStatic("unityLoadAppWall", activityObject, placementId, showAppWallAfterLoaded);
    }
    
    public void nxusPublisherSdkLoadInstallOffer(string placementId, bool showInstallOfferAfterLoaded)
    {
        Debug.Log("NxusPublisherSDK - load install offer - placementId: " + placementId);
        AndroidJavaClass nxusPublisherClass = new AndroidJavaClass("com.nxus.publisher.Publisher");
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        nxusPublisherClass.CallStatic("unityLoadInstallOffer", activityObject, placementId, showInstallOfferAfterLoaded);
    }
    
    /// <summary>
    /// No activity lookup here: the Java check takes only the id, and CallStatic&lt;bool&gt;
    /// returns its boolean.
    /// </summary>
    public bool nxusPublisherSdkIsInterstitialLoaded(string placementId)
    {
        Debug.Log("NxusPublisherSDK - isInterstitialLoaded - placementId: " + placementId);
        AndroidJavaClass nxusPublisherClass = new AndroidJavaClass("com.nxus.publisher.Publisher");
        bool interstitialLoaded = nxusPublisherClass.CallStatic<bool>("isInterstitialLoaded", placementId);
        Debug.Log("isInterstitialLoaded: " + interstitialLoaded);
        return interstitialLoaded;
    }
    
    public bool nxusPublisherSdkIsAppWallLoaded(string placementId)
    {
        Debug.Log("NxusPublisherSDK - isAppWallLoaded - placementId: " + placementId);
        AndroidJavaClass nxusPublisherClass = new AndroidJavaClass("com.nxus.publisher.Publisher");
        bool appWallLoaded = nxusPublisherClass.CallStatic<bool>("isAppWallLoaded", placementId);
        Debug.Log("isAppWallLoaded: " + appWallLoaded);
        return appWallLoaded;
    }
    
    public bool nxusPublisherSdkIsInstallOfferLoaded(string placementId)
    {
        Debug.Log("NxusPublisherSDK - isInstallOfferLoaded - placementId: " + placementId);
        AndroidJavaClass nxusPublisherClass = new AndroidJavaClass("com.nxus.publisher.Publisher");
        bool installOfferLoaded = nxusPublisherClass.CallStatic<bool>("isInstallOfferLoaded", placementId);
        Debug.Log("isInstallOfferLoaded: " + installOfferLoaded);
        return installOfferLoaded;
    }

    public void nxusPublisherSdkShowInterstitial(string placementId)
    {
        Debug.Log("NxusPublisherSDK - showInterstitial - placementId: " + placementId);
        AndroidJavaClass nxusPublisherClass = new AndroidJavaClass("com.nxus.publisher.Publisher");
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        nxusPublisherClass.CallStatic("showInterstitial", activityObject, placementId);
    }
    
    /// <summary>
    /// Shows an app wall placement, always with the third Java argument fixed to false.
    /// </summary>
    public void nxusPublisherSdkShowAppWall(string placementId)
    {
        Debug.Log("NxusPublisherSDK - showAppWall - placementId: " + placementId);
        AndroidJavaClass nxusPublisherClass = new AndroidJavaClass("com.nxus.publisher.Publisher");
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        // The trailing false is hard-coded; this wrapper cannot change it.
        nxusPublisherClass.CallStatic("showAppWall", activityObject, placementId, false);
    }

    public void nxusPublisherSdkShowInstallOffer(string placementId)
    {
        Debug.Log("NxusPublisherSDK - showInstallOffer - placementId: " + placementId);
        AndroidJavaClass nxusPublisherClass = new AndroidJavaClass("com.nxus.publisher.Publisher");
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        // As with the app wall, the third argument is fixed to false.
        nxusPublisherClass.CallStatic("showInstallOffer", activityObject, placementId, false);
    }
    
    public void nxusPublisherSdkSetAppWallConfiguration(string backgroundColor, string downloadButtonColor, string appWallTitle)
    {
        Debug.Log("NxusPublisherSDK setAppWallConfiguration");
        AndroidJavaClass nxusPublisherClass = new AndroidJavaClass("com.nxus.publisher.Publisher");
        // Static call with only the three strings, without the activity.
        nxusPublisherClass.CallStatic("unitySetAppWallConfiguration", backgroundColor, downloadButtonColor, appWallTitle);

    }
}
