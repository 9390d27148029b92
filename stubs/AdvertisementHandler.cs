// Stand-in of the game's ad service (AdvertisementHandler): it keeps and prints whether ads are enabled and shown;
// no ad network is reached.
using System;

public static class AdvertisementHandler
{
	public static bool enabled, shown;

	public static void EnableAds() { enabled = true; Console.WriteLine("Ads enabled"); }
	public static void DisableAds() { enabled = false; Console.WriteLine("Ads disabled"); }
	public static void ShowAds() { shown = true; Console.WriteLine("Ads shown"); }
	public static void HideAds() { shown = false; Console.WriteLine("Ads hidden"); }
}
