/*
 * Carries out a monster's attack on its current target. The constructor wires an AiHit logic whose
 * callback, HitAction, pushes the target into BE_HIT and records this monster as the hit source.
 * Enter picks the default skill, starts its hit action, and hands AiHit that action's attackTime
 * as its trigger time. The animation-stop message moves the monster to END_HIT. End then acts only
 * if the hit landed: against the player it snapshots the player's data and carried objects into
 * GameLogicMgr, and for portal categories it triggers the matching scene change. In other cases it
 * deletes the attacked target.
 */
using UnityEngine;

//=============================
// 몬스터 : 공격관련 
//=============================
public class MobState_Hit : MonsterFsm
{
	// 액션 관련
	protected ActionLogic m_actionLogic;
	private AiHit m_aiHit;
	
	//==============================================
	public MobState_Hit(MonsterEntity _entity) : base(_entity) {
		// AiHit is registered with the base state once here, so it runs on every entry into this
		// state.
		m_aiHit = new AiHit(getEntity);
		m_aiHit.SetHitAction( new AiHit.HitAction(HitAction) );
		AddAiLogic(m_aiHit);
		
		m_actionLogic = new ActionLogic(getEntity);
	}
	
	// hit action
	public void HitAction() {
		// The target is assumed non-null when AiHit fires the callback.
		getEntity.getEntityAttack.getTargetEntity.SetState( eENTITY_FSM.BE_HIT, null );
		getEntity.getEntityAttack.SetHitEntity( getEntity );
	}
	
	public override void Enter (MsgBase _msg)
	{
		base.Enter(_msg);

		// Without a living target, no skill or action is started for this entry.
		if( !EntityBase.IsLife( getEntity.getEntityAttack.getTargetEntity ) ){
			return;
		}

		getEntity.getEntityAttack.SetCurSkill( getEntity.getEntityAttack.getSkillList[(int)eENTITY_SKILL.DEFAULT] );
		m_actionLogic.Begin( XcSingleton<TableMgr>.Instance.actionTable.GetRecord( getEntity.getEntityAttack.getCurSkill.getRecord.hitActionIdx ) );
		// AiHit fires HitAction when the action reaches this time.
		m_aiHit.SetHitTime( m_actionLogic.getRecord.attackTime );
	}
	
	public override void Update ()
	{
		base.Update ();

		// The action only advances while AiHit reports no miss.
		if( !m_aiHit.isMiss ) {
			if( null != m_actionLogic ) m_actionLogic.Update( m_actionLogic.getRecord.attackTime );
		}
	}
	
	public override void End ()
	{
		base.End ();

		// Nothing happens on exit unless AiHit recorded a landed hit.
		if( false == m_aiHit.isHited ) {
            return;
		}

		// A portal touching the player saves the player's state and then asks GameSystemMgr for
		// the normal portal transition.
		if( getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.portal && getEntity.getEntityAttack.getTargetEntity == XcSingleton<GameLogicMgr>.Instance.getPlayer ) {
			// The user data is copied first, and then the record index of each non-null carried
			// object goes into a freshly cleared objectList; null slots are skipped.
			XcSingleton<GameLogicMgr>.Instance.userData = XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData;
			XcSingleton<GameLogicMgr>.Instance.objectList.Clear();

			for( int i = 0; i < XcSingleton<GameLogicMgr>.Instance.getPlayer.getObjList.Count; i++ ) {
				ObjectEntity objEntity = XcSingleton<GameLogicMgr>.Instance.getPlayer.getObjList[i];
				if( null == objEntity ) continue;

				XcSingleton<GameLogicMgr>.Instance.objectList.Add( objEntity.getRecord.index );
			}

			// 게임씬 팝업 찾아서 씬전환
			XcSingleton<GameSystemMgr>.Instance.SetPortal();
		}
		else if( getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.boss_portal && getEntity.getEntityAttack.getTargetEntity == XcSingleton<GameLogicMgr>.Instance.getPlayer ) {
			// Same snapshot as the portal branch, followed by the boss-portal transition.
			XcSingleton<GameLogicMgr>.Instance.userData = XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData;
			XcSingleton<GameLogicMgr>.Instance.objectList.Clear();

			for( int i = 0; i < XcSingleton<GameLogicMgr>.Instance.getPlayer.getObjList.Count; i++ ) {
				ObjectEntity objEntity = XcSingleton<GameLogicMgr>.Instance.getPlayer.getObjList[i];
				if( null == objEntity ) continue;
				
				XcSingleton<GameLogicMgr>.Instance.objectList.Add( objEntity.getRecord.index ); 
			}
			
			// 게임씬 팝업 찾아서 씬전환
			XcSingleton<GameSystemMgr>.Instance.SetBossPortal();
		}
		else if( (getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.boss_portal || getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.portal) && getEntity.getEntityAttack.getTargetEntity == XcSingleton<GameLogicMgr>.Instance.getPlayer ) {

		}
		else {
			// A regular monster that hit the player still snapshots the player's data before the
			// player entity is deleted.
			if( getEntity.getEntityAttack.getTargetEntity == XcSingleton<GameLogicMgr>.Instance.getPlayer ) {
				XcSingleton<GameLogicMgr>.Instance.userData = XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData;
				XcSingleton<GameLogicMgr>.Instance.objectList.Clear();

				for( int i = 0; i < XcSingleton<GameLogicMgr>.Instance.getPlayer.getObjList.Count; i++ ) {
					ObjectEntity objEntity = XcSingleton<GameLogicMgr>.Instance.getPlayer.getObjList[i];
					if( null == objEntity ) continue;
					
					XcSingleton<GameLogicMgr>.Instance.objectList.Add( objEntity.getRecord.index );
				}

				if( null != getEntity.getEntityAttack.getEntity )
					XcSingleton<EntityMgr>.Instance.DeleteEntity( getEntity.getEntityAttack.getTargetEntity );
			}
			// 공격한 상대 죽은 거라면 삭제한다.
			else
			if( null != getEntity.getEntityAttack.getEntity ) {
                // A target other than the player is removed from EntityMgr.
                XcSingleton<EntityMgr>.Instance.DeleteEntity( getEntity.getEntityAttack.getTargetEntity );
			}
		}
	}
	
	public override void SetMsg (MsgBase _msg)
	{
		// The base SetMsg is not called here; only the animation-stop message is acted on.
		if( _msg.msgType == eMSG_TYPE.ANIMATION_STOP_RESULT ){
			getEntity.SetState(eENTITY_FSM.END_HIT, null);
		}
	}
}
