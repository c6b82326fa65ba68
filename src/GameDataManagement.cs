/*
 * Holds the player's saved progress: gold, cash, hearts, score, base score, play counters and a
 * list of boss indices. It extends InfoManagement, which loads and saves a JSON dictionary under
 * the "game_Data_1" name, and ReadData and WriteData map each field to a string key in that
 * dictionary. Every setter clamps negative values to zero, and the Add methods go through the
 * setters, so sums obey the same floor. Hearts regenerate lazily: GetHeart and GetHeartTimeString
 * call CheckHeartCount, which turns the time elapsed since m_heartTime into whole hearts, capped
 * at maxHeart.
 */
using System.Collections.Generic;
using System;
using System.Linq;

using System.Security.Cryptography;

using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

//서버 저장 필요한 데이터
public class GameDataManagement : InfoManagement
{
    /// <summary>
    /// Regeneration stops at this cap, but SetHeart itself only clamps below zero, so a direct
    /// SetHeart call can exceed it.
    /// </summary>
    public const int maxHeart = 5;
    /// <summary>
    /// Seconds needed to regenerate one heart.
    /// </summary>
    public const int timeHeartRecovery = 300;

    /// <summary>
    /// The anti-cheat Obscured types keep these values encoded in memory instead of as plain
    /// numbers.
    /// </summary>
    private ObscuredLong m_gold = 0;
    private ObscuredLong m_cash = 0;
    private ObscuredLong m_heart = 0;
    /// <summary>
    /// DateTime ticks (100 ns units, local clock) of the last regeneration step. CheckHeartCount
    /// moves it forward only when at least one heart is added.
    /// </summary>
    private ObscuredLong m_heartTime = 0;

    private ObscuredLong m_score = 0;
    private ObscuredLong m_baseScore = 0;

    private ObscuredInt m_playCount = 0;

    public ObscuredInt play_total_count = 0;

    public ObscuredInt eat_peach = 0;
    public ObscuredInt eat_mushroom = 0;
    public ObscuredInt eat_gold = 0;

    /// <summary>
    /// AddBoss keeps this list free of duplicates, and WriteData saves only its first six entries.
    /// </summary>
    public List<ObscuredInt> bossList = new List<ObscuredInt>();

    public GameDataManagement()
    : base("game_Data_1")
    { }

    /// <summary>
    /// LoadFile calls this when the file cannot be read, so a fresh install starts with zero gold,
    /// cash, hearts and score and an empty boss list.
    /// </summary>
    public override void Init()
    {
        base.Init();

        SetGold(0);
        SetCash(0);
        SetHeart(0);
        SetScore(0);
        SetBaseScore(0);

        bossList.Clear();
    }

    public int getPlayCount
    {
        get { return m_playCount; }
    }

    public void SetPlayCount(int _count)
    {
        m_playCount = _count;
        if (0 > m_playCount) m_playCount = 0;
    }


    public long getGold
    {
        get { return m_gold; }
    }

    public void SetGold(long _gold)
    {
        m_gold = _gold;
        if (0 > m_gold) m_gold = 0;
    }

    /// <summary>
    /// A negative amount spends gold, and the result floors at zero: 30 + (-50) stores 0.
    /// </summary>
    public void AddGold(long _gold)
    {
        SetGold(getGold + _gold);
    }


    public long getCash
    {
        get { return m_cash; }
    }

    public void SetCash(long _cash)
    {
        m_cash = _cash;
        if (0 > m_cash) m_cash = 0;
    }
    public void AddCash(long _cash)
    {
        SetCash(getCash + _cash);
    }

    public long getScore
    {
        get { return m_score; }
    }
    public void SetScore(long _value)
    {
        m_score = _value;
        if (0 > m_score) m_score = 0;
    }
    public long getBaseScore
    {
        get { return m_baseScore; }
    }
    public void SetBaseScore(long _value)
    {
        m_baseScore = _value;
        if (0 > m_baseScore) m_baseScore = 0;
    }

    /// <summary>
    /// Integer division drops fractional seconds. With 420 s elapsed, the result is 300 - 420 =
    /// -120, and any value of 0 or below means at least one heart is due.
    /// </summary>
    public long GetHeartRemainTime()
    {
        long _ticksPerSecond = 10000000; //10000000틱이 1초이므로..
        long _progressTime = (System.DateTime.Now.Ticks - m_heartTime) / _ticksPerSecond; // 지난 초구함..

        return timeHeartRecovery - _progressTime; //5분-(흘러간시간)
    }
    public void CheckHeartCount()
    {
        if (maxHeart <= m_heart)
            return;

        long _ticksPerSecond = 10000000; //10000000틱이 1초이므로..
        long _progressTime = (System.DateTime.Now.Ticks - m_heartTime) / _ticksPerSecond; // 지난 초구함..

        // Counts whole hearts earned. For example, 650 s elapsed gives 2; with 4 hearts held, 4 +
        // 2 reaches the cap and hearts are set to 5.
        long _heartCount = _progressTime / timeHeartRecovery; //5분

        if (0 < _heartCount)
        {
            if (maxHeart <= m_heart + _heartCount)
            {
                SetHeart(maxHeart);
            }
            else
            {
                SetHeart(m_heart + _heartCount);
            }

            // The reference resets to now instead of advancing by _heartCount * 300, so the
            // leftover partial interval (50 s in the example above) does not carry over.
            m_heartTime = System.DateTime.Now.Ticks;
        }
    }

    public string GetHeartTimeString()
    {
        // Returns an empty string when hearts are full, so a countdown label can be hidden.
        if (maxHeart <= m_heart)
            return string.Empty;

        long _remainTime = GetHeartRemainTime();

        if (_remainTime <= 0)
            CheckHeartCount();

        return string.Format("{0:00}:{1:00}", MathUtil.GetMinute((int)_remainTime), MathUtil.GetSecond((int)_remainTime));
    }

    public long GetHeart()
    {
        CheckHeartCount();
        return m_heart;
    }
    public void SetHeart(long _heart)
    {
        m_heart = _heart;
        if (0 > m_heart) m_heart = 0;
    }

    /// <summary>
    /// A linear scan ignores an index that is already present.
    /// </summary>
    public void AddBoss(int _index)
    {
        for (int i = 0; i < bossList.Count; ++i)
        {
            if ((int)bossList[i] == _index)
                return;
        }

        bossList.Add(_index);

    }

    protected override void ReadData()
    {
        base.ReadData();

        // Keys that are missing or fail to parse fall back to 0 through Get. These values pass
        // through the clamping setters, while the counters below are assigned directly.
        SetPlayCount(Get<int>("play_count", 0));
        SetGold(Get<long>("gold", 0));
        SetCash(Get<long>("cash", 0));
        SetScore(Get<long>("score", 0));
        SetBaseScore(Get<long>("base_score", 0));

        play_total_count = Get<int>("play_total_count", 0);
        eat_peach = Get<int>("eat_peach", 0);
        eat_mushroom = Get<int>("eat_mushroom", 0);
        eat_gold = Get<int>("eat_gold", 0);

        bossList.Clear();
        // Reads six fixed slots, boss_0 to boss_5, and treats a 0 as an empty slot.
        for (int i = 0; i < 6; ++i)
        {
            int _boss = Get<int>(string.Format("boss_{0}", i), 0);

            if (_boss == 0)
                continue;
            bossList.Add(_boss);
        }
    }
    protected override void WriteData()
    {
        base.WriteData();

        // Set ignores its type argument and stores the string as given, so numbers are kept as
        // text and parsed back in ReadData.
        Set<int>("play_count", getPlayCount.ToString());
        Set<long>("gold", getGold.ToString());
        Set<long>("cash", getCash.ToString());
        Set<long>("score", getScore.ToString());
        Set<long>("base_score", getBaseScore.ToString());

        Set<int>("play_total_count", play_total_count.ToString());
        Set<int>("eat_peach", eat_peach.ToString());
        Set<int>("eat_mushroom", eat_mushroom.ToString());
        Set<int>("eat_gold", eat_gold.ToString());

        // Always writes six slots. Slots past the list's end get "0", which ReadData skips, so a
        // boss index of 0 cannot round-trip.
        for (int i = 0; i < 6; ++i)
        {
            if (bossList.Count <= i)
            {
                Set<int>(string.Format("boss_{0}", i), 0.ToString());
                continue;
            }

            Set<int>(string.Format("boss_{0}", i), bossList[i].ToString());

        }
    }
}
