// Stand-ins for the ad SDKs the game calls: Unity Ads, Heyzap, StartApp, AdMob, Vungle and
// AppLovin. Nothing goes over the network: each network keeps one "an ad is loaded" flag, which
// its init, load, fetch or preload call sets and its show or play call clears, printing a line.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		static bool loaded;

		/// <summary>
		/// Marks an ad ready at once; in Unity Ads, Initialize only starts a load over the network,
		/// so IsReady turns true later.
		/// </summary>
		public static void Initialize(string gameId) {
			loaded = true;
		}

		public static bool IsReady() {
			return loaded;
		}

		public static void Show() {
			Console.WriteLine("ad: Unity Ads video shown");
			loaded = false;
		}
	}
}

namespace Heyzap {

	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int options) {
			HZInterstitialAd.Fetch();
		}
	}

	public static class HZInterstitialAd {
		static bool loaded;

		public static void Fetch() {
			loaded = true;
		}

		public static bool IsAvailable() {
			return loaded;
		}

		public static void Show() {
			Console.WriteLine("ad: Heyzap interstitial shown");
			loaded = false;
		}
	}
}

namespace StartApp {

	public static class StartAppWrapper {
		static bool loaded;

		public static void init() {
			loaded = true;
		}

		public static void loadAd() {
			loaded = true;
		}

		public static void showAd() {
			Console.WriteLine(loaded ? "ad: StartApp interstitial shown" : "ad: StartApp has no ad loaded");
			loaded = false;
		}

		public static void showSplash() {
			Console.WriteLine("ad: StartApp splash shown");
		}
	}
}

namespace admob {

	public enum AdPosition { TOP_CENTER, TOP_RIGHT, MIDDLE_LEFT }

	public class AdSize {
		public static readonly AdSize Banner = new AdSize(320, 50);

		public AdSize(int width, int height) {
		}
	}

	public class Admob {
		static readonly Admob instance = new Admob();
		bool loaded;
		readonly HashSet<string> banners = new HashSet<string>();

		public static Admob Instance() {
			return instance;
		}

		public void initAdmob(string bannerId, string interstitialId) {
			loaded = true;
		}

		public void loadInterstitial() {
			loaded = true;
		}

		public bool isInterstitialReady() {
			return loaded;
		}

		public void showInterstitial() {
			Console.WriteLine("ad: AdMob interstitial shown");
			loaded = false;
		}

		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName) {
			if (banners.Add(instanceName)) {
				Console.WriteLine("ad: AdMob banner " + instanceName + " shown at " + position);
			}
		}

		public void removeBanner(string instanceName) {
			if (banners.Remove(instanceName)) {
				Console.WriteLine("ad: AdMob banner " + instanceName + " removed");
			}
		}
	}
}

public static class Vungle {
	static bool loaded;

	public static void init(string appId, string[] placements) {
		loaded = true;
	}

	public static void loadAd(string placementId) {
		loaded = true;
	}

	/// <summary>
	/// The placement id is ignored and one flag serves every placement, unlike Vungle, which tracks
	/// each placement's ad apart.
	/// </summary>
	public static bool isAdvertAvailable(string placementId) {
		return loaded;
	}

	public static void playAd(string placementId) {
		Console.WriteLine("ad: Vungle ad played");
		loaded = false;
	}
}

public static class AppLovin {
	static bool loaded;

	public static void SetSdkKey(string key) {
	}

	public static void InitializeSdk() {
		loaded = true;
	}

	public static void PreloadInterstitial() {
		loaded = true;
	}

	public static bool IsIncentInterstitialReady() {
		return loaded;
	}

	public static void ShowInterstitial() {
		Console.WriteLine("ad: AppLovin interstitial shown");
		loaded = false;
	}
}
