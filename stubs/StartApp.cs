// Stand-in for the StartApp ad service's Unity wrapper: no ad network is here. An ad is readied by loadAd, and showAd
// notes a ready ad on the console and uses it up.
namespace StartApp {

	public static class StartAppWrapper {
		static bool ready;

		public static void loadAd () { ready = true; }

		public static void showAd () {
			if (ready)
				UnityEngine.Debug.Log("ad shown");
			ready = false;
		}

		/// <summary>No ad service is here to take the Back press.</summary>
		public static bool onBackPressed (string gameObjectName) { return false; }
	}
}
