/*
 * Runs once per frame to remove monsters that have strayed too far from the player, and exposes a
 * pause flag and an availability check for spawning. Awake attaches a SpawnStage component only
 * when none is assigned and the game system is in its play state.
 */
using UnityEngine; 
using System.Collections.Generic;

public class SpawnManager : MonoSingletonBase<SpawnManager>
{
	private bool					m_isPause;					// SpawnManager 를 정지 시킨다.

	public SpawnPlayerAround		playerAroundSpawn			= null;
	public SpawnStage				stageSpawn					= null;

	public void						SetPause(bool _isPause)		{ m_isPause = _isPause; }
	public bool						isPause						{ get{ return m_isPause; } }
	// 스폰이 가능한 체크
	public bool						isSpawnEnable
	{
		get{
			// Spawning needs the manager unpaused, a terrain manager, a game logic manager and a
			// player; the first missing one yields false.
			if(m_isPause)
				return false;

			if(null == MonoSingletonBase<TerrainMgr>.Instance)
				return false;

			if (XcSingleton<GameLogicMgr>.Instance == null)
				return false;
			
			if (null == XcSingleton<GameLogicMgr>.Instance.getPlayer)
				return false;
		
			return true;
		}
	}
	
	public override void Awake()
	{
		base.Awake();
		
		if (null == stageSpawn)
		{
			if (XcSingleton<GameSystemMgr>.Instance.getState == GameSystemMgr.eSTATE.play)
				stageSpawn = gameObject.AddComponent<SpawnStage>();
		}
	}

	void Start () 
	{

	}

	void Update () 
	{		
		// Update skips its work while the player is dead, is being hit or is about to be hit, and
		// during a boss wave or on a boss map.
		if(!EntityBase.IsLife(XcSingleton<GameLogicMgr>.Instance.getPlayer))
			return;
		
		if ( XcSingleton<GameLogicMgr>.Instance.getPlayer.getFsmMgr.getCurState == eENTITY_FSM.BE_HIT 
		    || XcSingleton<GameLogicMgr>.Instance.getPlayer.getFsmMgr.getNextState == eENTITY_FSM.BE_HIT)
			return;
		if(XcSingleton<GameLogicMgr>.Instance.isBossWave){
			return;
		}
		foreach(KeyValuePair<int, MonsterEntity> _monsterPair in XcSingleton<EntityMgr>.Instance.getMonsterList) {			
			if(null == _monsterPair.Value)
				continue;
			
			if (XcSingleton<GameLogicMgr>.Instance.getMapRecord != null)
			{
				if(XcSingleton<GameLogicMgr>.Instance.getMapRecord.boss)
					break;
			}

			float _playerSize = XcSingleton<GameLogicMgr>.Instance.getPlayer.getModel.getOrgSize;
			if (_playerSize < 1)
				_playerSize = 1;

			// The delete radius scales with the player's model size, floored at 1: size 0.5 gives
			// 18 and size 2 gives 36.
			float _fDeleteDistance = _playerSize * 18;
			Vector3 _playerPos = XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos;
			Vector3 _mosPos = _monsterPair.Value.getMover.getPos;
			float _fDistance = MathUtil.GetDistance(_playerPos, _mosPos);
			if (_fDistance > _fDeleteDistance)
			{
				if (null != _monsterPair.Value && _monsterPair.Value.spawnDoata != null)
				{
					_monsterPair.Value.spawnDoata.time = float.MaxValue;
				}
				
				XcSingleton<EntityMgr>.Instance.DeleteEntity(_monsterPair.Value);
				// The loop ends after the first deletion, so at most one monster is removed per
				// frame.
				break;
			}
		}
	}
}
