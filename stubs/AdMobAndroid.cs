// Stand-in for the AdMob Android plug-in: no ad network; each call is printed, and a requested
// interstitial is ready to show.
using System;

public enum AdMobAndroidAd { smartBanner }
public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid
{
	static bool requested;

	public static void init(string publisherId) { Console.WriteLine("admob: init " + publisherId); }

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Console.WriteLine("admob: banner " + type + " at " + placement);
	}

	public static void requestInterstital(string unitId)
	{
		requested = true;
		Console.WriteLine("admob: interstitial requested " + unitId);
	}

	public static bool isInterstitalReady() { return requested; }

	public static void displayInterstital()
	{
		requested = false;
		Console.WriteLine("admob: interstitial shown");
	}
}
