// Stand-ins for the ad (MoPubAds), analytics (GoogleAnalytics, AGameUtils) and mail and store-link
// services: none is rebuilt, each only logs what was asked. Nothing here buys the remove-ads
// purchase: PlayerPrefs "removeads" stays unpaid.
using UnityEngine;

public static class MoPubAds
{
	public static string _interstitialOnGpEndId = "interstitial-game-end";

	public static void loadAd(string adUnitId) { Debug.Log("[ads] load " + adUnitId); }

	public static void showAd(string adUnitId) { Debug.Log("[ads] show " + adUnitId); }

	public static void showBanner() { Debug.Log("[ads] show banner"); }
}

public enum GameAnalytics_Views { GameOver }

public class GoogleAnalytics
{
	public static GoogleAnalytics instance = new GoogleAnalytics();

	public void SendlogForView(GameAnalytics_Views view) { Debug.Log("[analytics] view " + view); }
}

public static class AGameUtils
{
	public static void LogAnalyticEvent(string name) { Debug.Log("[analytics] " + name); }

	public static void SendFeedbackMail() { Debug.Log("[mail] feedback mail"); }

	public static void rateUsLink() { Debug.Log("[store] rate-us link"); }
}
