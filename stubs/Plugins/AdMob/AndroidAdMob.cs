// Stand-in for the AdMob part of the Android native plug-in: a banner shows and hides; an interstitial
// loads on a later frame and shows.
public static class AndroidAdMob
{
	public static GoogleMobileAdInterface Client { get { return AndroidAdMobController.Instance; } }
}
