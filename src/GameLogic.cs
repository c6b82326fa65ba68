/*
 * Per-frame driver that forwards Update and LateUpdate to GameLogicMgr once the spawn, terrain and
 * play-dialog singletons all exist. The pause flag is fixed at Start from whether the game is in
 * the play state, and only Update honours it.
 */
using UnityEngine;

public class GameLogic : MonoBehaviour {
	public bool isInit = false;
	private bool m_isPause = false;

	// Use this for initialization
	void Start () {
		m_isPause = !( GameSystemMgr.Instance.getState == GameSystemMgr.eSTATE.play);
	}
	
	// Update is called once per frame
	void Update () {
		if (true == m_isPause) {
			return ;
		}
		if (null == SpawnManager.Instance) {
			return;
		}
		
		if (null == TerrainMgr.Instance) {
			return;
		}
		
		if( null == UIPlayDlg.Instance)
		{
			return;	
		}
		
		
		// Begin runs once, on the first frame that all three singletons are ready.
		if( false == isInit)
		{		
			
			GameLogicMgr.Instance.Begin();			
			isInit = true;
			
		}
		GameLogicMgr.Instance.Update();
	}
	void LateUpdate()
	{

		
		if (null == SpawnManager.Instance) {
			return;
		}		
		if (null == TerrainMgr.Instance) {
			return;
		}
		
		
		
		if( null == UIPlayDlg.Instance)
		{
			return;	
		}
		GameLogicMgr.Instance.LateUpdate();
	}
}
