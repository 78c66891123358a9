/*
 * Keeps the interstitial and banner ad objects on one object that survives scene loads, and other
 * scripts reach it through the "AdDirector" tag by calling GetScript. Start sets both unit ids,
 * then two seconds later Recreate builds an interstitial and loads it through Request, unless the
 * "noads" pref is 1. Request uses whatever interstitial Recreate last created, so Recreate has to
 * run before it.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

using GoogleMobileAds.Api;

public class AdDirector : MonoBehaviour {

	public InterstitialAd interstitial;
	public BannerView bannerView;

	public string adUnit;
	public string adBannerUnit;

	public int adAfterRetries;
	public int adHowManyRetries;



	private void Awake() {
		// Keeping this object across scene loads lets the banner and interstitial persist while
		// scenes change.
		DontDestroyOnLoad(this.gameObject);
	}

	private void Start () {


		adUnit = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		adBannerUnit = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

		adHowManyRetries = 0;

		Invoke("Recreate",2);

	}



	public void Request(){
		// Create an empty ad request.

		AdRequest request = new AdRequest.Builder()
					.Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
	public void Recreate(){
		int noads = PlayerPrefs.GetInt("noads");
		if(noads==1){
			return;
		}
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnit);
		Request();
	}

	/// <summary>
	/// Returns null when no object carries the tag, so callers have to check the result before
	/// using it.
	/// </summary>
	public static AdDirector GetScript() {
		GameObject gameobject = GameObject.FindGameObjectWithTag("AdDirector");
		
		if (gameobject == null) {
			return null;
		}
		AdDirector adDirector = (AdDirector)gameobject.GetComponent("AdDirector");
		return adDirector;
	}

}
