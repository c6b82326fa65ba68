/*
 * Holds AI records, each an index, an eAI_TYPE and an integer value, keyed by index in a sorted
 * dictionary. Records come either from a binary resource laid out as a count followed by entries
 * of three ints, with no version header, or from rows of named string columns converted through
 * Converter. In both paths the first record for a repeated index wins.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class AiRecord
{
	public int index;
	public eAI_TYPE type;
	public int value;

	public AiRecord (BinaryReader br)
	{
		index = br.ReadInt32();
		type = (eAI_TYPE)br.ReadInt32();
		value = br.ReadInt32();
	}

    public AiRecord(Dictionary<string, string> _data)
    {
        Converter.Convert<int>(ref index, _data, "index");
        Converter.Convert<eAI_TYPE>(ref type, _data, "type");
        Converter.Convert<int>(ref value, _data, "value");
    }

	/// <summary>
	/// The enum is stored as its int value, matching the cast back in the reader constructor.
	/// </summary>
	public void Write (BinaryWriter bw)
	{
		bw.Write(index);
		bw.Write((int)type);
		bw.Write(value);
	}
}

public class AiTable
{
	private SortedDictionary<int, AiRecord> m_recordList = new SortedDictionary<int, AiRecord>();

	public AiTable (string _filename)
	{
		GarderioUtil.ReadResFile(_filename, new GarderioUtil.ReadDataDelegate(ReadDataDelegate));
	}

    public AiTable(List<Dictionary<string,string>> _data)
    {
        foreach (Dictionary<string, string> tokens in _data)
        {
            AiRecord record = new AiRecord(tokens);

            if (m_recordList.ContainsKey(record.index))
                continue;
            m_recordList.Add(record.index, record);
        }
    }

    /// <summary>
    /// Exposes the live dictionary, so changes made through it affect lookups and writes.
    /// </summary>
    public SortedDictionary<int, AiRecord> getRecordList { get { return m_recordList; } }

	public void WriteTable(string _filename)
	{
		GarderioUtil.WriteResFile(_filename, new GarderioUtil.WriteDataDelegate(WriteDataDelegate));
	}

	public void ReadDataDelegate(BinaryReader br)
	{
		int count = br.ReadInt32();
		for(int i = 0; i < count; ++i)
		{
			AiRecord record = new AiRecord(br);
			
			if(m_recordList.ContainsKey(record.index))
				continue;
			m_recordList.Add(record.index, record);
		}
	}
	
	public void WriteDataDelegate(BinaryWriter bw)
	{
		bw.Write(m_recordList.Count);
		foreach(KeyValuePair<int, AiRecord> pair in m_recordList)
		{
			pair.Value.Write(bw);
		}
	}
	
	/// <summary>
	/// Returns null when the index is absent rather than throwing.
	/// </summary>
	public AiRecord GetRecord(int _index)
	{
		if(false == m_recordList.ContainsKey(_index))
			return null;
		
		return m_recordList[_index];
	}

}
