/*
 * A one-shot action state. Enter stops the monster and plays its action animation, and the
 * animation-stop message returns it to IDLE. Null messages are dropped before the base handler
 * sees them.
 */
using UnityEngine;

//=============================
// 몬스터 : 행동 상태 
//=============================
public class MonState_Action : MonsterFsm
{
	//==============================================
	public MonState_Action(MonsterEntity _entity) : base(_entity) {
		
	}
	
	public override void Enter (MsgBase _msg)
	{
		base.Enter(_msg);

		getEntity.getMover.Stop();

		XcSingleton<ActionMgr>.Instance.ActionAction(getEntity);
	}
	
	public override void Update ()
	{
		base.Update ();
	}

	
	public override void End ()
	{
		base.End ();
	}
	
	public override void SetMsg (MsgBase _msg)
	{
		if( null == _msg ) return;

		base.SetMsg(_msg);

		if( _msg.msgType == eMSG_TYPE.ANIMATION_STOP_RESULT ) {
			getEntity.SetState (eENTITY_FSM.IDLE, null);
		}
	}
}
