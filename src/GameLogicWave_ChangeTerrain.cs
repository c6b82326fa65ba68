/*
 * Terrain-change sub-state of the wave state. On entry it pauses spawning and logic and clears
 * monsters and effects. It also sets the wave index and camera size from the player's level record
 * and rescales map objects through the owning wave state. Update waits three seconds before moving
 * on.
 */
using UnityEngine;

public class GameLogicWave_ChangeTerrain : BaseFsm
{

	private float m_time = 0;
	private GameLogicWave m_gameLogicWave;
	public GameLogicWave_ChangeTerrain( GameLogicWave _logicWave)
	{
		m_gameLogicWave = _logicWave;
	}
	public override void Enter (MsgBase _msg)
	{			
		base.Enter (_msg);  
		// Without a spawn manager, entry stops here and leaves the timer and pause flags
		// unchanged.
		if (null == SpawnManager.Instance) {
			return;
		}
		m_time = 0;

		SpawnManager.Instance.SetPause (true);
		GameLogicMgr.Instance.SetPause (true);


		EntityMgr.Instance.MonsterClear ();
		EffectMgr.Instance.Clear ();
		// Entry assumes a player exists, since the level record is read from it.
		GameLogicMgr.Instance.SetWaveIdx ( GameLogicMgr.Instance.getPlayer.getUserData.expData.getLevelRecord.mapname);

		CameraMgr.Instance.SetSize (GameLogicMgr.Instance.getPlayer.getUserData.expData.getLevelRecord.cameraSize);
		m_gameLogicWave.ObjectSize ();
	}
	public override void Update ()
	{
		base.Update ();
		// With no player the timer does not advance, so the state waits.
		if (null == GameLogicMgr.Instance.getPlayer) {
			return;
		}
		m_time += Time.deltaTime;
		// After 3 seconds, a boss wave on a boss map goes to the boss state, which resumes
		// spawning itself. Otherwise spawning resumes and play starts.
		if (m_time >= 3.0f) {
			
			GameLogicMgr.Instance.SetPause (false);
			if( true == GameLogicMgr.Instance.isBossWave)
			{
				if( true == GameLogicMgr.Instance.getMapRecord.boss)
				{
			 		GameLogicMgr.Instance.getLogicMgr.SetState (eLOGIC_STATE.boss);
					return;
				}
			}
			SpawnManager.Instance.SetPause (false);
			GameLogicMgr.Instance.getLogicMgr.SetState (eLOGIC_STATE.play);
		}
	}
	public override void End ()
	{
		base.End ();
	}
}
