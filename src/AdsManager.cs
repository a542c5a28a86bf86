/*
 * Wraps Google Mobile Ads banners and interstitials, plus Unity Ads, behind one singleton that
 * persists across scenes. Each banner is built, loaded and hidden by its init method; after that,
 * its show and hide methods only toggle visibility, so the init method must run first. The
 * interstitial loads at init and reloads after every close. A show request made before it has
 * loaded is kept as a pending flag, which the loaded handler acts on.
 */
using System;
using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdsManager :MonoBehaviour
{
	static AdsManager _instance;
	private InterstitialAd interstitial;
	private BannerView bannerView;	
	private BannerView bannerViewRectangle;	
	private BannerView bannerNative;	
	private BannerView bannerSmartCustom;	
	
	private AdRequest request;
	private AdRequest requestRectangle;
	private AdRequest requestNative;
	private AdRequest requestSmartCustom;
	
	/// <summary>
	/// Read only when a banner is constructed, so set it before the init calls; changing it later
	/// moves nothing.
	/// </summary>
	public static bool BannerAtLeft;
	
	/// <summary>
	/// Pending-show flag, set when a show was requested before the interstitial loaded and cleared
	/// when the loaded handler shows the ad or HideAdmobInterstitial runs.
	/// </summary>
	private bool showAdmobInsterstitial;
	
	public static AdsManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<AdsManager>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}	
	
	void Awake()
	{
		// The first instance survives scene loads; any later copy destroys its whole GameObject.
		if(_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(this);
			
		}else
		{
			if(this != _instance)
				Destroy(this.gameObject);
		}
	}
	public void initAdmobBanner(string admobID){
		bannerView = new BannerView(admobID, AdSize.Banner, BannerAtLeft?AdPosition.TopLeft:AdPosition.TopRight);
		
		request = new AdRequest.Builder().Build();
		
		bannerView.LoadAd(request);
		
		// The banner starts hidden even though its ad is already loading; only showBanner makes it
		// visible.
		hideBanner();
	}
	public void initAdmobRectangle(string admobID){
		bannerViewRectangle = new BannerView(admobID, AdSize.MediumRectangle, BannerAtLeft?AdPosition.BottomRight:AdPosition.TopRight);
		
		requestRectangle = new AdRequest.Builder().Build();
		
		bannerViewRectangle.LoadAd(requestRectangle);
		
		hideRectangle();
	}	
	
	public void initAdmobBannerNative(string admobID){
		bannerNative = new BannerView(admobID, AdSize.MediumNative, BannerAtLeft?AdPosition.TopRight:AdPosition.TopRight);
		
		requestNative = new AdRequest.Builder().Build();
		
		bannerNative.LoadAd(requestNative);
		
		hideNative();
	}
	public void initAdmobBannerCustom(string admobID){
		bannerSmartCustom = new BannerView(admobID, AdSize.CustomSBanner, BannerAtLeft?AdPosition.TopLeft:AdPosition.TopRight);
		
		requestSmartCustom = new AdRequest.Builder().Build();
		
		bannerSmartCustom.LoadAd(requestSmartCustom);
		
		hideCSmartBanner();
	}
	public void showNative(){
		bannerNative.Show();
	}
	public void hideNative(){
		bannerNative.Hide();
	}
	public void showCSmartBanner(){
		bannerSmartCustom.Show();
	}
	public void hideCSmartBanner(){
		bannerSmartCustom.Hide();
	}	
	public void showBanner(){
		
		bannerView.Show();
	}
	
	public void showRectangle(){
		
		bannerViewRectangle.Show();
	}
	public void hideRectangle(){
		bannerViewRectangle.Hide();
	}
	public void hideBanner(){
		bannerView.Hide();
		
	}
	public void HideAdmobInterstitial()
	{
		showAdmobInsterstitial=false;
	}
	
	private AdRequest createAdRequest(){
		return new AdRequest.Builder().Build();
	}
	
	
	public void initAdmobInterstitial(string interstitialID){
		interstitial = new InterstitialAd(interstitialID);
		AdRequest request = new AdRequest.Builder().Build();
		
		interstitial.LoadAd(request);
		
		interstitial.OnAdClosed += admobClosed ;
		
		// Shows the ad on load only if a show is pending; the flag is cleared first, so later
		// reloads, such as the one after a close, don't show the ad again.
		interstitial.OnAdLoaded += delegate(System.Object sender, EventArgs args) {
			
			if(showAdmobInsterstitial)
			{
				showAdmobInsterstitial=false;
				interstitial.Show();
			}
			
		};
		
	}
	
	void admobClosed(System.Object sender, EventArgs args)
	{
		print("interstitial closed.");
		// Reloads at once, so the next ShowInterstitail usually finds an ad ready.
		requestInterstitial();			
	}
	
	private void requestInterstitial(){
		AdRequest request = new AdRequest.Builder().Build();
		
		interstitial.LoadAd(request);
	}
	
	public void ShowInterstitail()
	{
		// When no ad has loaded yet, the show waits: the flag plus a new request let the loaded
		// handler show the ad once it arrives.
		if(!interstitial.IsLoaded())
		{					
			showAdmobInsterstitial=true;
			
			requestInterstitial();		
		}else{
			interstitial.Show();
		}		
	}	
	
	
	public void showUnityInterstital()
	{
		
		// When the default Unity Ads placement isn't ready, this falls back to the AdMob
		// interstitial.
		if(UnityEngine.Advertisements.Advertisement.IsReady())
		{
			UnityEngine.Advertisements.Advertisement.Show();
		}else{
			ShowInterstitail();
		}
	}
	public void ShowRewardedUnityADS()
	{
		if(UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
		{
			var options = new UnityEngine.Advertisements.ShowOptions();
			options.resultCallback = result => {
				if (result == UnityEngine.Advertisements.ShowResult.Finished) {
					
				}
			};
			
			UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
			
		}else{
		}
	}
	
	
		
}
