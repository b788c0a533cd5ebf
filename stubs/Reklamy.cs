// Stand-in for the ad service: rewarded video, interstitial and banner. No ad is ready unless a
// test's own call makes one ready.
using UnityEngine;

namespace Reklamy {
	public static class AdService {
		/// <summary>The reward of the ready rewarded video, or 0 when none is ready.</summary>
		static float nagroda;
		public static bool interstitialReady, bannerReady;
		public static bool RewardedVideoReady { get { return nagroda > 0; } }
		public static void LoadRewardedVideo(float reward) { nagroda = reward; }
		/// <summary>Shows the ready video and gives its reward, once.</summary>
		public static float ShowRewardedVideo() {
			float r = nagroda;
			nagroda = 0;
			if (r > 0) Engine.Loguj("rewarded video: " + r);
			return r;
		}
		public static void ShowInterstitial() { if (interstitialReady) { interstitialReady = false; Engine.Loguj("interstitial"); } }
		public static void ShowBanner() { if (bannerReady) Engine.Loguj("banner"); }
	}
}
