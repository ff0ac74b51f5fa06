using GoogleMobileAds.Api;
using UnityEngine;

public class AdScript : MonoBehaviour {
	private BannerView bannerAd;

	private void Start() {
		showBannerAd();
	}

	private void showBannerAd() {
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		// Listed test devices get test ads rather than live ones.
		AdRequest request = new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice("00000000000000000000000000000000")		// insert device id for testing
			.Build();
		bannerAd = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);			// Choose position accordingly
		bannerAd.LoadAd(request);
	}

	/// <summary>
	/// Call only after Start; until then bannerAd is null and this throws.
	/// </summary>
	public void deleteTestAd() {
		bannerAd.Destroy();
	}

	// Update is called once per frame
	private void Update() {

	}
}
