using UnityEngine;
using System.Runtime.CompilerServices;

using GoogleMobileAds.Api;


public class AdBannerScript : MonoBehaviour {

	private AdDirector adDirector;

	private void Awake() {
		adDirector = AdDirector.GetScript();
	}

	private void Start () {

		// GetInt returns 0 for a missing key, so the banner loads unless noads was set to 1. The
		// director keeps the one banner across scene loads, so a reloaded scene adds no other.
		int noads = PlayerPrefs.GetInt("noads");
		if(noads==1 || adDirector.bannerView != null){
			return;
		}
		// Initialize a BannerView.
		BannerView bannerView = new BannerView(adDirector.adBannerUnit, AdSize.Banner, AdPosition.Bottom);
		adDirector.bannerView = bannerView;
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
					.Build();
		
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}
}
