/*
 * Sets up the game's ads when this object wakes: it resets the time scale, starts Google Mobile
 * Ads with the serialized app id and, only for the first instance to wake, passes each serialized
 * ad unit id to AdsManager and starts Unity Ads. The static initializeOnce flag is the shared
 * state that limits that setup to one run. Every public show or hide method forwards straight to
 * AdsManager.Instance.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class InitializeAds : MonoBehaviour {

    [SerializeField] private string appId = null;
    [SerializeField] private string BannerId = null;
    [SerializeField] private string RectangleID = null;
    [SerializeField] private string NativeID = null;
    [SerializeField] private string cSmartBanner = null;
    [SerializeField] private string InterstitialId = null;


    [SerializeField] private string unityID = null;


    /// <summary>
    /// Static and public, so it is shared by every instance and kept across scene loads; resetting
    /// it to true makes the next Awake run the ad unit setup again.
    /// </summary>
    public static bool initializeOnce = true;


    void Awake() {
        // Sets game time back to normal speed on each Awake.
        Time.timeScale = 1;
        // Runs on every Awake, before any ad is made.
        MobileAds.Initialize(appId);
        if (initializeOnce) {


            initializeOnce = false;

            // Set before initAdmobBanner runs, so the flag is already in place for that call.
            AdsManager.BannerAtLeft = true;
            AdsManager.Instance.initAdmobBanner(BannerId);
            AdsManager.Instance.initAdmobRectangle(RectangleID);
            AdsManager.Instance.initAdmobBannerNative(NativeID);
            AdsManager.Instance.initAdmobBannerCustom(cSmartBanner);
            AdsManager.Instance.initAdmobInterstitial(InterstitialId);
            InitUnityadd(unityID);


           
        }
    }



    ///unity ads
    public void InitUnityadd(string _unityid) {
        // The check stops a second call, including a direct call from another script, from
        // starting Unity Ads again.
        if (!Advertisement.isInitialized) {
            Advertisement.Initialize(_unityid);
        }
    }


    // Interstatal

    public void hideInterstitial() {
        AdsManager.Instance.HideAdmobInterstitial();
    }

    // Banner
    public void showAdmobBanner() {
        AdsManager.Instance.showBanner();
    }

    public void hideAdmobBanner() {
        AdsManager.Instance.hideBanner();
    }

    // Rect

    public void showRectangle() {
        AdsManager.Instance.showRectangle();
    }

    public void hideAdmobRectangle() {
        AdsManager.Instance.hideRectangle();
    }


    // Interistial

    public void showAdmobInterstitial() {
        AdsManager.Instance.ShowInterstitail();
    }


    // native

    public void showNativeRect() {
        AdsManager.Instance.showNative();
    }

    public void hideNativeRect() {
        AdsManager.Instance.hideNative();
    }

   //CSmart
    
    public void showBannerCSmart() {
        AdsManager.Instance.showCSmartBanner();
    }

    public void hideBannerCSmart() {
        AdsManager.Instance.hideCSmartBanner();
    }


    //Unity
    public void showUnityAd() {
        // Goes through AdsManager rather than calling Advertisement directly.
        AdsManager.Instance.ShowRewardedUnityADS();
    }



}
