// Stand-in for the ad plugin's public classes, which can't be had here. BannerView and
// InterstitialAd hand each call to the stand-in client in StandInClient.cs; nothing goes to a network.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {

	public class AdRequest {

		public class Builder {
			public AdRequest Build(){
				return new AdRequest();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class BannerView {
		private IGoogleMobileAdsBannerClient client = new StandInClient("banner");

		public BannerView(string adUnitId, AdSize adSize, AdPosition position){
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request){
			client.LoadAd(request);
		}
	}

	public class InterstitialAd {
		private IGoogleMobileAdsInterstitialClient client = new StandInClient("interstitial");

		public InterstitialAd(string adUnitId){
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request){
			client.LoadAd(request);
		}

		public bool IsLoaded(){
			return client.IsLoaded();
		}

		public void Show(){
			client.ShowInterstitial();
		}
	}
}
