/*
 * Stores MakeRecord objects in a SortedDictionary keyed by index. It loads them either through
 * ReadDataDelegate from a resource file or from parsed row dictionaries. Both paths keep the first
 * record seen for an index and drop later duplicates. WriteDataDelegate writes the record count
 * and then each record in ascending index order, the layout ReadDataDelegate reads back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MakeTable
{
	//key : MakeRecord의 index
	SortedDictionary<int, MakeRecord> m_recordList = new SortedDictionary<int, MakeRecord>();

	public MakeTable( string _filename )
	{
		GarderioUtil.ReadResFile( _filename, ReadDataDelegate );
	}

	public MakeTable( List<Dictionary<string, string>> _data )
	{
		foreach( Dictionary<string, string> _record in _data )
		{
			MakeRecord workData = new MakeRecord( _record );

			if( m_recordList.ContainsKey( workData.index ) == true )
				continue;

			m_recordList.Add( workData.index, workData );
		}
	}

	public SortedDictionary<int, MakeRecord> getRecordList
	{
		// Returns the live dictionary, so changes made through it alter this table.
		get { return m_recordList; }
	}


	#region LOAD/WRITE FUNCTION
	public void WriteTable( string _filename )
	{
		GarderioUtil.WriteResFile( _filename, WriteDataDelegate );
	}

	public void ReadDataDelegate(System.IO.BinaryReader br)
	{
		int recordSize = br.ReadInt32();

		for (int i = 0; i < recordSize; ++i)
		{
			MakeRecord workRecord = new MakeRecord(br);

			// A skipped duplicate has already been fully read, so the stream stays aligned for the
			// next record.
			if (m_recordList.ContainsKey(workRecord.index) == true)
				continue;

			m_recordList.Add(workRecord.index, workRecord);
		}
	}
	public void WriteDataDelegate(System.IO.BinaryWriter bw)
	{
		bw.Write(m_recordList.Count);

		foreach (KeyValuePair<int, MakeRecord> pair in m_recordList)
		{
			pair.Value.Write(bw);
		}
	}
	#endregion

	/// <summary>
	/// 키에 해당하는 데이터 변환
	/// </summary>
	public MakeRecord GetRecord( int _index )
	{
		// An unknown index gives null rather than an exception.
		if( m_recordList.ContainsKey( _index ) == false )
			return null;

		return m_recordList[_index];
	}
}
