// Stand-in for the mobile ad service. There is no ad network here: LoadAd reports that no ad could
// be loaded, and IsLoaded is false, so the game's own branch for a missing ad runs.
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad network is available here" });
		}

		public bool IsLoaded() => false;

		public void Show() { }

		public void Destroy() { }
	}
}
