// Stand-in for the ad services: Unity Ads (UnityEngine.Advertisements) and Prime31's AdMob plug-in. They print what they
// would show; a requested interstitial arrives at once, and a video is always ready.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool IsReady() => true;
		public static void Show() => Debug.Log("ad: video shown");
	}
}

namespace Prime31 {
	public enum AdMobAndroidAd { smartBanner }
	public enum AdMobAdPlacement { TopCenter }

	public static class AdMobAndroidManager {
		public static event Action interstitialReceivedAdEvent;
		internal static void Received() => interstitialReceivedAdEvent?.Invoke();
	}

	public static class AdMobAndroid {
		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) =>
			UnityEngine.Debug.Log("ad: banner " + type + " at " + placement);

		public static void hideBanner(bool shouldHide) => UnityEngine.Debug.Log(shouldHide ? "ad: banner hidden" : "ad: banner shown");

		public static void requestInterstital(string adUnitId) {
			UnityEngine.Debug.Log("ad: interstitial requested");
			AdMobAndroidManager.Received();
		}

		public static void displayInterstital() => UnityEngine.Debug.Log("ad: interstitial shown");
	}
}
