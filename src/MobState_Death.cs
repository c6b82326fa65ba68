/*
 * Handles a monster's death. Enter plays the death action, stops movement, clears buffs, and
 * records a target height one model size below the current one. Nothing moves until an
 * ANIMATION_STOP_RESULT message sets m_isDown. After that, each Update lowers the body and deletes
 * the entity once it reaches that height.
 */
using UnityEngine;

public class MobState_Death : MonsterFsm
{
	private float m_targetHeight;
	private bool m_isDown;
	//==============================================
	public MobState_Death(MonsterEntity _entity) : base(_entity) {
	}

	public override void Enter (MsgBase _msg)
	{
		base.Enter(_msg);		

		XcSingleton<ActionMgr>.Instance.DeathAction(getEntity);

		getEntity.getMover.Stop();
		getEntity.getBuffMgr.ClearBuffList();

		m_isDown = false;
		m_targetHeight = getEntity.getMover.getPos.y - getEntity.getModel.getSize;
	}

	public override void Update ()
	{
		base.Update ();

		if( m_isDown == false ) return;

		Vector3 pos = getEntity.getMover.getPos;

		// The sink speed is a quarter of the model size per second, so the drop of one size takes
		// about four seconds, e.g. size 2 sinks 0.5 units per second over 2 units.
		pos.y -= Time.deltaTime * getEntity.getModel.getSize * 0.25f;

		getEntity.getMover.SetPos( pos );

		if( pos.y <= m_targetHeight ) {
			XcSingleton<EntityMgr>.Instance.DeleteEntity( getEntity );
		}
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
		// Null messages are dropped before the base handler sees them.
		if( null == _msg ) return;

        base.SetMsg (_msg);

		if( _msg.msgType == eMSG_TYPE.ANIMATION_STOP_RESULT ) {
			m_isDown = true;
		}
	}
}
