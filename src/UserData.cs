/*
 * Player progress data. WeaponData and UserData are plain holders. ExpData tracks experience and
 * level: surplus experience rolls into a level-up, and the level record and experience cap are
 * cached from the tables.
 */
using UnityEngine;

public class WeaponData
{
    public int tableIndex;
    public int level;
}

public class ExpData
{
    public ExpData()
    {
        // This reads the cap from TableMgr, so tables must be loaded before any ExpData exists,
        // including the one each UserData creates.
        SetExp(0);
    }
    private int m_exp;
    public int getExp { get { return m_exp; } }

    private LevelRecord m_record;
    public LevelRecord getLevelRecord
    {
        get
        {
            // Fetched again only when the level has changed since the last lookup.
            if (null == m_record || m_record.level != getlevel)
            {
                m_record = XcSingleton<TableMgr>.Instance.levelTable.GetRecord(getlevel);
            }
            return m_record;
        }
    }
    private int m_maxexp = 1;
    private int m_level = 1;

    public int getlevel { get { return m_level; } }
    private int m_tableMax = int.MinValue;
    public int getMaxExp
    {
        get
        {
            // int.MinValue means not loaded yet. Global entry 101 is read once and reused.
            if (m_tableMax == int.MinValue)
            {
                m_tableMax = XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_int(101);
            }
            return m_tableMax;
        }
    }
    public int getMaxLevel { get { return 3; } }
    public void SetLevel(int _level)
    {
        m_level = _level;
        if (m_level <= 0)
        {
            m_level = 1;
        }
    }

    public void SetExp(int _exp)
    {
        m_exp = _exp;
        // Surplus carries over and the level rises by one per call. With a cap of 100, setting 130
        // gives 30 at the next level, and setting 250 gives 150.
        if (m_exp >= getMaxExp)
        {
            m_exp = Mathf.Max(0, m_exp - getMaxExp);
            SetLevel(getlevel + 1);
        }
    }
}


public class UserData
{
    public int tableIndex = 1;
    public ExpData expData = new ExpData();
}
