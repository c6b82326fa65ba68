/*
 * Decides whether a monster preparing to attack should strike. Enter plays the run action at the
 * rotation animation speed. Each Update falls back to IDLE in several cases: the target is dead,
 * already being hit, or stunned now or next; the monster is an item, gold, peach or gold_change
 * category; or the pair stands farther apart than their attack distances combined. Otherwise it
 * moves to HIT when the target passes AiBase.IsSightDetect, called with 30.0, or sits within the
 * target's own attack distance. Failing both, it turns toward the target.
 */
using UnityEngine;

// 히트 준비
public class MobState_HitReady : MonsterFsm
{
	public MobState_HitReady(MonsterEntity _entity) : base(_entity) {
		
	}
	
	public override void Enter (MsgBase _msg)
	{
		base.Enter(_msg);
		
		XcSingleton<ActionMgr>.Instance.RunAction(getEntity, getEntity.rotAniSpeed);
	}
	
	public override void Update ()
	{
		base.Update ();
		
		if (!EntityBase.IsLife(getEntity.getEntityAttack.getTargetEntity)) {
			getEntity.SetState(eENTITY_FSM.IDLE, null);
			return;
		}
		
		// A target that is already mid-hit or stunned is not attacked again.
		if (getEntity.getEntityAttack.getTargetEntity.isHitState ||
		    getEntity.getEntityAttack.getTargetEntity.getFsmMgr.getCurState == eENTITY_FSM.STUN ||
		    getEntity.getEntityAttack.getTargetEntity.getFsmMgr.getNextState == eENTITY_FSM.STUN) {
			getEntity.SetState(eENTITY_FSM.IDLE, null);
			return;
		}
		
		if(getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.item || 
		   getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.gold ||
		   getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.peach ||
		   getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.gold_change) {
			getEntity.SetState(eENTITY_FSM.IDLE, null);
			return;
		}
		float dist = MathUtil.GetDistance(getEntity.getMover.getPos, getEntity.getEntityAttack.getTargetEntity.getMover.getPos);
		
		// The reach is the sum of both attack distances, e.g. distances 2 and 3 allow up to 5
		// units, and at 5.1 the monster gives up.
		if (getEntity.getEntityAttack.getTargetEntity.getAttackDistance + getEntity.getAttackDistance < dist) {
			getEntity.SetState(eENTITY_FSM.IDLE, null);
			return;
		}
		
		Vector3 normal = (getEntity.getEntityAttack.getTargetEntity.getMover.getPos - getEntity.getMover.getPos).normalized;
		
		// 시각에 들어오면
		if (AiBase.IsSightDetect(getEntity.getMover.getPos, getEntity.getMover.getRot,
		                         getEntity.getEntityAttack.getTargetEntity.getMover.getPos, 30.0f)) {
			getEntity.SetState(eENTITY_FSM.HIT, null);
		} else if (dist <= getEntity.getEntityAttack.getTargetEntity.getAttackDistance) {
			getEntity.SetState(eENTITY_FSM.HIT, null);
		} else {
			// The turn is capped at rotSpeed times the frame time, so facing the target takes
			// several frames and the sight check is retried each one.
			getEntity.getMover.SetRot(Mover.GetRotateY(getEntity.getMover.getRot, normal, getEntity.getMover.getMover.getRotSpeed * Time.deltaTime));
		}
    }
	
	public override void End ()
	{
		base.End ();
	}
	
	/// <summary>
	/// Messages are ignored here, and the base handler is not called.
	/// </summary>
	public override void SetMsg (MsgBase _msg) {
		
	}
}
