// Plain stand-ins for the services that the game calls and that are not rebuilt here: the AdMob ad
// SDK (GoogleMobileAds.Api), Unity Ads (UnityEngine.Advertisements) and Unity's Social API. Not the
// vendors' code: only the members that the game calls. No ad is fetched and nobody signs in; each
// call is recorded for the host to read, and an interstitial's load finishes at the end of the next
// frame.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static readonly List<string> initialized = new List<string>();
		public static void Initialize(string appId) { initialized.Add(appId); }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(), MediumRectangle = new AdSize(), MediumNative = new AdSize(), CustomSBanner = new AdSize();
	}

	public enum AdPosition { TopLeft, TopRight, BottomRight }

	public class BannerView
	{
		public static readonly List<BannerView> made = new List<BannerView>();
		public readonly string adUnitId;
		public readonly AdSize size;
		public readonly AdPosition position;
		public bool loaded, visible = true;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.size = size;
			this.position = position;
			made.Add(this);
		}

		public void LoadAd(AdRequest request) { loaded = true; }
		public void Show() { visible = true; }
		public void Hide() { visible = false; }
	}

	public class InterstitialAd
	{
		public static readonly List<InterstitialAd> made = new List<InterstitialAd>();
		public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed;
		public readonly string adUnitId;
		public bool onScreen;
		bool loaded;
		int loadingSince = -1;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
			made.Add(this);
		}

		public bool loading { get { return loadingSince >= 0; } }
		public void LoadAd(AdRequest request) { loadingSince = UnityEngine.PlayerLoop.frameCount; }
		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			onScreen = true;
		}

		// Host: the player closes the ad on screen.
		public void Close()
		{
			if (!onScreen)
				return;
			onScreen = false;
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}

		internal static void FinishLoads()
		{
			foreach (InterstitialAd ad in made.ToArray())
				if (ad.loading && ad.loadingSince < UnityEngine.PlayerLoop.frameCount)
				{
					ad.loadingSince = -1;
					ad.loaded = true;
					if (ad.OnAdLoaded != null)
						ad.OnAdLoaded(ad, EventArgs.Empty);
				}
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static string gameId { get; private set; }
		public static bool isInitialized { get { return gameId != null; } }
		// Host: the placements shown, "" for the default one.
		public static readonly List<string> shown = new List<string>();

		public static void Initialize(string gameId) { Advertisement.gameId = gameId ?? ""; }
		public static bool IsReady() { return isInitialized; }
		public static bool IsReady(string placementId) { return isInitialized; }
		public static void Show() { shown.Add(""); }

		public static void Show(string placementId, ShowOptions options)
		{
			shown.Add(placementId);
			options.resultCallback(ShowResult.Finished);
		}

		internal static void Reset()
		{
			gameId = null;
			shown.Clear();
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static readonly List<KeyValuePair<string, long>> reports = new List<KeyValuePair<string, long>>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			reports.Add(new KeyValuePair<string, long>(board, score));
			callback(true);
		}
	}
}
