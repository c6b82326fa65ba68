// Stand-in for the AdMob part of the Android native plug-in: a banner shows and hides; an interstitial
// loads on a later frame and shows; neither loads before the controller is set up with its unit ID.
using System;
using UnityEngine;

public class AndroidAdMobController : GoogleMobileAdInterface
{
	static AndroidAdMobController s_instance;
	public static AndroidAdMobController Instance { get { return s_instance ?? (s_instance = new AndroidAdMobController()); } }

	public event Action OnInterstitialLoaded;
	public event Action OnInterstitialOpened;

	string m_bannerUnitId;
	string m_interstitialUnitId;

	class Banner : GoogleMobileAdBanner
	{
		public bool Loaded;
		public bool ShowOnLoad { get; private set; }

		public void Show()
		{
			if (!Loaded)
				return;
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
		m_bannerUnitId = adUnitId;
		EngineHost.Output("[ad] admob ready");
	}

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		var banner = new Banner { Loaded = null != m_bannerUnitId };
		if (!banner.Loaded)
			EngineHost.Output("[ad] banner failed to load: admob not set up");
		banner.Show();
		return banner;
	}

	public void SetInterstisialsUnitID(string id) { m_interstitialUnitId = id; }

	public void LoadInterstitialAd()
	{
		if (null == m_interstitialUnitId)
		{
			EngineHost.Output("[ad] interstitial failed to load: no unit ID");
			return;
		}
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
