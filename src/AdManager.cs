/*
 * Holds one banner ad and one interstitial ad for the whole game. Awake creates and loads both,
 * keeps the object alive across scene loads, and hides the banner until ShowBannerAd is called.
 * Instance returns the copy already in the scene, or makes a new object whose Awake then does this
 * setup.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour {

  private BannerView bannerView;
  private InterstitialAd interstitial;
  private static AdManager _instance;

  public static AdManager Instance
  {
      get 
      {
          if (_instance == null) {
              _instance = FindObjectOfType(typeof(AdManager)) as AdManager;
              if(_instance == null) {
                  _instance = new GameObject("AdManager").AddComponent<AdManager>();
              }
          }
           return _instance;
      }
  }

	// Use this for initialization
	void Awake () {
    	InitializeInterstitialAd();
    	InitializeBannerAd();
    	DontDestroyOnLoad(gameObject);
      // This must run after InitializeBannerAd, because that call is what sets bannerView. The
      // banner loads but stays hidden.
      bannerView.Hide();
	}

  private void InitializeBannerAd() {
    string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    this.bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
    AdRequest request = new AdRequest.Builder().Build();
    this.bannerView.LoadAd(request);
  }

  //インタースティシャル型 インスタンスの作成
  private void InitializeInterstitialAd() {
    string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
    interstitial = new InterstitialAd(adUnitId);
    AdRequest request = new AdRequest.Builder().Build();
    interstitial.LoadAd(request);
  }

  //インタースティシャル型の広告を表示
  public void ShowInterstitialAd() {
    // An ad is shown only when it has loaded and the save-data check also returns true.
    if (interstitial.IsLoaded() && Game.SaveData.Progress.AdManagerInterstitialAdCount()) {
      interstitial.Show();
      // A shown interstitial is used up, so the next one is requested at once.
      InitializeInterstitialAd();
    }
  }
  public void ShowBannerAd() {
    if (bannerView != null) {
      bannerView.Show();
    }
  }

  public void HideBannerAd() {
    if (bannerView != null) {
      bannerView.Hide();
    }
  }

}
