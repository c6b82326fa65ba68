/*
 * Global holder of the top-level game state. SetState records the new state and runs its entry
 * work. Main and select call into the scene's GameBaseSystem, play loads the selected map record,
 * opens its stage scene and sends an analytics event, and intro does nothing. SetPortal and
 * SetBossPortal open a different stage directly without changing the state.
 */
using UnityEngine;

/// <summary>
/// Game system mgr.
/// </summary>
public class GameSystemMgr : XcSingleton<GameSystemMgr> {
	public enum eSTATE{
		intro,
		main,
		play,
		select,
	}
	private eSTATE m_state = eSTATE.intro;

	public eSTATE getState
	{
		get{ 
			return m_state;
		}
	}
	public void SetState( eSTATE _state)
	{
		m_state = _state;

		switch (_state) {
		case eSTATE.intro:					break;
		case eSTATE.main:					MonoSingletonBase< GameBaseSystem>.Instance.Start_Main();					break;
		case eSTATE.play:					Init_play ();					break;
		case eSTATE.select:					MonoSingletonBase<GameBaseSystem>.Instance.Start_Select();					break;
		}
	}

	void Init_play()
	{
		GameLogicMgr.Instance.SetMapRecord (GameInfoMgr.Instance.userData.getSelectUserIdx);
		GameBaseMgr.Instance.OpenStageScene (GameInfoMgr.Instance.userData.getSelectUserIdx);

		AnalyticsMgr.Instance.SendEvent_GamePlay ();
	}
	public void SetPortal()
	{
		// Candidates are every map except the currently selected one and boss maps; one is then
		// picked uniformly at random.
		System.Collections.Generic.List<int> idxList = new System.Collections.Generic.List<int> ();
		foreach (System.Collections.Generic.KeyValuePair<int, MapRecord> m in XcSingleton< TableMgr>.Instance.mapTable.getRecordList) {
			if( m.Key == GameInfoMgr.Instance.userData.getSelectUserIdx)
			{
				continue;
			}
			if( m.Value.boss)
			{
				continue;
			}
			idxList.Add( m.Key);
		}
		int randIdx = UnityEngine.Random.Range (0, idxList.Count);
		int useIdx = idxList [randIdx];
		GameLogicMgr.Instance.SetMapRecord (useIdx);
		GameBaseMgr.Instance.OpenStageScene (useIdx);
	}
	public void SetBossPortal()
	{
		GameLogicMgr.Instance.SetMapRecord (100);
		GameBaseMgr.Instance.OpenStageScene (100);
	}
}
