/*
 * Holds the cloud-service state and runs multi-step cloud work as a queue of CloudState steps.
 * Each public entry point fills m_ActionList, runs the first step and removes it. When the service
 * callback reports back, UpdateAction_Success runs and removes the next step, while
 * UpdateAction_Failed or EndAction drops what is left and closes the loading image.
 * AchievementCloud records one achievement's ID, its position and whether it is unlocked, and
 * IsSuccess tests its rule against local game data.
 */
using UnityEngine;
using System.Collections.Generic;      //Generic List



public class AchievementCloud
{
	public enum eSTATE
	{
		on,
		off
	}
	public string id;
	public int index;
	public eSTATE state = eSTATE.off;

	public AchievementCloud( string _id, int _index, eSTATE _state = eSTATE.off )
	{
		id = _id;
		index = _index;
		state = _state;
	}

	/// <summary>
	/// The index picks the rule, and each test is strict: index 0 needs eat_peach above 1, indexes
	/// 1, 2 and 4 need their counters above 100, and index 3 needs GetHaveCount above 5. Any other
	/// index is never met.
	/// </summary>
	public bool IsSuccess()
	{
		switch( index )
		{
		case 0:	return ( XcSingleton<GameInfoMgr>.Instance.gameData.eat_peach > 1);
		case 1:	return ( XcSingleton<GameInfoMgr>.Instance.gameData.eat_mushroom > 100);
		case 2:	return ( XcSingleton<GameInfoMgr>.Instance.gameData.eat_gold > 100);
		case 3:	return ( XcSingleton<GameInfoMgr>.Instance.userData.GetHaveCount() > 5);
		case 4:	return ( XcSingleton<GameInfoMgr>.Instance.gameData.play_total_count > 100);
		}

		return false;
	}
}

/// <summary>
/// Default cloud service: it reports not logged in and ignores every request, so subclasses
/// override what their service supports.
/// </summary>
public class CloudBase : MonoBehaviour 
{
	public virtual void Init(){}

	public virtual bool IsLogin() { return false; }

	public virtual void Login(){}

	public virtual void ShowRanking(){}

	public virtual void ShowAchievement(){}

	public virtual void SetScore( long _score ){}

	public virtual void SetAchievement( string _achievement, float _percent = 100f ){}

	public virtual void LoadAchievements(){}

	public virtual void LoadScore(){}
	public virtual void LoadScoreList(){}

	public virtual void ReceivePlayerScore( long _rank, long _score ){}

	public virtual void WriteData(){}
	public virtual void ReadData(){}
}

public class CloudMgr : MonoBehaviour 
{
	private static CloudMgr m_instance = null;
	public static CloudMgr Instance
	{
		get
		{
			if( null == m_instance )
			{
				GameObject obj = new GameObject("CloudMgr");
				DontDestroyOnLoad(obj);
				// Awake runs inside AddComponent, before m_instance is set, so code reached from
				// Awake must not read Instance, or it would build a second object.
				m_instance = obj.AddComponent<CloudMgr>();
			}
			return m_instance;
		}
	}

	//achievement
	private SortedDictionary<string, AchievementCloud> m_achievementList = new SortedDictionary<string, AchievementCloud>();
	public SortedDictionary<string, AchievementCloud> getAchievementList { get { return m_achievementList; } }

	public CloudBase getCloudBase { get { return m_cloudBase; } }
	private CloudBase m_cloudBase;

	public long playerRank;
	public long playerScore;

	/// <summary>
	/// Index 0 is the next step to run.
	/// </summary>
	private List<CloudState> m_ActionList = new List<CloudState>();

	void Awake()
	{
		// The Play Games service is attached here, so m_cloudBase exists before Init or any other
		// call.
		m_cloudBase = gameObject.AddComponent<AndroidCloud_Native>();
	}

	public void Init()
	{
		m_cloudBase.Init();
	}

	public void Login()
	{
		m_ActionList.Clear();
		m_ActionList.Add( new Cloud_login() );
		m_ActionList.Add( new Cloud_LoadAchievement() );

		// Each step is removed only after its ActionLogic returns, so this scheme expects the
		// completion callback to arrive later. Here the connect step runs now, and
		// Cloud_LoadAchievement waits for the success callback.
		m_ActionList[0].ActionLogic();
		m_ActionList.RemoveAt(0);
	}

	public void SaveData()
	{
		if( true == m_cloudBase.IsLogin() )
		{
			m_ActionList.Clear();
			m_ActionList.Add( new Cloud_SaveData() );
			m_ActionList[0].ActionLogic();
			m_ActionList.RemoveAt( 0 );
		}
	}
	public void LoadData()
	{
		if( true == m_cloudBase.IsLogin() )
		{
			XcSingleton<UIMsgBoxMgr>.Instance.OpenLoadingImg();
			m_ActionList.Clear();
			m_ActionList.Add( new Cloud_LoadData() );

			m_ActionList[0].ActionLogic();
			m_ActionList.RemoveAt(0);
		}
	}

	public void ShowAchievement()
	{
		if( true == m_cloudBase.IsLogin() )
			m_cloudBase.ShowAchievement();
		else
			m_cloudBase.Login();
	}
	public void ShowRanking()
	{
		if( true == m_cloudBase.IsLogin() )
			m_cloudBase.ShowRanking();
		else
			m_cloudBase.Login();
	}

	public void SetScore( int _score )
	{
		if( false == m_cloudBase.IsLogin() )
			return;
		
		m_cloudBase.SetScore( _score );
	}

	public void SetAchievemt(string _key, float _percent)
	{
		if( false == m_cloudBase.IsLogin() )
			return;
		
		if( false == m_achievementList.ContainsKey( _key ) )
			return;

		m_cloudBase.SetAchievement( m_achievementList[ _key ].id, _percent );
	}

	public void GameResult()
	{
		if( true == m_cloudBase.IsLogin() )
		{
			m_ActionList.Clear();

			//score ranking
			if( XcSingleton<GameInfoMgr>.Instance.serverScore < XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore )
				m_ActionList.Add( new Cloud_SetScore( XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore ) );

			//achievement
			SortedDictionary<string, AchievementCloud>.Enumerator it = m_achievementList.GetEnumerator();

			// Queues an unlock for each achievement that is still off and whose rule is met.
			// Entries come in ID order, not index order, because the dictionary is sorted by key.
			while( true == it.MoveNext() )
			{
				if( AchievementCloud.eSTATE.on == it.Current.Value.state )
					continue;
				if( false == it.Current.Value.IsSuccess() )
					continue;

				m_ActionList.Add( new Cloud_SetAchievement ( it.Current.Value.id, 100f ) );
			}

			if( m_ActionList.Count > 0 )
			{
				m_ActionList[0].ActionLogic();
				m_ActionList.RemoveAt(0);
			}
		}
	}

	public void LoadAchievements()
	{
		if( false == m_cloudBase.IsLogin() )
			return;

		m_cloudBase.LoadAchievements();
	}

	public void EndAction()
	{
		XcSingleton<UIMsgBoxMgr>.Instance.CloseLoadingImg();
		m_ActionList.Clear();
	}

	public void UpdateAction_Success()
	{
		// With nothing left, the chain is complete, so the loading image opened by LoadData is
		// closed.
		if( m_ActionList.Count <= 0 )
		{
			XcSingleton<UIMsgBoxMgr>.Instance.CloseLoadingImg();
			return;
		}

		m_ActionList[0].ActionLogic();
		m_ActionList.RemoveAt(0);
	}

	public void UpdateAction_Failed()
	{
		XcSingleton<UIMsgBoxMgr>.Instance.CloseLoadingImg();

		m_ActionList.Clear();
	}
}
