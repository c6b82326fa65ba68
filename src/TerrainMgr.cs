/*
 * Singleton that owns the current map model and its looping effect, and moves that effect to the
 * player every frame. Once isUseRect is set, it confines positions to the rect collider's x/z
 * bounds. GetPlayerPos reads the start point from the spawn table.
 */
using UnityEngine;

public class TerrainMgr : MonoSingletonBase<TerrainMgr>
{
	public GameObject mapch_res;
	public BoxCollider rect;

	public EffectData m_effectData;

	public bool isUseRect;




	public static Vector3 GetPlayerPos( int _spawnIdx) {
		SpawnRecord _record = XcSingleton<TableMgr>.Instance.spawnTable.GetRecord (_spawnIdx);
		if (null == _record) {
			return Vector3.zero;
		}
		return _record.playerPos;
	}

	/// <summary>
	/// Returns true when rect is missing or isUseRect is off; SpawnStage turns the flag on when a
	/// boss spawns. Edges count as inside, and _scale is unused.
	/// </summary>
	public bool IsRect( Vector3 _pos, float _scale)  {
		if (null == rect) {
			return true;
		}

		if (false == isUseRect) {
			return true;
		}

		Vector3 min = rect.bounds.center - rect.bounds.extents;
		Vector3 max = rect.bounds.center + rect.bounds.extents;

		if (min.x <= _pos.x && max.x >= _pos.x && min.z <= _pos.z && max.z >= _pos.z) {
			return true;
		}

		return false;
	}


	public Vector3 GetClampPos( Vector3 _pos, float _scale) {
		if (false == isUseRect) {
			return _pos;
		}

		if (null == rect) {
			return _pos;
		}

		Vector3 min = rect.bounds.center - rect.bounds.extents;
		Vector3 max = rect.bounds.center + rect.bounds.extents;

		// Each axis is clamped on its own and y is untouched; with x bounds of -10 and 10, an x of
		// 15 becomes 10.
		if( min.x > _pos.x) {
			_pos.x = min.x;
		}
		if( max.x < _pos.x) {
			_pos.x = max.x;
		}

		if( min.z > _pos.z) {
			_pos.z = min.z;
		}
		if( max.z < _pos.z) {
			_pos.z = max.z;
		}


		return _pos;
	}



	public override void Awake() {
		base.Awake ();
	}




	public void SetMapRes( string _strPath, string _strEffect ) {
		if (null != mapch_res) {
			GameObject.Destroy (mapch_res);
		}
		mapch_res = ResUtil.CreateGameObject (_strPath, transform);

		if (null != m_effectData) {
			XcSingleton<EffectMgr>.Instance.DeleteEffect (m_effectData.getIdx);
			m_effectData = null;
		}

		// An effect path of two characters or fewer means no effect. The old effect has already
		// been deleted either way.
		if (2 < _strEffect.Length) {
			m_effectData = XcSingleton<EffectMgr>.Instance.PlayEffect (Vector3.zero, Quaternion.identity, _strEffect, 1f, WrapMode.Loop);
		}
	}

	private void Start() {
	}

	private void Update() {
		if (null == m_effectData) {
			return;
		}

		if (null == XcSingleton<GameLogicMgr>.Instance.getPlayer) {
			return;
		}

		m_effectData.SetPos (XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos);
	}
}
