/*
 * Controls one play session as a singleton. The constructor registers a state machine with ready,
 * play, wave, boss and result states. Update and LateUpdate forward to that state machine only
 * while SpawnManager and TerrainMgr instances exist, and LateUpdate also stops while the pause
 * dialog is open. Begin resets the session values, builds the player entity from carried-over or
 * new UserData, spawns the NPCs in objectList, sets the camera, enters the ready state and wires
 * joystick callbacks that forward input to the current state. SetGameInit clears what Begin would
 * otherwise carry into the next run.
 */
using UnityEngine;


public class GameLogicMgr : XcSingleton<GameLogicMgr>
{
    public void SetGameInit()
    {
        // Clearing userData makes the next Begin create fresh UserData. This method also resets
        // the saved score held in GameInfoMgr.gameData.
        userData = null;
        objectList.Clear();
        XcSingleton<GameInfoMgr>.Instance.getReStartCount = 0;
        XcSingleton<GameInfoMgr>.Instance.gameData.SetScore(0);

        eat_gold = 0;
        eat_score = 0;
        eat_mushroom = 0;
        eat_object = 0;
    }

    private UserEntity m_player;

    private int m_waveIdx = 0;

    private MapRecord m_mapRecord;

    private bool m_isPause;

    private bool m_isKeyInverse;

    private EntityBase m_bossEnitty = null;

    /// <summary>
    /// Set by SetBossEntity when a non-null boss is given. Passing null later does not clear it;
    /// only Begin resets it.
    /// </summary>
    protected bool m_isBossAppeared = false;

    private bool m_isResult = false;

    /// <summary>
    /// Session-local totals, separate from the saved values in GameDataManagement, with the same
    /// floor at zero.
    /// </summary>
    private long m_cash = 0;
    private long m_gold = 0;

    private float m_playTime = 0;

    private bool m_isStopMob = false;

    public bool isLevel_alarm = false; //alram 지난 후 먹은 사물1

    public float level_amount = 0f; //레벨업 몇칸인지 수치

    public int eat_gold = 0;
    public int eat_score = 0;
    public int eat_mushroom = 0;
    
    public int eat_object = 0;

    /// <summary>
    /// When this is non-null, Begin reuses it for the player, so player state carries into the next
    /// run.
    /// </summary>
    public UserData userData = null;

    FsmMgr<eLOGIC_STATE> m_logicMgr = new FsmMgr<eLOGIC_STATE>();
    /// <summary>
    /// Table indices that Begin passes to GameBaseMgr.CreateNpc, one NPC per entry.
    /// </summary>
    public System.Collections.Generic.List<int> objectList = new System.Collections.Generic.List<int>();
    

    public GameLogicMgr()
    {
        m_logicMgr.AddFsm(eLOGIC_STATE.ready, new GameLogicReady());
        m_logicMgr.AddFsm(eLOGIC_STATE.play, new GameLogicPlay());
        m_logicMgr.AddFsm(eLOGIC_STATE.wave, new GameLogicWave());
        m_logicMgr.AddFsm(eLOGIC_STATE.result, new GameLogicResult());

        m_logicMgr.AddFsm(eLOGIC_STATE.boss, new GameLogicWave_Boss());
    }

    public void SetBossEntity(EntityBase _boss)
    {
        m_bossEnitty = _boss;

        if (null != m_bossEnitty)
        {
            m_isBossAppeared = true;
        }
    }

    public EntityBase getBossEntity
    {
        get { return m_bossEnitty; }
    }

    public bool isStopMob
    {
        get { return m_isStopMob; }
        set { m_isStopMob = value; }
    }

    /// <summary>
    /// Forwards the flag to EntityMgr and EffectMgr. LateUpdate checks the pause dialog, not this
    /// flag.
    /// </summary>
    public void SetPause(bool _pause)
    {
        m_isPause = _pause;

        XcSingleton<EntityMgr>.Instance.SetPause(m_isPause);
        XcSingleton<EffectMgr>.Instance.SetPause(m_isPause);
    }
    public bool isPause
    {
        get { return m_isPause; }
    }

    public void SetResult(bool _isClear)
    {
        m_isResult = _isClear;
    }
    public bool isResult
    {
        get { return m_isResult; }
    }

    public long getCash
    {
        get { return m_cash; }
    }
    public void SetCash(long _amount)
    {
        m_cash = _amount;
        if (0 > m_cash) m_cash = 0;
    }


    public long getGold
    {
        get { return m_gold; }
    }
    public void SetGold(long _amount)
    {
        m_gold = _amount;
        if (0 > m_gold) m_gold = 0;
    }

    public float getPlayTime
    {
        get { return m_playTime; }
    }
    public float getRemainTime
    {
        get
        {
            // Returns 100 when no map record is set. Otherwise the value goes negative once play
            // time passes time_lim.
            if (null == getMapRecord)
                return 100;

            return getMapRecord.time_lim - m_playTime;
        }
    }
    public void SetPlayTime(float _amount)
    {
        m_playTime = _amount;
        if (0 > m_playTime) m_playTime = 0;
    }
    

    public bool isEndWave
    {
        // Compares the map's mapres_coun with the player's level record mapname. isBossWave below
        // adds 1, so it turns true one step earlier: with mapres_coun 3, isBossWave is true at
        // mapname 2 and isEndWave at 3. Both need a map record and a player.
        get { return XcSingleton<GameLogicMgr>.Instance.getMapRecord.mapres_coun <= XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData.getLevelRecord.mapname; }
    }

    public bool isBossAppeared
    {
        get { return m_isBossAppeared; }
    }

    public bool isBossWave
    {
        get { return XcSingleton<GameLogicMgr>.Instance.getMapRecord.mapres_coun <= XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData.getLevelRecord.mapname + 1; }
    }




    /// <summary>
    /// Returns the int wave index widened to float.
    /// </summary>
    public float getWaveIdx
    {
        get { return m_waveIdx; }
    }
    public void SetWaveIdx(int _idx)
    {
        // The index is stored even when TerrainMgr or the map record is missing; only the terrain
        // resource load is skipped.
        m_waveIdx = _idx;

        if(null == MonoSingletonBase<TerrainMgr>.Instance)
        {
            return;
        }

        if (null == getMapRecord)
            return;

        string _respath = getMapRecord.GetMapResPath(m_waveIdx);
        MonoSingletonBase<TerrainMgr>.Instance.SetMapRes(_respath, getMapRecord.GetMapEffectPath(m_waveIdx));
    }

    public MapRecord getMapRecord
    {
        get { return m_mapRecord; }
    }
    public void SetMapRecord(int _idx)
    {
        SetMapRecord(XcSingleton<TableMgr>.Instance.mapTable.GetRecord(_idx));
    }
    public void SetMapRecord(MapRecord _record)
    {
        m_mapRecord = _record;
    }


    public bool isKeyInverse
    {
        get { return m_isKeyInverse; }
    }
    public void SetKeyInverse(bool _isInverse)
    {
        m_isKeyInverse = _isInverse;
    }

    public FsmMgr<eLOGIC_STATE> getLogicMgr
    {
        get { return m_logicMgr; }
    }

    public UserEntity getPlayer
    {
        get { return m_player; }
    }

    /// <summary>
    /// SetMapRecord must be called before Begin, because GetPlayerPos reads getMapRecord.spawnIdx
    /// without a null check.
    /// </summary>
    public void Begin()
    {
        SetPlayTime(0);
        SetCash(0);
        SetGold(0);
        SetResult(false);

        isStopMob = false;

        m_isBossAppeared = false;

        SetWaveIdx(0);

        UserData player_userData = null;
        if (XcSingleton<GameLogicMgr>.Instance.userData != null)
        {
            player_userData = XcSingleton<GameLogicMgr>.Instance.userData;
        }
        else
        {
            player_userData = new UserData();
        }
       

        // The table index is always overwritten with the currently selected character, even on
        // carried-over UserData.
        player_userData.tableIndex = XcSingleton<GameInfoMgr>.Instance.userData.getSelectUserIdx;


        Vector3 initPos = TerrainMgr.GetPlayerPos(getMapRecord.spawnIdx);
        m_player = XcSingleton<EntityMgr>.Instance.AddUserEntity(player_userData, initPos, Quaternion.identity);

        if (player_userData.expData.getlevel > 1)
        {
            m_player.SetSizeRemain();
        }

        for (int i = 0; i < objectList.Count; ++i)
        {
            GameBaseMgr.Instance.CreateNpc(objectList[i]);
        }

        MonoSingletonBase<CameraMgr>.Instance.SetSize(XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData.getLevelRecord.cameraSize);


        // The state changes to ready only after the player and NPCs exist, so that state's code
        // can use them.
        getLogicMgr.SetState(eLOGIC_STATE.ready);

        // Needs a UIPlayDlg instance; joystick input then goes through this singleton to the
        // current state.
        MonoSingletonBase<UIPlayDlg>.Instance.joystickDlg.SetOnJoystickMove(XcSingleton<GameLogicMgr>.Instance.OnJoystickMove);
        MonoSingletonBase<UIPlayDlg>.Instance.joystickDlg.SetOnJoystickStop(XcSingleton<GameLogicMgr>.Instance.OnJoystickStop);
    }

    public void Update()
    {
        if (null == MonoSingletonBase<SpawnManager>.Instance)
        {
            return;
        }

        if (null == MonoSingletonBase<TerrainMgr>.Instance)
        {
            return;
        }


        m_logicMgr.Update();
    }

    public void LateUpdate()
    {
        if (null == MonoSingletonBase<SpawnManager>.Instance)
        {
            return;
        }

        if (null == MonoSingletonBase<TerrainMgr>.Instance)
        {
            return;
        }

        // Only LateUpdate is skipped while the pause dialog is open. Update still runs the state
        // machine.
        if (null != MonoSingletonBase<UIPlayDlg>.Instance
            && MonoSingletonBase<UIPlayDlg>.Instance.pauseDlg.isOpenDlg)
            return;

        m_logicMgr.LateUpdate();
    }

    public void OnJoystickMove(Vector2 _direct, float _delta)
    {
        m_logicMgr.OnJoystickMove(_direct, _delta);
    }

    public void OnJoystickStop()
    {
        m_logicMgr.OnJoystickStop();
    }
}
