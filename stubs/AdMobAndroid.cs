// Stand-in for the Android AdMob plugin, which is not to be had here: it shows no ad, and
// createBanner writes one line saying which banner was asked for and where.
using System;

public enum AdMobAndroidAd { phone320x50 }

public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid
{
	public static void init (string publisherId)
	{
	}

	public static void createBanner (AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Console.WriteLine ("AdMob banner " + type + " at " + placement);
	}
}
