/*
 * Keeps ActionRecords keyed by index in sorted order. They are filled from a binary resource whose
 * stream starts with a format version and then a record count, and they are written back in the
 * same layout. Lookups return null for unknown indexes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class ActionTable
{
    public const int version = 1;

	private SortedDictionary<int, ActionRecord> m_recordList = new SortedDictionary<int, ActionRecord>();

	public ActionTable (string _filename)
	{
		GarderioUtil.ReadResFile(_filename, new GarderioUtil.ReadDataDelegate(ReadDataDelegate));
	}
	
	public void WriteTable(string _filename)
	{
		GarderioUtil.WriteResFile(_filename, new GarderioUtil.WriteDataDelegate(WriteDataDelegate));
	}

    /// <summary>
    /// Reading keeps the first record for a repeated index, unlike AddRecord, which replaces it.
    /// </summary>
    public void ReadDataDelegate(BinaryReader br)
    {
        int file_version = br.ReadInt32();

        int count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            ActionRecord record = new ActionRecord(br);

            if (m_recordList.ContainsKey(record.index))
                continue;
            m_recordList.Add(record.index, record);
        }
    }

    public void WriteDataDelegate(BinaryWriter bw)
    {
        bw.Write(version);

        bw.Write(m_recordList.Count);
        // Because the keys are sorted, records are written in ascending index order, whatever
        // order they were read or added in.
        foreach (KeyValuePair<int, ActionRecord> pair in m_recordList)
        {
            pair.Value.Write(bw);
        }
    }

	public ActionRecord GetRecord(int _index)
	{
		if(false == m_recordList.ContainsKey(_index))
			return null;
		
		return m_recordList[_index];
	}

    public void AddRecord(ActionRecord _record)
    {
        if (_record == null)
            return;

        if (m_recordList.ContainsKey(_record.index))
            m_recordList[_record.index] = _record;
        else
            m_recordList.Add(_record.index, _record);
    }

}
