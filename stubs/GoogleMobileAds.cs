// Stand-in for the mobile ads plug-in, which can't be had here: no network and no real ad. An ad
// loads at once, and when shown the player closes it at once; each step is a line on standard output.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> AdLoaded, AdFailedToLoad, AdOpened, AdClosing, AdClosed, AdLeftApplication;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
			Engine.Log ("ad loaded " + adUnitId);
			AdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public bool IsLoaded () => loaded;

		public void Show () {
			Engine.Log ("ad shown");
			AdOpened?.Invoke (this, EventArgs.Empty);
			AdClosing?.Invoke (this, EventArgs.Empty);
			Engine.Log ("ad closed");
			AdClosed?.Invoke (this, EventArgs.Empty);
		}

		public void Destroy () {
			loaded = false;
			Engine.Log ("ad destroyed");
		}
	}
}
