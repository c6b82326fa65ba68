/*
 * Puts a monster into its failed pose. Enter stops movement and plays the failed action through
 * ActionMgr, and the other overrides only defer to the base state.
 */
using UnityEngine;

public class MobState_Failed : MonsterFsm
{
	//==============================================
	public MobState_Failed(MonsterEntity _entity) : base(_entity) {
	}
	
	public override void Enter (MsgBase _msg)
	{
        base.Enter(_msg);

        getEntity.getMover.Stop();
        XcSingleton<ActionMgr>.Instance.FailedAction(getEntity);
	}
	
	public override void Update ()
	{
		base.Update ();
	}

	
	public override void End ()
	{
		base.End ();
	}

	// hit action
	public void HitAction() {
	}
	
	public override void SetMsg (MsgBase _msg)
	{
		base.SetMsg(_msg);
	}
}
