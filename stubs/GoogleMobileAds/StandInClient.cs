// Stand-in for the ad service's client: no network. A load succeeds at once, and each create, load
// and show writes one line with the ad unit.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common {

	internal class StandInClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient {
		private string kind;
		private string adUnitId;
		private bool loaded;

		public StandInClient(string kind){
			this.kind = kind;
		}

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position){
			this.adUnitId = adUnitId;
			Write("created at " + position);
		}

		public void CreateInterstitialAd(string adUnitId){
			this.adUnitId = adUnitId;
			Write("created");
		}

		public void LoadAd(AdRequest request){
			loaded = true;
			Write("loaded");
		}

		public bool IsLoaded(){
			return loaded;
		}

		public void ShowInterstitial(){
			Write("shown");
		}

		public void ShowBannerView(){
			Write("shown");
		}

		public void HideBannerView(){
			Write("hidden");
		}

		public void DestroyBannerView(){
			Write("destroyed");
		}

		public void DestroyInterstitial(){
			Write("destroyed");
		}

		private void Write(string what){
			Debug.Log("ad " + kind + " " + what + " " + adUnitId);
		}
	}
}
