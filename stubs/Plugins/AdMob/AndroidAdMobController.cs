// Stand-in for the AdMob part of the Android native plug-in: a banner shows and hides; an interstitial
// loads on a later frame and shows.
using System;
using UnityEngine;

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
