/*
 * Keeps ObjectRecord objects in a SortedDictionary keyed by index. It is loaded from a resource
 * file through ReadDataDelegate or from parsed row dictionaries. Either path keeps the first
 * record for an index and ignores later duplicates. WriteDataDelegate writes the count and then
 * each record in ascending index order, the format ReadDataDelegate expects.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class ObjectTable
{
	SortedDictionary<int ,ObjectRecord> m_recordList = new SortedDictionary<int, ObjectRecord>();

	public ObjectTable( string _filename )
	{
		GarderioUtil.ReadResFile( _filename, ReadDataDelegate );
	}

	public ObjectTable(List<Dictionary<string, string>> _data)
	{
		foreach (Dictionary<string, string> _record in _data)
		{
			ObjectRecord workData = new ObjectRecord(_record);

			if (m_recordList.ContainsKey(workData.index) == true)
				continue;

			m_recordList.Add(workData.index, workData);
		}
	}

	public SortedDictionary<int, ObjectRecord> getRecordList
	{
		// Returns the live dictionary, so callers can change this table through it.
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
			ObjectRecord workRecord = new ObjectRecord(br);
			
			// Skipped duplicates have already been read, keeping the stream aligned for the next
			// record.
			if (m_recordList.ContainsKey(workRecord.index) == true)
				continue;
			
			m_recordList.Add(workRecord.index, workRecord);
		}
	}
	public void WriteDataDelegate(System.IO.BinaryWriter bw)
	{
		bw.Write(m_recordList.Count);
		
		foreach (KeyValuePair<int, ObjectRecord> pair in m_recordList)
		{
			pair.Value.Write(bw);
		}
	}
	#endregion
	
	/// <summary>
	/// 키에 해당하는 데이터 변환
	/// </summary>
	public ObjectRecord GetRecord( int iIndex )
	{
		// Unknown indices yield null.
		if (m_recordList.ContainsKey(iIndex) == false)
			return null;
		
		return m_recordList[iIndex];
	}
}
