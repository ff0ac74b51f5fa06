/*
 * Initializes Google Mobile Ads in Awake, then loads a bottom banner in Start, since Unity runs
 * every Awake before any Start. Each requestRegularAd call creates a new interstitial that shows
 * itself once loaded. The banner is kept in bannerview so OnDestroy can destroy it.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdMobManager : MonoBehaviour
{
    BannerView bannerview;
    [SerializeField] string appID = "YOUR_ADMOB_APP_ID";
    [SerializeField] string bannerID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    [SerializeField] string regularID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	public GameObject gameOverText;

	public void Awake()
    {
        MobileAds.Initialize(appID);
    }
    public void Start()
    {
        requestBannerAd();
    }
	
	public void onClickShowRegularAd()
    {
        requestRegularAd();
    }
    public void requestRegularAd() {
        InterstitialAd interstitial = new InterstitialAd(regularID);
        AdRequest adRequest = new AdRequest.Builder().Build();
        // The handler is attached before LoadAd so that the loaded event shows this same
        // interstitial.
        interstitial.OnAdLoaded += (sender, args) => interstitial.Show();
        interstitial.LoadAd(adRequest);

    }
    //banner ad
    public void requestBannerAd() {
        bannerview = new BannerView(bannerID,AdSize.Banner,AdPosition.Bottom);
        AdRequest adRequest = new AdRequest.Builder().Build();
        bannerview.LoadAd(adRequest);

    }

    public void OnDestroy()
    {
        bannerview.Destroy();
    }

}
