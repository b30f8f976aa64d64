// Stand-in for the ad services: Unity Ads (UnityEngine.Advertisements) and Prime31's AdMob plug-in. They print what they
// would show; a requested interstitial arrives at once, and a video is always ready and ends at once, watched to the
// end unless a test sets another result.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static ShowResult result = ShowResult.Finished;
		public static bool IsReady() => true;

		public static void Show(ShowOptions options) {
			Debug.Log("ad: video shown, " + result);
			options.resultCallback(result);
		}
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
