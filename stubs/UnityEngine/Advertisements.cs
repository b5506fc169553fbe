// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is ready once initialized, and showing
// one prints that it was shown.
namespace UnityEngine.Advertisements {

	public static class Advertisement {

		static bool initialized;

		public static bool isSupported {
			get { return true; }
		}

		public static void Initialize (string gameId, bool testMode) {
			initialized = true;
		}

		public static bool isReady () {
			return initialized;
		}

		public static void Show () {
			System.Console.WriteLine ("Unity ad shown");
		}
	}
}
