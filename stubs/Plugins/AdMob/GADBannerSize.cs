// Stand-in for the AdMob part of the Android native plug-in: a banner shows and hides; an interstitial
// loads on a later frame and shows.
public enum GADBannerSize
{
	BANNER
}
