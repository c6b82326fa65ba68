/*
 * RankData is one leaderboard row. RankManagement hands out its list directly and does no sorting
 * or saving of its own.
 */
using UnityEngine;
using System.Collections.Generic;


public class RankData
{
    public int rank;
    public int score;

    public string idx;
    public string name;
}



/// <summary>
/// In-memory ranking list.
/// </summary>
public class RankManagement
{

    private List<RankData> m_dataList = new List<RankData>();
    
    public List<RankData> getRankList
    {
        get { return m_dataList; }
    }
}
