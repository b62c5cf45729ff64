// Stand-in for the StartApp ad service: no network. An ad shows only after a load, and the ads
// shown are counted for the host to read.
namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool initialized, loaded;
		public static int adsShown;

		public static void init () { initialized = true; }
		public static void loadAd () { loaded = initialized; }

		public static void showAd ()
		{
			if (loaded) adsShown++;
			loaded = false;
		}
	}
}
