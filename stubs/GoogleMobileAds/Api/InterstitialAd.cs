// Stand-in for the Google Mobile Ads plugin's interstitial ad. There is no ad service: LoadAd
// loads at once with no network, and Show prints one line and uses the ad up.
using System;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		private bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Console.WriteLine("interstitial shown");
			loaded = false;
		}

		public void Destroy()
		{
			loaded = false;
		}
	}
}
