/*
 * Drives a moving monster. Enter plays the run animation, shows dust, and resets the stuck and
 * trick timers. Each Update first expires boss-spawned minions after 25 seconds of spawnTime.
 * Then, outside a trick window, it stops near a stunned player, or for chase-enabled monsters
 * redirects the move toward the player and shows the attack marker. A trick window lasts three
 * seconds and blocks this retargeting. It opens after a chase redirect, or after the monster has
 * barely moved for over a second, in which case it backs up three units. A MOVE_STOP_RESULT
 * returns the monster to IDLE unless READY_HIT is queued, and End hides the dust.
 */
using UnityEngine;

//=============================
// 몬스터 : 움직이는 상태 
//=============================
public class MobState_Run : MonsterFsm
{
	/// <summary>
	/// Seconds spent within 0.01 units of m_lastPos; above 1 it triggers a back-off.
	/// </summary>
	protected float m_stuckTime = 0.0f;
	/// <summary>
	/// Countdown of the current trick window in seconds.
	/// </summary>
	protected float m_trickTime = 0.0f;
	/// <summary>
	/// While true, the player-tracking block in Update is skipped.
	/// </summary>
	protected bool m_isTrick = false;
	/// <summary>
	/// The last position where movement was detected; the stuck check measures against it.
	/// </summary>
	protected Vector3 m_lastPos = Vector3.zero;

	//==============================================
	public MobState_Run(MonsterEntity _entity) : base(_entity) {
		// 몬스터가 아닌 객체일때 빼준다. 
		if( getMonsterEntity.getMonsterRecord.mob_cat != eMOB_CAT.OBJECT ) {
			AiTargetHit_Monster aiHit = new AiTargetHit_Monster(_entity);
			aiHit.AddTargetList( eENTITY_TYPE.USER );
			AddAiLogic(aiHit);
		}
	}
	
	public override void Enter (MsgBase _msg)
	{
		base.Enter(_msg);

		XcSingleton<ActionMgr>.Instance.RunAction(getEntity, getEntity.moveAniSpeed);

		getEntity.getModel.SetShowDust( true );

		m_stuckTime = 0.0f;
		m_lastPos = getEntity.getMover.getPos;
		m_isTrick = false;
		m_trickTime = 0.0f;
	}
	
	public override void Update ()
	{
		base.Update ();

		if( getMonsterEntity.isBossSpawn && getMonsterEntity.spawnTime >= 25.0f ) {
			getMonsterEntity.SetState(eENTITY_FSM.DEATH, null);
			return;
		}

		if( XcSingleton<GameLogicMgr>.Instance.getPlayer != null && m_isTrick == false ) {
			// When the player is stunned, the monster idles if within attack distance, otherwise
			// it keeps its current move; either way it does not retarget.
			if( XcSingleton<GameLogicMgr>.Instance.getPlayer.getFsmMgr.getCurState == eENTITY_FSM.STUN ) {
				if(MathUtil.IsInDistance(XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos, getEntity.getMover.getPos, getEntity.getAttackDistance)) {
					getEntity.SetState( eENTITY_FSM.IDLE, null );
				}
				return;
			}

			// 적의 크기가 큰지 아닌지 
			bool isUpdate = false;
			
			// 트랩은 항상
			if (getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.trap) {
				isUpdate = true;
			}
			
			// 포탈은 항상
			if( getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.portal || getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.boss_portal ) {
				isUpdate = true;
			}
			
			// 몬스터가 플레이어보다 더 크다면
			if( getEntity.getModel.getSize > XcSingleton<GameLogicMgr>.Instance.getPlayer.getModel.getSize) {
				isUpdate = true;
			}
			
			if(isUpdate == true) {
				// 몬스터가 플레이어를 발견했으면
				if(MathUtil.IsInDistance(XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos, getEntity.getMover.getPos, getEntity.getLookDistance)) {
					Vector3 moveDest = getEntity.getMover.getPos;
					moveDest.x = XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos.x;
					moveDest.z = XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos.z;
					
					Vector3 normal = moveDest - getEntity.getMover.getPos;
					
					// Unlike Idle, which stops 70 percent of the attack distance short, this stops
					// the full attack distance short, e.g. distance 2 puts the point 2 units
					// before the player.
					moveDest -= normal.normalized * getEntity.getAttackDistance;
					
					getEntity.getMover.SetMove(moveDest);
					
					bool portal = getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.portal || getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.boss_portal;
					// 포탈은 공격 표시를 제외한다.
					if(portal == false) {
						getEntity.getModel.SetShowAttack( true );
					}
					
					// Opens a 3 second window so the chase target is not recomputed every frame.
					m_isTrick = true;
					m_trickTime = 3.0f;
					m_stuckTime = 0.0f;
				}
				else {
					// The attack marker is hidden when the player is out of look distance or the
					// monster cannot chase.
					getEntity.getModel.SetShowAttack( false );
				}
			}
			else {
				getEntity.getModel.SetShowAttack( false );
			}
		}

		if( m_isTrick == true ) {
			m_trickTime -= Time.deltaTime;
			if( m_trickTime <= 0 ) {
				m_isTrick = false;
				m_trickTime = 0.0f;
			}
		}

		// 그 자리에서 멈춰있다면
		if(0.01f > MathUtil.GetDistance(getEntity.getMover.getPos, m_lastPos)) {
			m_stuckTime += Time.deltaTime;
			
			if(m_stuckTime > 1.0f) {
				m_isTrick = true;
				m_trickTime = 3.0f;
				m_stuckTime = 0.0f;
				// Rotation times Vector3.back is the local backward axis, so the monster retreats
				// 3 units opposite its facing and gets a 3 second trick window.
				getEntity.getMover.SetMove(getEntity.getMover.getPos + getEntity.getMover.getRot * Vector3.back * 3.0f);
			}
		}	//그자리에서 이동했다면 
		else {
			m_stuckTime = 0.0f;
			m_lastPos = getEntity.getMover.getPos;
		}

		CheckShadow();		

        Update_Boss();
    }
	
	public override void End ()
	{
		base.End ();

		getEntity.getModel.SetShowDust( false );
	}
	
	public override void SetMsg (MsgBase _msg)
	{
		base.SetMsg(_msg);

		if( null == _msg ) return;

		// A queued READY_HIT takes priority over returning to IDLE when the move ends.
		if( _msg.msgType == eMSG_TYPE.MOVE_STOP_RESULT && getEntity.getFsmMgr.getNextState != eENTITY_FSM.READY_HIT ) {
			getEntity.SetState(eENTITY_FSM.IDLE, null);
		}
	}
}
