/*
 * Lazily created, scene-persistent front for Google Analytics on Android: Init starts tracking
 * with a tracker ID, Start reports the home screen view, and SendEvent_GamePlay reports the latest
 * and best scores as one event.
 */
using UnityEngine;


public class AnalyticsMgr : MonoBehaviour 
{

	private static AnalyticsMgr m_instance = null;
	public static AnalyticsMgr Instance
	{
		get
		{
			if( null == m_instance )
			{
				GameObject obj = new GameObject("AnalyticsMgr");
				DontDestroyOnLoad(obj);
				m_instance = obj.AddComponent<AnalyticsMgr>();
			}
			return m_instance;
		}
	}

	// Use this for initialization
	public void Init () 
	{
		AndroidGoogleAnalytics.Instance.StartTracking();
		AndroidGoogleAnalytics.Instance.SetTrackerID( "UA-XXXXXXXX-X" );
	
	}

	void Awake () 
	{

	}

	// Use this for initialization
	void Start () 
	{
		AndroidGoogleAnalytics.Instance.SendView ("Home Screen");
	}

	public void SendEvent( string _category, string _action, string _label )
	{
		AndroidGoogleAnalytics.Instance.SendEvent( _category, _action, _label );
	}

	public void SendEvent_GamePlay()
	{
		// Example: a score of 42 with a best of 100 sends action "score : 42" and label "best
		// score : 100" under category "game_play".
		SendEvent( "game_play", "score : "+XcSingleton<GameInfoMgr>.Instance.gameData.getScore, "best score : "+XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore );
	}
}
