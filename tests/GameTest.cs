using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time, each on a new scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	static readonly string[] adNames = { "banner", "rectangle", "native", "custom" };

	protected GameTest()
	{
		PlayerLoop.Reset();
		InitializeAds.initializeOnce = true;
	}

	protected static void Run(int frames = 1)
	{
		for (int i = 0; i < frames; i++)
			PlayerLoop.Run(0.125f);
	}

	protected static void Tap(float x, float y)
	{
		Input.Tap(x, y);
		Run();
	}

	protected static void Press(KeyCode key)
	{
		Input.Press(key);
		Run();
	}

	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	protected static bool Drawn(Texture texture) { return GUI.drawn.Exists(item => item.texture == texture); }
	protected static string[] Labels() { return GUI.drawn.Where(item => item.kind == "Label").Select(item => item.text.Trim()).ToArray(); }

	// The banners on screen, in the order that InitializeAds makes them.
	protected static string Visible()
	{
		return string.Join(" ", adNames.Where((name, i) => BannerView.made[i].visible));
	}

	protected static void SetVisible(string names)
	{
		for (int i = 0; i < adNames.Length; i++)
			BannerView.made[i].visible = names.Split(' ').Contains(adNames[i]);
	}

	protected static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
}
