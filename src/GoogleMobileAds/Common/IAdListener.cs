namespace GoogleMobileAds.Common
{
	using UnityEngine;

	/// <summary>
	/// Interface for an Ad event listener.
	/// </summary>
	internal interface IAdListener
	{
		/// <summary>
		/// Invoked when an ad is received.
		/// </summary>
		void FireAdLoaded();

		/// <summary>
		/// Invoked when an ad request failed.
		/// </summary>
		void FireAdFailedToLoad(string message);

		/// <summary>
		/// Invoked when the user is about to return to the application after clicking on an ad.
		/// </summary>
		void FireAdOpened();

		/// <summary>
		/// Invoked just before the ad is about to close.
		/// </summary>
		void FireAdClosing();

		/// <summary>
		/// Invoked when the ad is closed.
		/// </summary>
		void FireAdClosed();

		/// <summary>
		/// Invoked when the user has left the app.
		/// </summary>
		void FireAdLeftApplication();
	}
}
