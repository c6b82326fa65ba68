// Stand-in for the AdMob part of the Android native plug-in (AndroidAdMobController, AndroidAdMob.Client,
// GoogleMobileAdBanner): a banner shows and hides; an interstitial loads on a later frame and shows.
using System;
using UnityEngine;

public enum GADBannerSize
{
	BANNER
}

public interface GoogleMobileAdBanner
{
	/// <summary>True while the banner is shown (it shows as soon as it is made).</summary>
	bool ShowOnLoad { get; }
	void Show();
	void Hide();
}

public interface GoogleMobileAdInterface
{
	event Action OnInterstitialLoaded;
	event Action OnInterstitialOpened;
	void SetInterstisialsUnitID(string id);
	void LoadInterstitialAd();
	void ShowInterstitialAd();
}

public class AndroidAdMobController : GoogleMobileAdInterface
{
	static AndroidAdMobController s_instance;
	public static AndroidAdMobController Instance { get { return s_instance ?? (s_instance = new AndroidAdMobController()); } }

	public event Action OnInterstitialLoaded;
	public event Action OnInterstitialOpened;

	class Banner : GoogleMobileAdBanner
	{
		public bool ShowOnLoad { get; private set; }

		public void Show()
		{
			ShowOnLoad = true;
			EngineHost.Output("[ad] banner shown");
		}

		public void Hide()
		{
			ShowOnLoad = false;
			EngineHost.Output("[ad] banner hidden");
		}
	}

	public void Init(string adUnitId)
	{
		EngineHost.Output("[ad] admob ready");
	}

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		var banner = new Banner();
		banner.Show();
		return banner;
	}

	public void SetInterstisialsUnitID(string id) { }

	public void LoadInterstitialAd()
	{
		PluginCallbacks.Later(() =>
		{
			EngineHost.Output("[ad] interstitial loaded");
			if (null != OnInterstitialLoaded)
				OnInterstitialLoaded();
		});
	}

	public void ShowInterstitialAd()
	{
		EngineHost.Output("[ad] interstitial shown");
		PluginCallbacks.Later(() =>
		{
			if (null != OnInterstitialOpened)
				OnInterstitialOpened();
		});
	}
}

public static class AndroidAdMob
{
	public static GoogleMobileAdInterface Client { get { return AndroidAdMobController.Instance; } }
}
