/*
 * Keeps one interstitial ad alive across scene loads and gives other scripts a static Instance to
 * reach it. Start loads the first ad, showAd shows it once it has loaded, and newRequest swaps in
 * a freshly loaded ad.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdMob : MonoBehaviour {
	
	public GoogleMobileAds.Api.InterstitialAd interstitial;	
	
	/// <summary>
	/// Assigned only in Start, so a caller such as OnFinish.Start needs this object's Start to have
	/// run first.
	/// </summary>
	public static AdMob Instance { get; set; }
	private bool show;
	
	public int countDead;
		
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
		Instance = this;
		
		interstitial = new GoogleMobileAds.Api.InterstitialAd("YOUR_AD_UNIT_ID");
		interstitial.LoadAd(new GoogleMobileAds.Api.AdRequest.Builder().Build());
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void showAd(){
		
		// A show request made before loading finishes is dropped, not queued.
		if(interstitial.IsLoaded()) {
			interstitial.Show();
		}
	}
	
	public void newRequest(){
		
		// The old ad is destroyed before the field is replaced, so the next showAd uses the new
		// one.
		interstitial.Destroy();
		interstitial = new GoogleMobileAds.Api.InterstitialAd("YOUR_AD_UNIT_ID");
		interstitial.LoadAd(new GoogleMobileAds.Api.AdRequest.Builder().Build());
		
	}
	
}
