namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	using UnityEngine;

	/// <summary>
	/// Interface for internal client that interface with IGoogleMobileAdsClient.
	/// </summary>
	internal interface IGoogleMobileAdsInterstitialClient
	{
		/// <summary>
		/// Creates an interstitial ad.
		/// </summary>
		void CreateInterstitialAd(string adUnitId);

		/// <summary>
		/// Loads an ad.
		/// </summary>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Gets whether an ad has already been loaded.
		/// </summary>
		/// <returns><c>true</c>, if ad is loaded, <c>false</c> otherwise.</returns>
		bool IsLoaded();

		/// <summary>
		/// Shows the interstitial ad.
		/// </summary>
		void ShowInterstitial();

		/// <summary>
		/// Destroys the interstitial.
		/// </summary>
		void DestroyInterstitial();
	}		
}
