// Stand-in for the AdMob part of the Android native plug-in: a banner shows and hides; an interstitial
// loads on a later frame and shows.
public interface GoogleMobileAdBanner
{
	/// <summary>True while the banner is shown (it shows as soon as it is made).</summary>
	bool ShowOnLoad { get; }
	void Show();
	void Hide();
}
