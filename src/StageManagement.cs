/*
 * StageManagement keeps the cleared stages in order, so list position is the stage number minus
 * one, and saves each clear level in a "stagelist" array. SpecialStageData tracks one
 * special-stage run (map, experience, gold, peach and start ticks) in a fixed binary layout, and a
 * mapIdx of 0 means no run is active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class  StageData
{
    public int clearLevel;
}

public class SpecialStageData
{
    public int mapIdx;

    public float playerExp;

    public long gainGold;
    public long gainPeach;

    public long playStartTime;

    public MapRecord m_mapRecord;

    /// <summary>
    /// Must read in the same order WriteDataDelegate writes: Int32, Single, then three Int64
    /// values. The map record is not saved; it is looked up again from TableMgr.
    /// </summary>
    public virtual void ReadDataDelegate(System.IO.BinaryReader br)
    {
        mapIdx = br.ReadInt32();

        playerExp = br.ReadSingle();
        gainGold = br.ReadInt64();
        gainPeach = br.ReadInt64();
        playStartTime = br.ReadInt64();

        SetMapRecord(mapIdx);
    }

    public virtual void WriteDataDelegate(System.IO.BinaryWriter bw)
    {
        bw.Write(mapIdx);

        bw.Write(playerExp);
        bw.Write(gainGold);
        bw.Write(gainPeach);
        bw.Write(playStartTime);
    }

    public void SetMapRecord(int _mapIdex)
    {
        m_mapRecord = XcSingleton<TableMgr>.Instance.mapTable.GetRecord(_mapIdex);
    }

    public void Enter(int _mapIdx)
    {
        mapIdx = _mapIdx;

        playerExp = 0;
        gainGold = 0;
        gainPeach = 0;
        // Local-clock ticks at entry.
        playStartTime = System.DateTime.Now.Ticks;
        SetMapRecord(mapIdx);
    }

    public void Update()
    {

    }

    public void Reset()
    {
        // Setting mapIdx to 0 makes StageManagement.isSpecialStageData false.
        mapIdx = 0;
        playerExp = 0;
        gainGold = 0;
        gainPeach = 0;
        playStartTime = 0;
    }
}

//서버 저장 필요한 데이터
public class StageManagement : Management
{
    private List<StageData> m_stageList = new List<StageData>();
    private SpecialStageData m_specialStageData = new SpecialStageData();

    public StageManagement()
        : base()
    {
        m_version = 1;
    }

    public SpecialStageData getspecialStageData
    {
        get { return m_specialStageData; }
    }
    public bool isSpecialStageData
    {
        get { return 0 < m_specialStageData.mapIdx; }
    }
    public List<StageData> getStageList
    {
        get { return m_stageList; }
    }
    public void AddStageData(int _index, int _clearLevel)
    {
        //100renew:: 0base에서 1base로생각. 여기서 얻어지는건 zero base임.
        _index--;

        // Only the next stage in sequence is accepted. With 2 stored, AddStageData(3, x) appends,
        // while (2, x) and (5, x) are ignored, so a stored clear level is never updated here.
        if (m_stageList.Count != _index)
            return;

        var _data = new StageData();
        _data.clearLevel = _clearLevel;
        m_stageList.Add(_data);
    }

    /// <summary>
    /// Treats a stage as reachable when it is at most Count (1-based: stage Count is the last
    /// cleared one).
    /// </summary>
    public bool IsHaveStage(int _index)
    {
        // Indices of 0 or below also return true.
        return m_stageList.Count >= _index;
    }

    public StageData GetStageData(int _index)
    {
        //100renew:: 0base에서 1base로생각. 여기서 얻어지는건 zero base임.
        _index--;

        // Stages past the list return null. An index of 0 or below becomes negative and makes the
        // indexer throw.
        if (m_stageList.Count <= _index)
            return null;

        return m_stageList[_index];
    }

    public override void ReadData()
    {
        base.ReadData();

        if (m_dataList.ContainsKey("stagelist"))
        {
            var _listValue = m_dataList["stagelist"];
            // Entries are appended to whatever m_stageList already holds.
            System.Collections.ArrayList _stageList = System.Collections.ArrayList.Adapter((IList)_listValue);
            for (int i = 0; i < _stageList.Count; ++i)
            {
                var _data = new StageData();
                // MiniJSON gives whole numbers as long, which are narrowed to int here.
                _data.clearLevel = (int)(long)_stageList[i];
                m_stageList.Add(_data);
            }
        }
    }
    public override void WriteData()
    {
        base.WriteData();

        var _stageList = new System.Collections.ArrayList();
        for (int i = 0; i < m_stageList.Count; ++i )
        {
            _stageList.Add(m_stageList[i].clearLevel);   
        }
        m_dataList.Add("stagelist", _stageList);
    }

    public override void Init()
    {
        base.Init();
        m_stageList.Clear();
    }
}
