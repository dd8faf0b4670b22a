// Stand-ins for the ad networks (AdMob, Chartboost, Unity Ads): they print what they load and show.
using System;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class AdRequest {
		public bool childDirected;

		public class Builder {
			bool childDirected;

			public Builder TagForChildDirectedTreatment(bool tag) {
				childDirected = tag;
				return this;
			}

			public AdRequest Build() { return new AdRequest { childDirected = childDirected }; }
		}

		public override string ToString() { return childDirected ? "child-directed request" : "request"; }
	}

	public class BannerView {
		string adUnitId;
		AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { Console.WriteLine("AdMob banner " + adUnitId + " loads at " + position + ", " + request); }
		public void Show() { Console.WriteLine("AdMob banner shown at " + position); }
		public void Hide() { Console.WriteLine("AdMob banner hidden"); }
	}

	public class InterstitialAd {
		string adUnitId;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { Console.WriteLine("AdMob interstitial " + adUnitId + " loads, " + request); }
		public void Show() { Console.WriteLine("AdMob interstitial " + adUnitId + " shown"); }
	}
}

namespace ChartboostSDK {
	public enum CBLocation { Default }

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) { Console.WriteLine("Chartboost interstitial cached at " + location); }
		public static void showInterstitial(CBLocation location) { Console.WriteLine("Chartboost interstitial shown at " + location); }
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isSupported = true;
		static bool ready;

		/// <summary>Ready once given a non-empty game id.</summary>
		public static void Initialize(string gameId) {
			// Ready here at once for any non-empty id, with no network step; real Unity Ads report
			// ready only after an ad has loaded.
			ready = !string.IsNullOrEmpty(gameId);
			Console.WriteLine("Unity Ads initialized with '" + gameId + "'");
		}

		public static bool IsReady() { return ready; }
		public static void Show() { Console.WriteLine("Unity Ads ad shown"); }
	}
}
