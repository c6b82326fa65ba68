/*
 * A summoning state in which the monster bites and calls up a helper. On entry without a summon it
 * stops, plays the bite action, and turns toward a point at look distance on the side away from
 * its target. When the animation-stop message arrives, it asks the player-around spawner for a
 * monster of its group at that point, sized from its own model. It stores the result in
 * m_createEntity and returns to IDLE. Once m_createEntity is set, later entries skip the bite and
 * Update sends the monster straight to IDLE.
 */
using UnityEngine;

//=============================
// 몬스터 : 땅 속에서 물기 상태 
//=============================
public class MobState_Spawn : MonsterFsm
{
	/// <summary>
	/// The monster summoned by this state; non-null means later entries skip the bite.
	/// </summary>
	EntityBase m_createEntity;
	
	//==============================================
	public MobState_Spawn (MonsterEntity _entity) : base(_entity) {
		
	}
	
	public override void Enter (MsgBase _msg)
	{
		base.Enter(_msg);

		getEntity.getMover.Stop();
		
		if (null == m_createEntity) {
			XcSingleton<ActionMgr>.Instance.BiteAction(getEntity);
			
			// This needs a target. The vector runs from the target to this monster, so the point
			// lies away from it, e.g. a target 3 units west with look distance 5 gives a point 5
			// units east.
			Vector3 position = getEntity.getMover.getPos - getEntity.getEntityAttack.getTargetEntity.getMover.getPos;
			position = getEntity.getMover.getPos + position.normalized * getEntity.getLookDistance;
			getEntity.getMover.SetTargetRot(position);
		}
	}
	
	public override void Update ()
	{
		base.Update ();
		
		if (null != m_createEntity) {
			getEntity.SetState(eENTITY_FSM.IDLE, null);
		}
	}
	
	public override void End ()
	{
		base.End ();
	}
	
	public override void SetMsg (MsgBase _msg)
	{
		base.SetMsg(_msg);

		if( _msg.msgType == eMSG_TYPE.ANIMATION_STOP_RESULT ) {
			// The facing point is recomputed because the target may have moved during the
			// animation.
			if (null != getEntity.getEntityAttack.getTargetEntity) {
				Vector3 position = getEntity.getMover.getPos - getEntity.getEntityAttack.getTargetEntity.getMover.getPos;
				position = getEntity.getMover.getPos + position.normalized * getEntity.getLookDistance;
				//////////////////////////////////////////////////////////////////////////////////////////
				// 몬스터 소환 하기

				m_createEntity = MonoSingletonBase<SpawnManager>.Instance.playerAroundSpawn.SpawnMonster(getMonsterEntity.getMonsterRecord.mobGroupIdx, position, getEntity.getModel.getSize);
				
				getEntity.getMover.SetTargetRot(position);
			}
			
			// The state ends on the animation stop even when there is no target and nothing is
			// summoned.
			getEntity.SetState(eENTITY_FSM.IDLE, null);
		}
	}
}
