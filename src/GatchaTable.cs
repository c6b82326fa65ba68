/*
 * Models a draw table keyed by draw index, in which each draw has a cost and a list of prizes with
 * relative weights. Records load from a binary resource or from rows whose prizes sit in up to ten
 * numbered column groups, and both paths keep the first record for each index. GetRandomGatchaData
 * picks a prize with probability proportional to its prize_rate.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class GatchaData
{
    public int prize_cat;
    public int prize_num;
    public int prize_rate;
   
    public GatchaData()
    {
    }
}

public class GatchaRecord
{
	public int index;						// 뽑기인덱스
    public eBUY_CAT cost_cat;                  // 뽑기 전용 가격 타입
    public int cost_amount;                  // 뽑기 가격
    public List<GatchaData> dataList = new List<GatchaData>();
    
	public GatchaRecord (BinaryReader br)
	{
		index = br.ReadInt32();
        cost_cat = (eBUY_CAT)br.ReadInt32();
        cost_amount = br.ReadInt32();
      
        int count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            GatchaData data = new GatchaData();
            data.prize_cat = br.ReadInt32();
            data.prize_num = br.ReadInt32();
            data.prize_rate = br.ReadInt32();

            dataList.Add(data);
        }
	}
	
    /// <summary>
    /// The record key comes from the gatch_cat column, not from a column named index.
    /// </summary>
    public GatchaRecord(Dictionary<string, string> _data)
    {
        Converter.Convert<int>(ref index, _data, "gatch_cat");
        Converter.Convert<eBUY_CAT>(ref cost_cat, _data, "cost_cat");
        Converter.Convert<int>(ref cost_amount, _data, "cost_amount");

        // Checks slots 1 to 10 through names such as prize_cat1 and prize_rate10. A slot whose
        // category converts to 0 is dropped, so empty slots never reach dataList.
        for (int i = 0; i < 10; ++i)
        {
            GatchaData data = new GatchaData();
            Converter.Convert<int>(ref data.prize_cat, _data, "prize_cat" + (i + 1));
            Converter.Convert<int>(ref data.prize_num, _data, "prize_num" + (i + 1));
            Converter.Convert<int>(ref data.prize_rate, _data, "prize_rate" + (i + 1));

            if (data.prize_cat == 0)
                continue;
            dataList.Add(data);
        }
    }

    /// <summary>
    /// Weighted pick: with rates 10, 30 and 60 the sum is 100 and Random.Range gives 0 to 99. A
    /// roll of 25 passes 10 but is below 40, so the second prize is returned. With all rates zero
    /// no roll matches and the last entry comes back; that fallback needs at least one entry.
    /// </summary>
    public GatchaData GetRandomGatchaData()
    {
        int sum = 0;
        for (int i = 0; i < dataList.Count; ++i)
        {
            sum += dataList[i].prize_rate;
        }

        int interval = Random.Range(0, sum);
        int localSum = 0;
        for (int i = 0; i < dataList.Count; ++i)
        {
            localSum += dataList[i].prize_rate;
            if (interval < localSum)
            {
                return dataList[i];
            }
        }

        return dataList[dataList.Count - 1];
    }

	public void Write (BinaryWriter bw)
	{
		bw.Write(index);
        bw.Write((int)cost_cat);
        bw.Write(cost_amount);

        // Each prize is written as three ints, in the order the reader constructor reads them
        // after the count.
        bw.Write(dataList.Count);
        for (int i = 0; i < dataList.Count; ++i)
        {
            bw.Write(dataList[i].prize_cat);
            bw.Write(dataList[i].prize_num);
            bw.Write(dataList[i].prize_rate);
        }
	}

    
}

public class GatchaTable
{
    private SortedDictionary<int, GatchaRecord> m_recordList = new SortedDictionary<int,GatchaRecord>();
	
	public GatchaTable (string _filename)
	{
		GarderioUtil.ReadResFile(_filename, new GarderioUtil.ReadDataDelegate(ReadDataDelegate));
	}

    public GatchaTable(List<Dictionary<string,string>> _data)
    {
        foreach (Dictionary<string, string> tokens in _data)
        {
            GatchaRecord record = new GatchaRecord(tokens);

            if (m_recordList.ContainsKey(record.index))
                continue;
            m_recordList.Add(record.index, record);
        }
    }

    /// <summary>
    /// Exposes the live dictionary, not a copy.
    /// </summary>
    public SortedDictionary<int, GatchaRecord> getRecordList { get { return m_recordList; } }

	public void WriteTable(string _filename)
	{
		GarderioUtil.WriteResFile(_filename, new GarderioUtil.WriteDataDelegate(WriteDataDelegate));
	}

	public void ReadDataDelegate(BinaryReader br)
	{
		int count = br.ReadInt32();
		for(int i = 0; i < count; ++i)
		{
            GatchaRecord record = new GatchaRecord(br);
			
			if(m_recordList.ContainsKey(record.index))
				continue;
			m_recordList.Add(record.index, record);
		}
	}
	
	public void WriteDataDelegate(BinaryWriter bw)
	{
        bw.Write(m_recordList.Count);
        foreach (KeyValuePair<int, GatchaRecord> pair in m_recordList)
		{
			pair.Value.Write(bw);
		}
	}
	
    public GatchaRecord GetRecord(int _index)
	{
		if(false == m_recordList.ContainsKey(_index))
			return null;
		
		return m_recordList[_index];
	}

}
