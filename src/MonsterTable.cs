/*
 * Keeps MonsterRecord objects in a SortedDictionary keyed by index. It is filled from a resource
 * file via ReadDataDelegate or from parsed row dictionaries. The first record for each index is
 * kept and later duplicates are skipped. WriteDataDelegate writes the count and then each record
 * in ascending index order, matching what ReadDataDelegate reads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class MonsterTable
{
	SortedDictionary<int ,MonsterRecord> m_recordList = new SortedDictionary<int, MonsterRecord>();

	public MonsterTable( string _filename )
	{
		GarderioUtil.ReadResFile( _filename, ReadDataDelegate );
	}

	public MonsterTable(List<Dictionary<string, string>> _data)
	{
		foreach (Dictionary<string, string> _record in _data)
		{
			MonsterRecord workData = new MonsterRecord(_record);

			if (m_recordList.ContainsKey(workData.index) == true)
				continue;

			m_recordList.Add(workData.index, workData);
		}
	}

	public SortedDictionary<int, MonsterRecord> getRecordList
	{
		// Exposes the live dictionary; edits through it change this table.
		get { return m_recordList; }
	}



	#region LOAD/WRITE FUNCTION
	public void WriteTable(string _filename)
	{
		GarderioUtil.WriteResFile(_filename, WriteDataDelegate);
	}

	public void ReadDataDelegate(System.IO.BinaryReader br)
	{
		int recordSize = br.ReadInt32();

		for (int i = 0; i < recordSize; ++i)
		{
			MonsterRecord workRecord = new MonsterRecord(br);

			// The duplicate record has already consumed its bytes, so skipping it keeps the stream
			// aligned.
			if (m_recordList.ContainsKey(workRecord.index) == true)
				continue;

			m_recordList.Add(workRecord.index, workRecord);
		}
	}
	public void WriteDataDelegate(System.IO.BinaryWriter bw)
	{
		bw.Write(m_recordList.Count);

		foreach (KeyValuePair<int, MonsterRecord> pair in m_recordList)
		{
			pair.Value.Write(bw);
		}
	}
	#endregion

	/// <summary>
	/// 키에 해당하는 데이터 변환
	/// </summary>
	public MonsterRecord GetRecord( int iIndex )
	{
		// Missing indices return null.
		if (m_recordList.ContainsKey(iIndex) == false)
			return null;

		return m_recordList[iIndex];
	}

}
