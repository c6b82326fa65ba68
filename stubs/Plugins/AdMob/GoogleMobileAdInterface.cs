// Stand-in for the AdMob part of the Android native plug-in: a banner shows and hides; an interstitial
// loads on a later frame and shows.
using System;

public interface GoogleMobileAdInterface
{
	event Action OnInterstitialLoaded;
	event Action OnInterstitialOpened;
	void SetInterstisialsUnitID(string id);
	void LoadInterstitialAd();
	void ShowInterstitialAd();
}
