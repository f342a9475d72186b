// Stand-ins for the ads SDKs: ConsoliAds and its utilities, and the types that the Google Mobile
// Ads and UnionAssets plug-in interfaces name. No ad is shown; calls print what they were asked.
using System;

public class ConsoliAds {
	public static readonly ConsoliAds Instance = new ConsoliAds ();

	// The store page on which to rate the app.
	public string RateUsURL () { return "https://store.example/store/apps/details?id=com.sniper.deer.hunting"; }
}

public static class ConsoliPELDERIXUtills {
	public static void logScreen (string name) { Console.WriteLine ("logScreen " + name); }
	public static void removeAds () { Console.WriteLine ("removeAds"); }
}

namespace GoogleMobileAds.Api {
	public class AdRequest { }
	public class AdSize { }
	public class AdPosition { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }
}

namespace UnionAssets.FLE {
	public class CEvent { }
}
