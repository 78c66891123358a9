namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	using UnityEngine;

	/// <summary>
	/// Interface for internal client that interface with IGoogleMobileAdsClient.
	/// </summary>
	internal interface IGoogleMobileAdsBannerClient
	{
		/// <summary>
		/// Creates a banner view with the specified AdSize and position.
		/// </summary>
		void CreateBannerView(
			string adUnitId,
			AdSize adSize,
			AdPosition position);

		/// <summary>
		/// Loads an ad.
		/// </summary>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Shows the adview.
		/// </summary>
		void ShowBannerView();

		/// <summary>
		/// Hides the banner.
		/// </summary>
		void HideBannerView();

		/// <summary>
		/// Destroys the ad.
		/// </summary>
		void DestroyBannerView();
	}
}
