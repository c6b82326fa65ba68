/*
 * A pass-through state that returns the monster to IDLE on its first Update after entry.
 */
using UnityEngine;

public class MobState_HitEnd : MonsterFsm
{
	public MobState_HitEnd(MonsterEntity _entity) : base(_entity) {
	}

	public override void Enter (MsgBase _msg)
	{
		base.Enter(_msg);
	}

	public override void Update ()
	{
		base.Update ();

		getEntity.SetState(eENTITY_FSM.IDLE, null);
	}

	public override void SetMsg (MsgBase _msg)
	{
		base.SetMsg(_msg);
	}
}
