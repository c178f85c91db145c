// Stand-ins for the ad services (Appodeal, Google Mobile Ads) and the store rating prompt (RatePlugin).
// No ad is fetched and no store is asked: showing only logs that it would happen.
namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public enum LogLevel { None, Debug, Verbose }

		public const int INTERSTITIAL = 3;

		public static void initialize(string appKey, int adTypes, bool hasConsent) { }

		public static void setLogLevel(LogLevel level) { }

		public static bool show(int adTypes)
		{
			UnityEngine.Debug.Log("Appodeal: interstitial shown");
			return true;
		}
	}
}

namespace GoogleMobileAds.Api
{
	/// <summary>Only the type: the game declares a field of it.</summary>
	public class InterstitialAd { }
}

public static class RatePlugin
{
	public static void show(string appId) { UnityEngine.Debug.Log("RatePlugin: rating prompt for " + appId); }
}
