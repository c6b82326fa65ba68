/*
 * Boss introduction state, stepped from LateUpdate through a small sequence. It waits half a
 * second and pans the camera from the player to the boss. It then waits while the boss plays its
 * spawn state, pans back, and hands over to play. Two TargetValue helpers ease camera x and z,
 * with their value, target and duration reset at each pan, while y follows the player. If the
 * player or the boss is gone during the first pan, it goes straight to play.
 */
using UnityEngine;

public class GameLogicWave_Boss : BaseFsm
{
	public enum eSTATE
	{
		show_ui,
		move_camera_boss,
		look_camera_boss,
		move_camera_player
	}
	private float m_lookTime= 0.0f;
	private float m_time = 0.0f;
	/// <summary>
	/// Enter resets this to show_ui, so the initial value only matters before the first Enter.
	/// </summary>
	private eSTATE m_state = eSTATE.move_camera_boss;
	private TargetValue m_targetX = new TargetValue();
	private TargetValue m_targetZ = new TargetValue();
	public GameLogicWave_Boss()
	{

	}
	
	public override void Enter (MsgBase _msg)
	{
		base.Enter (_msg);
		SpawnManager.Instance.SetPause (false);
		GameLogicMgr.Instance.SetPause (false);
		m_lookTime = 0;
		m_time = 0;
		m_state = eSTATE.show_ui;
	}
	void UpdateShowUI()
	{
		if( null == GameLogicMgr.Instance.getPlayer)
		{
			GameLogicMgr.Instance.getLogicMgr.SetState(eLOGIC_STATE.play);
			return ;
		}
		m_time += Time.deltaTime;
		if( m_time < 0.5f)
		{
			return ;
		}
		// If there is no boss, the state still advances, and the next step sends the logic to
		// play.
		m_state = eSTATE.move_camera_boss;
		MonsterEntity monEnt = GameLogicMgr.Instance.getBossEntity as MonsterEntity;
		if (null == monEnt) {
			return;
		}
		
		m_targetX.SetValue(GameLogicMgr.Instance.getPlayer.getMover.getPos.x);
		m_targetX.SetTarget( monEnt.getMover.getPos.x);
		
		m_targetZ.SetValue(GameLogicMgr.Instance.getPlayer.getMover.getPos.z);	
		m_targetZ.SetTarget( monEnt.getMover.getPos.z);
		
		// The pan to the boss lasts 0.7 seconds; the return pan lasts 0.9.
		m_targetX.SetTime(0.7f);
		m_targetZ.SetTime(0.7f);
	}
	void UpdateMoveCameraBoss()
	{
		if( null == GameLogicMgr.Instance.getPlayer)
		{
			GameLogicMgr.Instance.getLogicMgr.SetState(eLOGIC_STATE.play);
			return ;
		}
		if( null == GameLogicMgr.Instance.getBossEntity)
		{
			GameLogicMgr.Instance.getLogicMgr.SetState(eLOGIC_STATE.play);
			return;
		}
		if( null == Camera.main)
		{
			return ;
		}
		
		m_targetX.Update();
		m_targetZ.Update();
		
		CameraMgr.Instance.SetBossCameraPosition(new Vector3 (m_targetX.getValue,GameLogicMgr.Instance.getPlayer.getMover.getPos.y, m_targetZ.getValue));       
		// Until both axes arrive and the boss is idle, the camera keeps being set each frame; only
		// then does the boss enter its spawn state.
		if (!m_targetX.isMoveing && !m_targetZ.isMoveing && GameLogicMgr.Instance.getBossEntity.IsCurState(eENTITY_FSM.IDLE)) {
			m_state = eSTATE.look_camera_boss;
			GameLogicMgr.Instance.getBossEntity.SetState( eENTITY_FSM.BOSS_SPAWN, null);
	
		}
	}
	
	void UpdateMoveCameraPlayer()
	{
		m_targetX.Update();
		m_targetZ.Update();
		
		CameraMgr.Instance.SetBossCameraPosition(new Vector3 (m_targetX.getValue,GameLogicMgr.Instance.getPlayer.getMover.getPos.y, m_targetZ.getValue));       
		if (!m_targetX.isMoveing && !m_targetZ.isMoveing) {
			
			GameLogicMgr.Instance.getLogicMgr.SetState(eLOGIC_STATE.play);
		}
	}
	
	void UpdateLookCameraBoss()
	{

		// Waits for the boss to leave BOSS_SPAWN, then pans from the boss's position back to where
		// the player is now.
		if (!GameLogicMgr.Instance.getBossEntity.IsCurState(eENTITY_FSM.BOSS_SPAWN)) {
			
			m_targetX.SetValue (GameLogicMgr.Instance.getBossEntity.getMover.getPos.x);
			m_targetX.SetTarget (GameLogicMgr.Instance.getPlayer.getMover.getPos.x);
			
			m_targetZ.SetValue (GameLogicMgr.Instance.getBossEntity.getMover.getPos.z);	
			m_targetZ.SetTarget (GameLogicMgr.Instance.getPlayer.getMover.getPos.z);
			
			m_targetX.SetTime (0.9f);
			m_targetZ.SetTime (0.9f);
			m_state = eSTATE.move_camera_player;
		}
	}
	
	
	public override void LateUpdate ()
	{
		base.LateUpdate ();
		switch (m_state) {
		case eSTATE.show_ui:		UpdateShowUI();		break;
		case eSTATE.move_camera_boss:		UpdateMoveCameraBoss();		break;
		case eSTATE.look_camera_boss:		UpdateLookCameraBoss();		break;
		case eSTATE.move_camera_player: UpdateMoveCameraPlayer(); 	break;
		}
	}
	public override void End ()
	{
		base.End ();
	}
}
