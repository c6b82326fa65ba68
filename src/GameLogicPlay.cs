/*
 * Play state of the logic state machine. On entry it unpauses spawning and game logic. Each frame
 * it polls the joystick, adds to the play time, and switches to the result state with a loss once
 * the player is dead. Joystick moves become player movement relative to the camera, and small
 * moves count as a stop.
 */
using UnityEngine;

public class GameLogicPlay : BaseFsm
{
	public GameLogicPlay()
	{
	}

	public override void Enter (MsgBase _msg)
	{
		SetMsg (_msg);
		SpawnManager.Instance.SetPause (false);
		GameLogicMgr.Instance.SetPause (false);
	}
	public override void Update ()
	{
		base.Update ();
		if (null != UIPlayDlg.Instance) {
			UIPlayDlg.Instance.UpdateJoystick ();
		}
		if( !EntityBase.IsLife( GameLogicMgr.Instance.getPlayer) )
		{
			GameLogicMgr.Instance.SetResult( false);
			GameLogicMgr.Instance.getLogicMgr.SetState(eLOGIC_STATE.result);
		}
		GameLogicMgr.Instance.SetPlayTime( GameLogicMgr.Instance.getPlayTime + Time.deltaTime);
	}

	public override void End ()
	{
		base.End ();

	}
	public override void OnJoystickMove (Vector2 _direct, float _delta)
	{
		base.OnJoystickMove (_direct, _delta);
		// A deflection of 0.2 or less is treated as a release, so slight stick drift stops the
		// run.
		if (_delta <= 0.2f) {
			OnJoystickStop();
			return;
		}
		
		UserEntity user = GameLogicMgr.Instance.getPlayer;
		if (!EntityBase.IsLife (user)) {
			return; 
		}
		if (user.getFsmMgr.getNextState == eENTITY_FSM.BE_HIT) {
			return; 
		}
		bool is_state = user.IsCurState (eENTITY_FSM.IDLE) || user.IsCurState (eENTITY_FSM.RUN) || user.isHitState;
		if (!is_state) {
			return; 
		}
		// The stick's x/y become world x/z rotated by the camera. Zeroing y then keeps a tilted
		// camera from pushing the player vertically, and normalizing makes the direction
		// independent of stick length.
		Vector3 dir = Camera.main.transform.rotation *  new Vector3( _direct.x, 0,_direct.y);
		if (GameLogicMgr.Instance.isKeyInverse) {
			dir *= -1.0f;
		}
		dir.y = 0;
		dir.Normalize ();
		Vector3 pos = user.getMover.getPos + dir *  Time.deltaTime * user.getMover.getMover.getMoveSpeed;
		
		if (user.getFsmMgr.getNextState != eENTITY_FSM.RUN && user.getFsmMgr.getCurState != eENTITY_FSM.RUN && !user.isHitState) {
			
			user.SetState(eENTITY_FSM.RUN,null);
			
		}
		if (_delta >= 1.0f) {
			user.getModel.SetShowDust(true);
		} else {
			user.getModel.SetShowDust(false);
		}
		// Speed scales with deflection: at _delta 0.5 the player moves at half of record speed
		// times the level's speed rate; at 1.0 or more, dust is also shown.
		user.getMover.getMover.SetOrgMoveSpeed (user.getRecord.moveSpeed * user.getUserData.expData.getLevelRecord.chaspeedrate * _delta);
		user.getAnimation.SetAniSpeed (user.moveAniSpeed);
		user.getMover.SetMove (pos);
	}
	public override void OnJoystickStop ()
	{
		base.OnJoystickStop ();
		
		UserEntity user = GameLogicMgr.Instance.getPlayer;
		if (!EntityBase.IsLife (user)) {
			return; 
		}
		user.getModel.SetShowDust(false);
		if (user.getFsmMgr.getCurState == eENTITY_FSM.RUN) {
			user.getFsmMgr.SetState (eENTITY_FSM.IDLE);
		}
	}
}
