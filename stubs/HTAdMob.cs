// Stands in for the HTAdMob ad plug-in: prints the ads it would show and keeps whether the banner shows.
using System;

public static class HTAdMob {
	public static bool bannerShown, interLoaded;

	public static void LoadBanner() => Say("banner loaded");
	public static void ShowBanner() { bannerShown = true; Say("banner shown"); }
	public static void HideBanner() { bannerShown = false; Say("banner hidden"); }
	public static void LoadInterAd() { interLoaded = true; Say("interstitial loaded"); }
	public static void ShowInterAd() {
		if (interLoaded) Say("interstitial shown");
		interLoaded = false;
	}

	static void Say(string what) => Console.WriteLine("ad: " + what);
}
