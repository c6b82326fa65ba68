/*
 * Spawns monsters on a ring around the player every half second, unless spawning is disabled or a
 * boss wave is running. Each attempt prunes dead entries from the component's own list and counts
 * the big monsters, then starts a coroutine that may add one monster. The list caps the total and
 * steers the size roll. SpawnMonster places a group member directly and adds it to the same list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnPlayerAround : MonoBehaviour {

	private int m_bigSizeCount;
	private int m_objectCount;

	private float m_time;
	private float m_maxTime = 0.5f;
	private float m_distance = 6f;
	private float m_deleteDistance = 20f;
	/// <summary>
	/// Holds every entity this component created; dead ones stay until the next count pass removes
	/// them.
	/// </summary>
	protected List<EntityBase> m_spawnEntityList = new List<EntityBase>();


	private void Start() {
		m_time = 0f;
		m_spawnEntityList.Clear();
	}

	private void Update() {
		if (false == MonoSingletonBase<SpawnManager>.Instance.isSpawnEnable) {
			return;
		}

		if (XcSingleton<GameLogicMgr>.Instance.isBossWave) {
			return;
		}

		m_time += Time.deltaTime;
		if (m_time < m_maxTime) {
			return;
		}
		// Reset to zero rather than reduced by 0.5, so any time past the threshold is dropped.
		m_time = 0f;

		UpdateEntityCount();
		StartCoroutine (CreateEntity());
	}

	// 몬스터 카운트 체크
	private void UpdateEntityCount() {
		float _playerSize = XcSingleton<GameLogicMgr>.Instance.getPlayer.getModel.getOrgSize;

		m_bigSizeCount = 0;
		m_objectCount = 0;
		// The index only advances when nothing was removed, so the element that slides into slot i
		// after RemoveAt is still checked.
		for (int i = 0; i < m_spawnEntityList.Count; ) {
			EntityBase entity = m_spawnEntityList [i];
			if( false == EntityBase.IsLife(entity) ) {
				m_spawnEntityList.RemoveAt (i);
				continue;
			}
			if (eENTITY_TYPE.MONSTER == entity.getRecord.entityType) {
				// A monster counts as big when its current size exceeds the player's original
				// size.
				if (_playerSize < entity.getModel.getSize) {
					m_bigSizeCount++;
				}
			} else if (eENTITY_TYPE.OBJECT == entity.getRecord.entityType) {
				m_objectCount++;
			}
			i++;
		}
	}

	// 몬스터 생성
	IEnumerator CreateEntity() {
		yield return null;

		MonsterGroupRecord _mobGroupRecord = XcSingleton<TableMgr>.Instance.monsterGroupTable.GetRecord (XcSingleton<GameLogicMgr>.Instance.getMapRecord.roundSpawnMobIdx);

		float _angleRand = UnityEngine.Random.Range(0f, 360f);
		m_distance = XcSingleton<GameLogicMgr>.Instance.getPlayer.getModel.getSize * 5f;
		// Rotating Vector3.right about the up axis by a random angle gives a point on a circle; a
		// player of size 2 gives radius 10.
		Vector3 pos = XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos + (Quaternion.AngleAxis (_angleRand, Vector3.up) * Vector3.right * m_distance);
		// The y value is fixed at 100; TerrainMgr.IsRect only compares x and z.
		pos.y = 100f;

		if( true == MonoSingletonBase<SpawnManager>.Instance.isPause ) {
			yield break;
		}

		if( XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_int(2) <= m_spawnEntityList.Count ) {
			// 생성 가능한 몬스터 최대 숫자 초과
			yield break;
		}

		if( false == MonoSingletonBase<TerrainMgr>.Instance.IsRect(pos, 0) ) {
			// 생성위치가 맵체크를 벗어나면
			yield break;
		}

		if (null == _mobGroupRecord) {
			yield break;
		}

		MonsterGroupData _mobgroupData = _mobGroupRecord.GetRandomData ();
		if ( null == _mobgroupData) {
			yield break;
		}

		if (eENTITY_TYPE.MONSTER  != _mobgroupData.entityType) {
			yield break;
		}


		MonsterData _mobdata = new MonsterData ();
		_mobdata.tableIndex = _mobgroupData.tableIdx;
		float _playerSize = XcSingleton<GameLogicMgr>.Instance.getPlayer.getModel.getOrgSize;

		// The spread scales with the player: player size 2 and a table value of 10 give a rate of
		// 0.2.
		float rate = (_playerSize/100f) * XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_float(1);
		int iMaxCount = XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_int(2);
		// Once big monsters reach a third of the cap (integer division, so a cap of 30 gives 10),
		// only sizes up to the player's are rolled.
		if( (iMaxCount/3) <= m_bigSizeCount ) {
			_mobdata.size = UnityEngine.Random.Range( _playerSize - rate - 0.1f, _playerSize); 
		} else {
			int rand = UnityEngine.Random.Range(0, 2);	//0:큰몹, 1:유저와비슷한몹
			if( 0 == rand) {
				_mobdata.size = UnityEngine.Random.Range( _playerSize+0.1f, _playerSize + rate + 0.1f); 
			} else {
				_mobdata.size = UnityEngine.Random.Range( _playerSize - rate - 0.1f, _playerSize); 
			}
		}
		// For example, 1.87 / 0.1 rounds to 19, which gives 1.9.
		_mobdata.size = Mathf.Round (_mobdata.size / 0.1f) * 0.1f;	//소숫점한자리

		MonsterEntity _mob = XcSingleton<EntityMgr>.Instance.AddMonsterEntity( _mobdata , pos, Quaternion.identity );
		m_spawnEntityList.Add (_mob);
	}


	/// <summary>
	/// Monsters get _size and are returned. Object entries ignore _size, are still listed, and
	/// yield null. Nothing is spawned while the spawn manager is paused.
	/// </summary>
	public MonsterEntity SpawnMonster(int _idx, Vector3 pos, float _size ) {
		if (MonoSingletonBase<SpawnManager>.Instance.isPause) {
			return null;
		}

		MonsterGroupRecord _mobGroupRecord = XcSingleton<TableMgr>.Instance.monsterGroupTable.GetRecord (_idx);
		MonsterGroupData _mobGroupData = _mobGroupRecord.GetRandomData ();
		if (_mobGroupData.entityType == eENTITY_TYPE.MONSTER) {
			MonsterData _mobdata = new MonsterData ();
			_mobdata.tableIndex = _mobGroupData.tableIdx;
			_mobdata.size = _size;
			MonsterEntity _mob = XcSingleton<EntityMgr>.Instance.AddMonsterEntity( _mobdata , pos, Quaternion.identity );
			m_spawnEntityList.Add (_mob);
			return _mob;
		} else {
			ObjectData _objdata = new ObjectData();
			_objdata.tableIndex = _mobGroupData.tableIdx;
			ObjectEntity _obj = XcSingleton<EntityMgr>.Instance.AddObjectEntity(_objdata , pos, Quaternion.identity );
			m_spawnEntityList.Add( _obj );
		}
		return null;
	}
}
