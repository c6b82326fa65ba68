/*
 * Runs table-driven spawning for the current map. The spawn record loads lazily from the map's
 * spawnIdx. Each frame, every point with no live entity and no pending spawn advances its timer.
 * Once the timer reaches appearTime, a coroutine spawns after a one-frame wait. Boss maps pick
 * points by whether the boss has appeared. Other maps use distance to the player plus a lock that
 * is rerolled when the level changes. Monster size comes from two weighted buckets chosen by
 * player level. Separate paths spawn boss minions and force the boss point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnStage : MonoBehaviour {
	private SpawnRecord m_spawnRecord;

	private int m_small_count;
	private int m_big_count;

	/// <summary>
	/// Starts at 1, so no roll happens at level 1, but a player already at level 2 or 3 triggers a
	/// roll on the first active frame.
	/// </summary>
	private int m_currentLevel = 1;
	private int m_maxSpawnCount = 10;

	/// <summary>
	/// These are percentages: a point stays unlocked when Random.Range(0,100) is at most this
	/// value, so a value of 70 keeps 71 rolls out of 100.
	/// </summary>
	private int m_spawn_level_2;
	private int m_spawn_level_3;

	private int m_spawnIndex;

	public SpawnRecord getSpawnRecord {
		get {return m_spawnRecord;} 
	}
		

	public void SetSpawnRecord(int _index) {
		m_spawnRecord = XcSingleton<TableMgr>.Instance.spawnTable.GetRecord (_index);

		if (null == m_spawnRecord) {
			return;
		}
		// When isAppearTime is false, time is set to float.MaxValue, which already meets any
		// finite appearTime, so the point spawns as soon as it is eligible. When isAppearTime is
		// true, time starts at 0 and must reach appearTime first. Every point restarts at 0 after
		// each spawn.
		foreach (SpawnData _data in m_spawnRecord.spawnList) {
			if (false == _data.isAppearTime) {
				//서버에서 나오라는 시간에만 나온다.
				_data.time = float.MaxValue;	
			} else {
				_data.time = 0f;
			}
			// A null spawnEntity is what Update treats as a free point.
			_data.spawnEntity = null;
		}
	}

	private void Start() {
		m_spawn_level_2 = XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_int(202);
		m_spawn_level_3 = XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_int(203);
	}


	void Update() {
		if (null == MonoSingletonBase<SpawnManager>.Instance) {
			return;
		}

		if (true == MonoSingletonBase<SpawnManager>.Instance.isPause) {
			return;
		}

		if (null == XcSingleton<GameLogicMgr>.Instance.getPlayer) {
			return;
		}
		if (false == MonoSingletonBase<SpawnManager>.Instance.isSpawnEnable) {
			return;
		}
		if (getSpawnRecord == null) {
			// The record loads on this frame, and spawning starts on the next.
			SetSpawnRecord(XcSingleton<GameLogicMgr>.Instance.getMapRecord.spawnIdx);
			return;
		}

		if (getSpawnRecord == null) {
			return;
		}

		int _level = 1;
		if (null != XcSingleton<GameLogicMgr>.Instance.getPlayer) {
			_level = XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData.getlevel;
		}

		bool _isChangeLevel = false;
		if (m_currentLevel != _level) {
			m_currentLevel = _level;
			_isChangeLevel = true;
		}

		// Locks are rerolled only when the level changes, and only for points without a live
		// entity. At any level other than 2 or 3, every such point ends up unlocked.
		if (_isChangeLevel) {
			for (int i = 0; i < m_spawnRecord.spawnList.Count; i++) {
				SpawnData _data = m_spawnRecord.spawnList [i];
				if (null != _data.spawnEntity) {
					continue;
				}

				_data.isLock = false;
				if (_level == 2) {
                    if (UnityEngine.Random.Range(0, 100) > m_spawn_level_2) {
						_data.isLock = true;
					}
				} else if (_level == 3) {
					if (UnityEngine.Random.Range(0, 100) > m_spawn_level_3) {
						_data.isLock = true;
					}
				}
			}
		}

		for (int i = 0; i < m_spawnRecord.spawnList.Count; i++) {
			SpawnData _data = m_spawnRecord.spawnList [i];
			if (null != _data.spawnEntity) {
				continue;
			}

			// isSpawn stays true from the moment the coroutine starts until it finishes, so a
			// point never has two spawns pending.
			if (true == _data.isSpawn) {
				continue;
			}
				

			// 레벨에 따라 나와야 하는 확률을 뽑는다.
			if (XcSingleton<GameLogicMgr>.Instance.getMapRecord != null && XcSingleton<GameLogicMgr>.Instance.getMapRecord.boss) {
				//보스전이므로 나와야 하는곳을 판단한다.
				if (true == _data.isBoss && true == XcSingleton<GameLogicMgr>.Instance.isBossAppeared) {
					continue;
				}
				// Together with the check above, boss points spawn only before isBossAppeared is
				// set. Other points spawn only after it is set, and only while getBossEntity is
				// null.
				if (false == _data.isBoss && false == XcSingleton<GameLogicMgr>.Instance.isBossAppeared) {
					continue;
				}
				if (false == _data.isBoss && null != XcSingleton<GameLogicMgr>.Instance.getBossEntity) {
					continue;
				}
			} else {
				// The lock is only honoured above level 1.
				if (1 < _level && true == _data.isLock) {
					continue;
				}
				//일반라운드에선 범위 안에 들어오면 만든다.
				float dis = XcSingleton<GameLogicMgr>.Instance.getPlayer.getModel.getSize * 8f;
				// The range is eight times the player's size, so a player of size 1.5 activates
				// points within 12 units.
				if (Vector3.Distance (XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos, _data.pos) > dis)  {
					continue;
				}
			}

			// Time accumulates only for points that passed every check above, so the wait pauses
			// while a point is out of range or blocked.
			_data.time += Time.deltaTime;
			if (_data.time < _data.appearTime) {
				continue;
			}
			_data.isSpawn = true;
			StartCoroutine( CreateMonster(_data) );
		}
	}

	public IEnumerator CreateMonster(SpawnData _data) {
		yield return null;

		if (false == MonoSingletonBase<SpawnManager>.Instance.isPause) {
			MonsterGroupRecord _mobGroupRecord = XcSingleton<TableMgr>.Instance.monsterGroupTable.GetRecord (_data.entityIdx);
			if (_mobGroupRecord != null) {
				MonsterGroupData _mobGroupData = _mobGroupRecord.GetRandomData ();
				if (_mobGroupData != null) {
					if (_mobGroupData.entityType == eENTITY_TYPE.MONSTER) {
						Create_monster (_data, _mobGroupData);
					} else if (_mobGroupData.entityType == eENTITY_TYPE.OBJECT) {
						Create_object( _data, _mobGroupData );
					}
				}
			}
		}

		// The reset happens even when nothing was created (paused, or a missing group or entry),
		// so the point retries after another full wait.
		_data.time = 0f;
		_data.isSpawn = false;
		yield return null;
	}




	/// <summary>
	/// Pickups, traps and gold_change get fixed or table sizes. Every other category rolls a size
	/// bucket and receives addSpeed, even OBJECT and the portals, whose size is then overwritten
	/// below.
	/// </summary>
	void Create_monster( SpawnData _data, MonsterGroupData _mobGroupData ) {
		MonsterData _mobdata = new MonsterData ();
		_mobdata.tableIndex = _mobGroupData.tableIdx;
		MonsterRecord _mobdata_record = XcSingleton<TableMgr>.Instance.monsterTable.GetRecord (_mobdata.tableIndex);

		if (null != _mobdata_record) {
			//몹 크기, 이속조정
			float _player_size = 1f;	//기준이되는 몹의크기
			int _level = 1;	//레벨

			if (null != XcSingleton<GameLogicMgr>.Instance.getPlayer) {
				_player_size = XcSingleton<GameLogicMgr>.Instance.getPlayer.getModel.getOrgSize;
				_level = XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData.getlevel;
			}

			float size = 1f;
			if (_mobdata_record.mob_cat == eMOB_CAT.gold || _mobdata_record.mob_cat == eMOB_CAT.item || _mobdata_record.mob_cat == eMOB_CAT.peach) {
				size = 0.65f;
			} else if( _mobdata_record.mob_cat == eMOB_CAT.trap ) {
				size = _mobdata_record.scale;
			} else if (_mobdata_record.mob_cat == eMOB_CAT.gold_change) {
				size = 0.7f;
			} else {
				// This is a weighted pick between two buckets. With weights 70 and 30, max is 100:
				// rolls 0 to 69 pick index 0, and rolls 70 to 99 pick index 1.
				List<int> rates = new List<int>();
				rates.Add(XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_int(200));
				rates.Add(XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_int(201));

				int max = 0;
				for (int j = 0; j < rates.Count; j++) {
					max += rates [j];
				}

                // The integer Range excludes max, so the roll lies in 0..max-1.
                int rand_value = UnityEngine.Random.Range(0, max);
				int index = 0;
				max = 0;

				for (int j = 0; j < rates.Count; j++) {
					max += rates [j];
					if (max > rand_value) {
						index = j;
						break;
					}
				}

				// Bucket 0 gives the smaller size for each level; at levels outside 1 to 3, the
				// size stays 1.
				if (index == 0) {
					if (_level == 1) {
						size = 0.7f;
					} else if (_level == 2) {
						size = 1.3f;
					} else if (_level == 3) {
						size = 2.2f;
					}
				} else {
					if (_level == 1) {
						size = 1.3f;
					} else if (_level == 2) {
						size = 2.2f;
					} else if (_level == 3) {
						size = 3.71f;
					}
				}
				//이속조정
				float add_speed = ((float)XcSingleton<GameInfoMgr>.Instance.gameData.getScore / XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_int(21)) * XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_float(20);
                // The score is cast to float so the division keeps fractions. A score of 500 with
                // entries 21 = 100 and 20 = 0.2 gives 1.0, capped at entry 22.
                if (add_speed > XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_float(22))
					add_speed = XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_float (22);
				_mobdata.addSpeed = add_speed;
			}
			if (_mobdata_record.mob_cat == eMOB_CAT.OBJECT) {
				size = 0.7f;
			} else if (_mobdata_record.mob_cat == eMOB_CAT.portal || _mobdata_record.mob_cat == eMOB_CAT.boss_portal) {
				size = _mobdata_record.scale;
			}

			// A boss point always gets 3.71, overriding every category size above.
			if (_data.isBoss) {
				size = 3.71f;
			}

			_mobdata.size = size;
			MonsterEntity entity = XcSingleton<EntityMgr>.Instance.AddMonsterEntity(_mobdata, _data.pos, Quaternion.AngleAxis(180f, Vector3.up));
			if (null != entity) {
				_data.spawnEntity = entity;
				// While spawnEntity is set, Update skips this point.
				entity.spawnDoata = _data;

				entity.isBoss = _data.isBoss;
				// A boss spawn registers the boss with GameLogicMgr, turns on TerrainMgr's bounds
				// check, and switches the logic state to boss.
				if (entity.isBoss) {
					// 보스 세팅
					XcSingleton<GameLogicMgr>.Instance.SetBossEntity( entity );
					MonoSingletonBase<TerrainMgr>.Instance.isUseRect = true;
					XcSingleton<GameLogicMgr>.Instance.getLogicMgr.SetState (eLOGIC_STATE.boss);
				}
			}
		}
	}

	/// <summary>
	/// Objects always get size 0.7 and never take boss handling.
	/// </summary>
	void Create_object( SpawnData _data, MonsterGroupData _mobGroupData) {
		ObjectData _objdata = new ObjectData();
		_objdata.tableIndex = _mobGroupData.tableIdx;
		ObjectRecord _objdata_record = XcSingleton<TableMgr>.Instance.objectTable.GetRecord(_objdata.tableIndex);

		if (null != _objdata_record) {
			_objdata.size = 0.7f;

			ObjectEntity entity = XcSingleton<EntityMgr>.Instance.AddObjectEntity(_objdata, _data.pos, Quaternion.identity );
			if (null != entity) {
				_data.spawnEntity = entity;
			}
		}
	}



	// 보스스폰몹 생산---------------------------------------------------------------------


	public void SpawnBossMob(int groupIdx, Vector3 pos) {
		// The pause flag is checked again inside the coroutine after its one-frame wait.
		if( true == MonoSingletonBase<SpawnManager>.Instance.isPause ) {
			return;
		}

		StartCoroutine (CreateBossSpawn(groupIdx, pos));
	}

	public IEnumerator CreateBossSpawn(int groupIdx, Vector3 pos) {
		yield return null;

		if (false == MonoSingletonBase<SpawnManager>.Instance.isPause) {
			MonsterGroupRecord _mobGroupRecord = XcSingleton<TableMgr>.Instance.monsterGroupTable.GetRecord (groupIdx);
			if (_mobGroupRecord != null) {

				MonsterGroupData _mobGroupData = null;
				// Outside the play state, or whenever IsHaveMonster_item is true, the item-free
				// pick is used; the unrestricted pick is used only during play with no item
				// monster present.
				if( XcSingleton<GameLogicMgr>.Instance.getLogicMgr.getCurState != eLOGIC_STATE.play) {
					_mobGroupData = _mobGroupRecord.GetRandomData_no_item();
				} else {
					if( true == XcSingleton<EntityMgr>.Instance.IsHaveMonster_item() ) {
						_mobGroupData = _mobGroupRecord.GetRandomData_no_item();
					} else {
						_mobGroupData = _mobGroupRecord.GetRandomData ();
					}
				}


				if (_mobGroupData != null) {
					if (_mobGroupData.entityType == eENTITY_TYPE.MONSTER) {
						Create_monster_boss( _mobGroupData, pos );

					} 
				}
			}
		}

		yield return null;
	}


	/// <summary>
	/// Sizing works as in Create_monster but uses weights from entries 204 and 205. There is no
	/// boss override, the rotation is identity, and the result is flagged isBossSpawn.
	/// </summary>
	void Create_monster_boss( MonsterGroupData _mobGroupData, Vector3 _pos ) {
		MonsterData _data = new MonsterData ();
		_data.tableIndex = _mobGroupData.tableIdx;
		MonsterRecord _mobdata_record = XcSingleton<TableMgr>.Instance.monsterTable.GetRecord (_data.tableIndex);

		if (null != _mobdata_record) {
			//몹 크기, 이속조정
			float _player_size = 1f;	//기준이되는 몹의크기
			int _level = 1;	//레벨

			if (null != XcSingleton<GameLogicMgr>.Instance.getPlayer) {
				_player_size = XcSingleton<GameLogicMgr>.Instance.getPlayer.getModel.getOrgSize;
				_level = XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData.getlevel;
			}

			float size = 1f;
			if (_mobdata_record.mob_cat == eMOB_CAT.gold || _mobdata_record.mob_cat == eMOB_CAT.item || _mobdata_record.mob_cat == eMOB_CAT.peach) {
				size = 0.65f;
			} else if( _mobdata_record.mob_cat == eMOB_CAT.trap ) {
				size = _mobdata_record.scale;
			} else if (_mobdata_record.mob_cat == eMOB_CAT.gold_change) {
				size = 0.7f;
			} else {
				List<int> rates = new List<int>();
				rates.Add(XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_int(204));
				rates.Add(XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_int(205));

				int max = 0;
				for (int j = 0; j < rates.Count; j++) {
					max += rates [j];
				}

                int rand_value = UnityEngine.Random.Range(0, max);
				int index = 0;
				max = 0;

				for (int j = 0; j < rates.Count; j++) {
					max += rates [j];
					if (max > rand_value) {
						index = j;
						break;
					}
				}

				if (index == 0) {
					if (_level == 1) {
						size = 0.7f;
					} else if (_level == 2) {
						size = 1.3f;
					} else if (_level == 3) {
						size = 2.2f;
					}
				} else {
					if (_level == 1) {
						size = 1.3f;
					} else if (_level == 2) {
						size = 2.2f;
					} else if (_level == 3) {
						size = 3.71f;
					}
				}
				//이속조정
				float add_speed = ((float)XcSingleton<GameInfoMgr>.Instance.gameData.getScore / XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_int(21)) * XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_float(20);

                if (add_speed > XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_float(22))
					add_speed = XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_float (22);
				_data.addSpeed = add_speed;
			}
			if (_mobdata_record.mob_cat == eMOB_CAT.OBJECT) {
				size = 0.7f;
			} else if (_mobdata_record.mob_cat == eMOB_CAT.portal || _mobdata_record.mob_cat == eMOB_CAT.boss_portal) {
				size = _mobdata_record.scale;
			}

			_data.size = size;
			MonsterEntity entity = XcSingleton<EntityMgr>.Instance.AddMonsterEntity(_data, _pos, Quaternion.identity);
			if( null != entity ) {
				entity.isBossSpawn = true;
			}
		}
	}


	/// <summary>
	/// Immediately spawns the first boss point that has no entity and no pending spawn, at twice
	/// the player's original size, and returns it. It returns null when no point qualifies, or when
	/// the player or the record is missing.
	/// </summary>
	public MonsterEntity CreateBossEntity() {

		if( m_spawnRecord == null ) {
			return null;
		}

		if( null == XcSingleton<GameLogicMgr>.Instance.getPlayer ) {
			return null;
		}

		foreach( SpawnData _data in m_spawnRecord.spawnList ) {
			if (null != _data.spawnEntity) {
				continue;
			}

			if (false == _data.isBoss) {
				continue;
			}

			if( true == _data.isSpawn ) {
				continue;
			}
			_data.isSpawn = true;

			MonsterGroupRecord _mobGroupRecord = XcSingleton<TableMgr>.Instance.monsterGroupTable.GetRecord (_data.entityIdx);
			if( null != _mobGroupRecord) {
				MonsterData _mobdata = new MonsterData ();
				_mobdata.tableIndex = _mobGroupRecord.GetRandomData().tableIdx;
				_mobdata.size = XcSingleton<GameLogicMgr>.Instance.getPlayer.getModel.getOrgSize * 2f;
				MonsterEntity _entity = XcSingleton<EntityMgr>.Instance.AddMonsterEntity( _mobdata, _data.pos, Quaternion.AngleAxis( 180f, Vector3.up ));
				_data.spawnEntity = _entity;
				_data.time = 0f;
				_data.isSpawn = false;
				return _entity;
			}
		}
		return null;
	}
}
