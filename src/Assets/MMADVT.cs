/*
 * Shows Android banner and interstitial ads from Unity by creating Java objects with
 * AndroidJavaObject and calling their methods by name. Awake keeps one persistent instance in
 * Instance, and only that instance builds the banner and interstitial objects, each only when its
 * inspector flag is set. The destroy methods clear those flags, so showInterstitial stops calling
 * into Java after destroyInterStitial.
 */
using UnityEngine;

/// <summary>
/// Does not work in unity editor.
/// </summary>
class MMADVT : MonoBehaviour {


    /// <summary>
    /// These values, like those of BannerType, are cast to int in loadBanner and passed to the Java
    /// constructor, so renumbering them changes what Java receives.
    /// </summary>
    public enum Pos {
        Top = 0,
        Bottom = 1,
    }

    public enum BannerType {
        BANNER = 0,
        FULL_BANNER = 1,
        LARGE_BANNER = 2,
        LEADERBOARD = 3,
        MEDIUM_RECTANGLE = 4,
        SMART_BANNER = 5
    }

    public Pos bannerPosition;
    public BannerType bannerType;

    public bool showBanner;
    public bool isNeedShowInterstitial;

    public static MMADVT Instance;

    public string placementId = "PLACEMENT_ID";
    public string interstitialPlacementId = "INTERSTITIAL_PLACEMENT_ID";
    public int bannerRefreshInterval = 10000;

    private AndroidJavaObject advt;
    private AndroidJavaObject advtInterstitial;

    private bool isCorutineWorked = false;

    void Awake(){
        if (Instance != null){
            // A second copy, for example from reloading a scene that holds this object, is removed
            // before it creates more ad objects.
            DestroyImmediate(gameObject);
        }
        else{
            DontDestroyOnLoad(gameObject);
            Instance = this;

            if(showBanner)
                loadBanner();

            if (isNeedShowInterstitial)
                setupInterStitial();
        }
    }

    void setupInterStitial(){
        advtInterstitial = new AndroidJavaObject("com.mmmunity.mmads.MMMInterstitial", interstitialPlacementId, getCurrentActivity());
        advtInterstitial.Call("setupInterstitial");
    }

    public void showInterstitial(){
        if(isNeedShowInterstitial)
            advtInterstitial.Call("loadIntertitial");
    }

    public void destroyBanner(){
        showBanner = false;

        if (advt != null)
            advt.Call("destroyBanner");
    }

    public void destroyInterStitial(){
        isNeedShowInterstitial = false;

        if (advtInterstitial != null)
            advtInterstitial.Call("destroyInterStitial");
    }

    void loadBanner(){
        advt = new AndroidJavaObject("com.mmmunity.mmads.MMMADVT", getCurrentActivity(), placementId, (int)bannerPosition, bannerRefreshInterval, (int)bannerType);
        advt.Call("showBanner");
    }

    static AndroidJavaObject getCurrentActivity()
    {
        // The Java constructors take Unity's current Android activity, read from this static
        // field.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        return unityPlayer.GetStatic< AndroidJavaObject>("currentActivity");
    }

}
