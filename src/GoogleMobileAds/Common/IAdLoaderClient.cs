/*
 * Loader client: LoadAd takes a request, and results arrive through the loaded or failed events.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
	interface IAdLoaderClient
	{
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
		void LoadAd(AdRequest request);
	}
}
