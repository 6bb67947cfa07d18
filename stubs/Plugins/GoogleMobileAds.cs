// Stand-in for the Google Mobile Ads SDK (an ad service is not rebuilt): the banner and the
// interstitial load at once and report what they show or hide.
using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		AdRequest() { }
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly IGoogleMobileAdsBannerClient client = new LocalAdClient();
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { client.CreateBannerView(adUnitId, adSize, position); }
		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public void Show() { client.ShowBannerView(); }
		public void Hide() { client.HideBannerView(); }
		public void Destroy() { client.DestroyBannerView(); }
	}

	public class InterstitialAd
	{
		readonly IGoogleMobileAdsInterstitialClient client = new LocalAdClient();
		public InterstitialAd(string adUnitId) { client.CreateInterstitialAd(adUnitId); }
		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public bool IsLoaded() { return client.IsLoaded(); }
		public void Show() { client.ShowInterstitial(); }
		public void Destroy() { client.DestroyInterstitial(); }
	}

	/// <summary>The device side of the ads: loads at once, shows by reporting.</summary>
	class LocalAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		string unit; bool loaded; AdPosition position;
		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { unit = adUnitId; this.position = position; }
		public void CreateInterstitialAd(string adUnitId) { unit = adUnitId; }
		/// <summary>
		/// Loading finishes at once and always succeeds, so IsLoaded is true right after LoadAd;
		/// the real SDK loads in the background and can fail.
		/// </summary>
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void ShowBannerView() { Engine.Report("ad: banner shown at " + position); }
		public void HideBannerView() { Engine.Report("ad: banner hidden"); }
		public void DestroyBannerView() { loaded = false; }
		public void ShowInterstitial() { Engine.Report("ad: interstitial shown"); loaded = false; }
		public void DestroyInterstitial() { loaded = false; }
	}
}
