/*
 * Keeps a monster waiting near its spawn point and decides each frame where it should go next.
 * Non-OBJECT monsters get an AiTargetHit_Monster logic aimed at USER entities. Each Update runs
 * RandomMove. It returns early for dead monsters, for queued TRAP or READY_HIT transitions, and
 * for bosses outside the play logic state. A non-boss, boss-spawned monster whose spawnTime
 * reaches 25 is sent to DEATH. Otherwise it picks a destination: boss-edit monsters wander 2 to 3
 * units every 10 to 30 seconds, chase-enabled monsters run toward a nearby player, and the rest
 * pick a random point around their spawn. A destination within one unit runs Update_Boss, and
 * anything farther becomes a move order plus a switch to RUN.
 */
using UnityEngine;

//=============================
// 몬스터 : 아이들 상태 
// 아무것도 하지 않고 그 자리에서 기다리고 있는다.
//=============================
public class MobState_Idle : MonsterFsm {
	// 랜덤 이동 관련 ===============
	private float m_idleTime = 0.0f;
	// Zero lets a boss-edit monster pick its first wander target on its first update.
	private float m_maxIdleTime = 0.0f;
	public MobState_Idle(MonsterEntity _entity) : base(_entity) {
		// 몬스터가 아닌 객체일때 빼준다. 
		if( getMonsterEntity.getMonsterRecord.mob_cat != eMOB_CAT.OBJECT ) {
			// Only non-OBJECT monsters get this targeting logic, and it watches USER-type
			// entities.
			AiTargetHit_Monster aiHit = new AiTargetHit_Monster(_entity);
			aiHit.AddTargetList( eENTITY_TYPE.USER );
			AddAiLogic(aiHit);
		}
	}

	public override void Enter (MsgBase _msg) {
		base.Enter(_msg);
		
		// Only the elapsed counter is reset; m_maxIdleTime keeps its last roll, so a boss-edit
		// monster re-entering idle waits that long again.
		m_idleTime = 0.0f;

        getEntity.getMover.Stop();
        XcSingleton<ActionMgr>.Instance.IdleAction(getEntity);
	}

	public override void Update () {
		base.Update ();
		RandomMove();
	}

	public override void End () {
		base.End ();
	}
	//--------------------------------------------------------------
	public override void SetMsg (MsgBase _msg) {

	}

    // 랜덤 이동
	protected void RandomMove() {
		if(EntityBase.IsLife(getEntity) == false)
			return;

		// Yields to a transition already queued this frame, so idle wandering does not override
		// it.
		if (getEntity.getFsmMgr.getNextState == eENTITY_FSM.TRAP)
			return;

		if(getEntity.getFsmMgr.getNextState == eENTITY_FSM.READY_HIT)
			return;

		if (getMonsterEntity.isBoss) {
			// Bosses only roam while the game logic is in the play state.
			if (XcSingleton<GameLogicMgr>.Instance.getLogicMgr.getCurState != eLOGIC_STATE.play)
				return;
		} else {
			// Boss-spawned minions expire here once spawnTime reaches 25, the same limit
			// MobState_Run applies.
			if (getMonsterEntity.isBossSpawn && getMonsterEntity.spawnTime >= 25.0f) {
				getMonsterEntity.SetState(eENTITY_FSM.DEATH, null);
				return;
			}
		}

		Vector3 moveDest = getEntity.getSpawnPosition;		

		// The default wander radius is 5 to 10 units around the spawn point, used by the random
		// patterns below.
		float moveRange = Random.Range(5.0f,10.0f);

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
		if(XcSingleton<GameLogicMgr>.Instance.getPlayer != null && getEntity.getModel.getSize > XcSingleton<GameLogicMgr>.Instance.getPlayer.getModel.getSize) {
			isUpdate = true;
		}

		if( getMonsterEntity.isBossEdit == true ) {
			m_idleTime += Time.deltaTime;

			// E.g. after a roll of 17 the monster stays put for 17 seconds of accumulated Update
			// time, and it returns without running Update_Boss while it waits.
			if( m_idleTime < m_maxIdleTime ) return;

			m_maxIdleTime = Random.Range(10.0f, 30.0f);
			m_idleTime = 0.0f;

			moveRange = Random.Range(2.0f,3.0f);
			moveDest.x = Random.Range(getEntity.getSpawnPosition.x - moveRange, getEntity.getSpawnPosition.x + moveRange);
			moveDest.z = Random.Range(getEntity.getSpawnPosition.z - moveRange, getEntity.getSpawnPosition.z + moveRange);	
		}
		// 해당 업데이트가 허용된다면
		else if (XcSingleton<GameLogicMgr>.Instance.getPlayer != null && isUpdate == true) {
			// 물콩콩이 다가오면 더 활발해진다.
			if(MathUtil.IsInDistance(XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos, getEntity.getMover.getPos, getEntity.getLookDistance)) {
				moveDest = getEntity.getMover.getPos;
				moveDest.x = XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos.x;
				moveDest.z = XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos.z;
				
				Vector3 normal = moveDest - getEntity.getMover.getPos;
				
				// The target stops short of the player by 70 percent of the attack distance along
				// the approach line, keeping the monster's own height, e.g. attack distance 2
				// leaves the point 1.4 units in front of the player.
				moveDest -= normal.normalized * getEntity.getAttackDistance * 0.7f;
				
				getEntity.getMover.SetMove(moveDest);
				
				getEntity.SetState(eENTITY_FSM.RUN, null);
				return;
			}
			// 물콩콩이 없을때는 평범하게
			else {
				// Integer Random.Range excludes the maximum, so kinds 1 to 5 are drawn and the
				// default branch is never taken.
				int randMoveKind = Random.Range(1, 6);
				
				switch (randMoveKind) {
				case 1:
					// Kinds 1 and 2 vary only one axis, keeping the other coordinate and y at the
					// spawn point.
					moveDest.x = Random.Range(getEntity.getSpawnPosition.x - moveRange, getEntity.getSpawnPosition.x + moveRange);
					break;
				case 2:
					moveDest.z = Random.Range(getEntity.getSpawnPosition.z - moveRange, getEntity.getSpawnPosition.z + moveRange);
					break;
				case 3:
					// The direction reduces to (1, 0, 1), so kind 3 slides along that diagonal
					// through the spawn point, e.g. range 5 drawn as -5 lands about 3.54 units
					// back on both x and z.
					Vector3 moveDir3 = getEntity.getSpawnPosition + new Vector3(1, 0, 1) - getEntity.getSpawnPosition;
					moveDest = getEntity.getSpawnPosition + moveDir3.normalized * Random.Range(-moveRange, moveRange);
					moveDest.y = getEntity.getSpawnPosition.y;
					break;
				case 4:
					// Kind 4 uses the other diagonal, (-1, 0, 1).
					Vector3 moveDir4 = getEntity.getSpawnPosition + new Vector3(-1, 0, 1) - getEntity.getSpawnPosition;
					moveDest = getEntity.getSpawnPosition + moveDir4.normalized * Random.Range(-moveRange, moveRange);
					moveDest.y = getEntity.getSpawnPosition.y;
					break;
				case 5:
					moveDest.x = Random.Range(getEntity.getSpawnPosition.x - moveRange, getEntity.getSpawnPosition.x + moveRange);
					moveDest.z = Random.Range(getEntity.getSpawnPosition.z - moveRange, getEntity.getSpawnPosition.z + moveRange);
					break;
				default: break;
				}
			}
		}
        // 다른 랜덤이동
		else {
			// These are the same five patterns, used when no player exists or chasing is not
			// enabled.
			int randMoveKind = Random.Range(1, 6);

			switch (randMoveKind) {
			case 1:
				moveDest.x = Random.Range(getEntity.getSpawnPosition.x - moveRange, getEntity.getSpawnPosition.x + moveRange);
				break;
			case 2:
				moveDest.z = Random.Range(getEntity.getSpawnPosition.z - moveRange, getEntity.getSpawnPosition.z + moveRange);
				break;
			case 3:
				Vector3 moveDir3 = getEntity.getSpawnPosition + new Vector3(1, 0, 1) - getEntity.getSpawnPosition;
				moveDest = getEntity.getSpawnPosition + moveDir3.normalized * Random.Range(-moveRange, moveRange);
				moveDest.y = getEntity.getSpawnPosition.y;
				break;
			case 4:
				Vector3 moveDir4 = getEntity.getSpawnPosition + new Vector3(-1, 0, 1) - getEntity.getSpawnPosition;
				moveDest = getEntity.getSpawnPosition + moveDir4.normalized * Random.Range(-moveRange, moveRange);
				moveDest.y = getEntity.getSpawnPosition.y;
				break;
			case 5:
				moveDest.x = Random.Range(getEntity.getSpawnPosition.x - moveRange, getEntity.getSpawnPosition.x + moveRange);
				moveDest.z = Random.Range(getEntity.getSpawnPosition.z - moveRange, getEntity.getSpawnPosition.z + moveRange);
				break;
			default: break;
			}
		}

		// A destination within one unit counts as arrival: no move order is issued and Update_Boss
		// runs instead.
		if(MathUtil.IsInDistance(getEntity.getMover.getPos, moveDest, 1.0f)) {
            Update_Boss();
			return;
		}

		getEntity.getMover.SetMove(moveDest);

		getEntity.SetState( eENTITY_FSM.RUN, null );
	}
}
