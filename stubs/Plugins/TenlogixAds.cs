// Stand-in of the ad and analytics SDK (SelteMex.TenlogixAds), not the SDK: it shows no ads and
// sends nothing; each call prints one line saying what it was asked.
using UnityEngine;

namespace SelteMex {

	public static class TenlogixAds {
		const string adsRemovedKey = "TenlogixAds.adsRemoved";

		static void say (string what) {
			Debug.Log ("TenlogixAds: " + what);
		}

		public static void logScreen (string screen) { say ("screen " + screen); }

		/// <summary>The removed flag is kept in PlayerPrefs.</summary>
		public static bool areAllAdsRemoved () { return PlayerPrefs.GetInt (adsRemovedKey) == 1; }

		public static void removeAllAds () {
			PlayerPrefs.SetInt (adsRemovedKey, 1);
			say ("all ads removed");
		}

		public static void getInterestitial (string placement) { showAd ("interstitial", placement); }

		public static void getExitAd (string placement) { showAd ("exit ad", placement); }

		static void showAd (string kind, string placement) {
			say (areAllAdsRemoved () ? kind + " " + placement + " not shown, ads are removed" : kind + " " + placement + " shown");
		}

		public static void destroyBanners () { say ("banners destroyed"); }

		public static void sendAppInvite (string subject, string text) { say ("app invite sent: " + subject + " / " + text); }

		public static void onApplicationQuit () { say ("application quit"); }

		public static void onApplicationPause (bool isPaused) { say (isPaused ? "application paused" : "application resumed"); }

		public static void onApplicationResume () { say ("application resumed"); }
	}
}
