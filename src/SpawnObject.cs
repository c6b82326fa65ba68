/*
 * Spawn marker that stores a monster group index and spawn data. Init builds a visual child from
 * the group's first entry, and GetSpawnData hands the data back stamped with the marker's own
 * position.
 */
using UnityEngine;

public class SpawnObject : MonoBehaviour {
	public int monsterGroupIdx;
	public SpawnData m_spawnData;

	//--------Fuction-Proterty---------
	public SpawnData GetSpawnData() {
		// The stored object is modified in place on each call, so its pos always matches where the
		// marker is now.
		m_spawnData.entityIdx = monsterGroupIdx;
		m_spawnData.pos = this.transform.position;
		return m_spawnData;
	}
	public int getMonsterGroupIdx {
		get { return monsterGroupIdx; }
	}



	public void Init(int _monsterGroupIdx, SpawnData _spawnData) {
		monsterGroupIdx = _monsterGroupIdx;
		m_spawnData = _spawnData;

		MonsterGroupRecord record = XcSingleton<TableMgr>.Instance.monsterGroupTable.GetRecord(_monsterGroupIdx);
		// Only the group's first entry decides the model: a monster entry takes its path from the
		// monster table, and any other type takes it from the object table.
		MonsterGroupData data = record.monsterList[0];
		if (data.entityType == eENTITY_TYPE.MONSTER) {
			ResUtil.CreateGameObject( XcSingleton<TableMgr>.Instance.monsterTable.GetRecord(data.tableIdx).strPath, transform );
		} else {
			ResUtil.CreateGameObject( XcSingleton<TableMgr>.Instance.objectTable.GetRecord(data.tableIdx).strPath, transform );
		}
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void OnDrawGizmos() {
		if (null != m_spawnData) {
			Gizmos.color = Color.blue;
		}
	}
}
