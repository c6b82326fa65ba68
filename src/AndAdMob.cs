/*
 * Android AdMob component that shows a bottom-centre banner and an interstitial. The interstitial
 * ready flag is raised by the loaded callback and lowered by the opened callback, so OpenPopup
 * shows an ad only after a load has completed.
 */
using UnityEngine;


public class AndAdMob : AdMobBase
{
	private GoogleMobileAdBanner banner1 = null;
	private bool IsInterstisialsAdReady = false;

	public override void Init()
	{
		banner1 = AndroidAdMobController.Instance.CreateAdBanner( TextAnchor.LowerCenter, GADBannerSize.BANNER );
		AndroidAdMob.Client.LoadInterstitialAd();
	}

	public override void Open()
	{
		// With no banner yet, Init creates one first, so Open can be called before any explicit
		// Init.
		if( null == banner1 )
		{
			if( null == banner1 )
				Init();
			
			if( null != banner1 )
				banner1.Show();
		}
		else
			banner1.Show();
	}

	public override bool IsShow()
	{
		if( null == banner1 )
			return false;		

		// Reports the banner's ShowOnLoad setting, and false while no banner exists.
		return banner1.ShowOnLoad;
	}

	public override void Close()
	{
		if( null != banner1 )
			banner1.Hide();
	}

	public override void OpenPopup()
	{
		// A call while no interstitial is ready only requests a load; the ad appears on a later
		// call, after OnInterstisialsLoaded has set the flag.
		if( true == IsInterstisialsAdReady )
			AndroidAdMob.Client.ShowInterstitialAd();
		else
			AndroidAdMob.Client.LoadInterstitialAd();
	}

	// Awake runs inside AddComponent, so the controller and unit ID are set before the manager calls Init.
	void Awake()
	{
		// Init AdMob
		AndroidAdMobController.Instance.Init( XcSingleton<GameInfoMgr>.Instance.GetBannerIdx() );

		// Interstisials
		AndroidAdMob.Client.SetInterstisialsUnitID( XcSingleton<GameInfoMgr>.Instance.GetInterstitialIdx() );
		AndroidAdMob.Client.LoadInterstitialAd();
		AndroidAdMob.Client.OnInterstitialLoaded += OnInterstisialsLoaded;
		AndroidAdMob.Client.OnInterstitialOpened += OnInterstisialsOpen;

	}

	void OnInterstisialsLoaded()
	{
		IsInterstisialsAdReady = true;
	}

	void OnInterstisialsOpen()
	{
		IsInterstisialsAdReady = false;
	}

	void Update()
	{
		
	}
}
