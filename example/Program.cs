// The host's part: the Unity player is not rebuilt, so this runs the game's levels on the stand-in's
// player loop and plays a short round with taps and keys, printing what each step shows.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

static class Program
{
	const float Frame = 0.125f;

	static void Main()
	{
		Levels.Register();
		Application.LoadLevel(0);
		Step("start", 2, null);
		Input.Tap(1125, 745);
		Step("tap Play", 1, null);
		Step("loading", 8, null);
		Step("6 s later", 40, null);
		// The bike selection screen is not here: it would set Bike_Num and load the race.
		PlayerPrefs.SetInt("Bike_Num", 1);
		Step("bike select", 4, null);
		Application.LoadLevel(2);
		Step("race loads", 2, null);
		GameObject control = GameObject.FindGameObjectWithTag("GameController");
		GameObject bike = control.GetComponent<GameControl>().bikes_[1];
		// The bike's controller is not here either: it would move the bike forward.
		Action ride = () => bike.transform.position += Vector3.forward * (40 * Time.deltaTime);
		Step("ride", 40, ride);
		Input.Press(KeyCode.Escape);
		Step("Escape", 2, ride);
		Input.Press(KeyCode.Escape);
		Step("Escape again", 1, ride);
		Step("ride", 80, ride);
		// As the bike's controller would at its crash.
		PlayerPrefs.SetFloat("HighScore", bike.transform.position.z / 200);
		control.SendMessage("Score");
		control.SendMessage("GameOver");
		Step("game over", 1, null);
		Input.Tap(200, 670);
		Step("tap Menu", 1, null);
		Step("0.5 s later", 5, null);
	}

	static void Step(string name, int frames, Action each)
	{
		for (int i = 0; i < frames; i++)
		{
			if (each != null)
				each();
			PlayerLoop.Run(Frame);
		}
		List<string> shown = new List<string>(), labels = new List<string>();
		foreach (BannerView b in BannerView.made)
			if (b.visible)
				shown.Add(b.size == AdSize.Banner ? "banner" : b.size == AdSize.MediumRectangle ? "rectangle" : b.size == AdSize.MediumNative ? "native" : "custom banner");
		foreach (InterstitialAd ad in InterstitialAd.made)
			if (ad.onScreen)
			{
				shown.Add("interstitial");
				ad.Close();
			}
		shown.AddRange(Advertisement.shown.ConvertAll(p => ("Unity ad " + p).Trim()));
		Advertisement.shown.Clear();
		foreach (GUI.Item item in GUI.drawn)
			if (item.kind == "Label")
				labels.Add(item.text.Trim());
		Console.WriteLine("{0,-13} level {1}, {2} drawn, labels [{3}], ads on screen [{4}]", name, Application.loadedLevel, GUI.drawn.Count, string.Join(", ", labels), string.Join(", ", shown));
	}
}
