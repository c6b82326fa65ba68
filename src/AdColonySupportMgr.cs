 /*
  * Lazily created, scene-persistent wrapper around the AdColony SDK that configures one app and
  * one zone, plays a video on request, and credits gold when a shown video finishes. Init must run
  * before ShowVideo, because the zone string stays empty until Init copies it in.
  */
 using UnityEngine;
using UnityEngine.UI;



public class AdColonySupportMgr : MonoBehaviour 
{

	private static AdColonySupportMgr m_instance = null;
	public static AdColonySupportMgr Instance
	{
		get
		{
			if( null == m_instance )
			{
				GameObject obj = new GameObject("AdColonySupportMgr");
				DontDestroyOnLoad(obj);
				m_instance = obj.AddComponent<AdColonySupportMgr>();
			}
			return m_instance;
		}
	}

	// REPLACE WITH YOUR OWN APP ID AND ZONE STRING
	private string appId_Android = "YOUR_ANDROID_APP_ID";
	private string zoneString_Android = "YOUR_ANDROID_ZONE_ID";

	private string appId_Ios = "YOUR_IOS_APP_ID";
	private string zoneString_Ios = "YOUR_IOS_ZONE_ID";

	private string appId = string.Empty;
	private string zoneString = string.Empty;

	// Use this for initialization
	public void Init ()
	{
		// Only the Android pair is copied into the active fields, and the zone list handed to
		// Configure has exactly one entry.
		appId = appId_Android;
		zoneString = zoneString_Android;
		AdColony.Configure("1.1", appId, new string[]{zoneString});  
		AdColony.OnVideoStarted = OnVideoStarted;
		AdColony.OnVideoFinished = OnVideoFinished;
	}

	// Use this for initialization
	void Start () 
	{
	}

	void OnVideoStarted()
	{
	}

	void OnVideoFinished(bool ad_shown)
	{
		// Gold is granted only when the SDK reports the ad as shown, and SaveFile follows AddGold
		// so the reward is written out.
		if( false == ad_shown )
			return;

		XcSingleton<GameInfoMgr>.Instance.gameData.AddGold(GameDefine.givegold_unityad);
		XcSingleton<GameInfoMgr>.Instance.gameData.SaveFile();
	}

	public bool ShowVideo()
	{
		// With no video available in the zone this returns false without trying; otherwise it
		// passes on the SDK's own result.
		if (AdColony.IsVideoAvailable(zoneString))
		{  
			return AdColony.ShowVideoAd(zoneString);
		}  

		return false;
	}
}
