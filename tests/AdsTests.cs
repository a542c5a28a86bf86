using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void Ads_start_once_per_run_and_their_manager_is_kept_alone()
	{
		GameObject first = Levels.Ads();
		Assert.Equal(4, BannerView.made.Count);
		Assert.All(BannerView.made, b => Assert.True(b.loaded && !b.visible));
		Assert.True(InterstitialAd.made.Single().loading);
		Assert.True(Advertisement.isInitialized);
		Assert.Single(MobileAds.initialized);

		GameObject second = Levels.Ads();
		Run();
		// A destroyed object tests false, so the second copy is expected to be gone after one
		// frame. The first copy survives the load of level 1, no banners are remade, and MobileAds
		// records a second start.
		Assert.False(second);
		Application.LoadLevel(1);
		Run();
		Assert.True(first);
		Assert.Equal(4, BannerView.made.Count);
		Assert.Equal(2, MobileAds.initialized.Count);
	}

	[Theory]
	[InlineData("start", "", "banner native")]
	[InlineData("exit", "banner native", "rectangle custom")]
	[InlineData("exitno", "rectangle custom", "banner native")]
	[InlineData("playbtn", "banner native", "")]
	[InlineData("stors", "banner native", "custom")]
	[InlineData("storback", "custom", "")]
	[InlineData("loadnext", "", "rectangle")]
	[InlineData("gameplay", "", "rectangle custom")]
	[InlineData("hideall", "banner rectangle native custom", "")]
	[InlineData("help", "banner native", "")]
	[InlineData("helpb", "", "banner native")]
	[InlineData("gameplay hideall", "", "")]
	public void Each_flag_shows_and_hides_its_ads_once(string flags, string before, string after)
	{
		Levels.Ads();
		// The before set is shown when the flags are raised, and the after set is expected once
		// one frame has handled them. Every flag must also be back at 0, so each flag acts only
		// once.
		SetVisible(before);
		foreach (string flag in flags.Split(' '))
			PlayerPrefs.SetInt(flag, 1);
		Run();
		Assert.Equal(after, Visible());
		Assert.All(flags.Split(' '), flag => Assert.Equal(0, Pref(flag)));
	}

	[Fact]
	public void AdMob_interstitial_shows_when_loaded_and_reloads_after_closing()
	{
		Levels.Ads();
		InterstitialAd ad = InterstitialAd.made.Single();
		AdsManager.Instance.ShowInterstitail();
		Assert.False(ad.onScreen);
		// The show request waits for the load, which one frame finishes. Closing starts a new
		// load, and once that load is done a show takes effect at once.
		Run();
		Assert.True(ad.onScreen);
		ad.Close();
		Assert.True(ad.loading);
		Run();
		Assert.False(ad.onScreen);
		AdsManager.Instance.ShowInterstitail();
		Assert.True(ad.onScreen);
	}

	[Fact]
	public void AdMob_interstitial_hidden_before_its_load_finishes_stays_hidden()
	{
		Levels.Ads();
		AdsManager.Instance.ShowInterstitail();
		AdsManager.Instance.HideAdmobInterstitial();
		// Two frames let the load finish, and the earlier hide must cancel the pending show.
		Run(2);
		Assert.True(InterstitialAd.made[0].IsLoaded());
		Assert.False(InterstitialAd.made[0].onScreen);
	}

	[Fact]
	public void Unity_ads_show_when_ready()
	{
		Levels.Ads();
		AdsManager.Instance.showUnityInterstital();
		Find<InitializeAds>().showUnityAd();
		Assert.Equal(new[] { "", "rewardedVideo" }, Advertisement.shown);
		Assert.False(InterstitialAd.made[0].onScreen);
	}

	[Fact]
	public void Unity_ad_not_ready_falls_back_to_the_AdMob_interstitial()
	{
		// This manager is built without Levels.Ads. It is expected to show no Unity ad and to fall
		// back to the interstitial loaded on the frame before.
		AdsManager ads = new GameObject("Ads").AddComponent<AdsManager>();
		ads.initAdmobInterstitial("id");
		Run();
		ads.showUnityInterstital();
		Assert.Empty(Advertisement.shown);
		Assert.True(InterstitialAd.made[0].onScreen);
	}

	[Fact]
	public void Ad_buttons_show_and_hide_through_the_manager()
	{
		Levels.Ads();
		InitializeAds buttons = Find<InitializeAds>();
		buttons.showAdmobBanner();
		buttons.showRectangle();
		buttons.showNativeRect();
		buttons.showBannerCSmart();
		Assert.Equal("banner rectangle native custom", Visible());
		buttons.hideAdmobBanner();
		buttons.hideAdmobRectangle();
		buttons.hideNativeRect();
		buttons.hideBannerCSmart();
		Assert.Equal("", Visible());
		buttons.showAdmobInterstitial();
		buttons.hideInterstitial();
		// Hiding right after a show request cancels it, and a second request after the load shows
		// at once.
		Run();
		Assert.False(InterstitialAd.made[0].onScreen);
		buttons.showAdmobInterstitial();
		Assert.True(InterstitialAd.made[0].onScreen);
	}
}
