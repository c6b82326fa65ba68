/*
 * Stores MapGroupRecord objects in a SortedDictionary keyed by index. It loads them from a
 * resource file through ReadDataDelegate or from parsed row dictionaries. Either way, the first
 * record with a given index wins and later ones are ignored. WriteDataDelegate writes the count
 * and then every record in ascending index order, which is the layout ReadDataDelegate expects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class MapGroupTable 
{
    //key : MapGroupRecord의 index
	SortedDictionary<int, MapGroupRecord> m_recordList = new SortedDictionary<int, MapGroupRecord>();

	public MapGroupTable( string _filename )
	{
		GarderioUtil.ReadResFile( _filename, ReadDataDelegate );
	}

	public MapGroupTable( List<Dictionary<string, string>> _data )
	{
		foreach( Dictionary<string, string> _record in _data )
		{
			MapGroupRecord workData = new MapGroupRecord( _record );

			if( m_recordList.ContainsKey( workData.index ) == true )
				continue;

			m_recordList.Add( workData.index, workData );
		}
	}

	public SortedDictionary<int, MapGroupRecord> getRecordList
	{
		// Hands out the live dictionary itself, so callers that modify it change this table.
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
			MapGroupRecord workRecord = new MapGroupRecord(br);

            // The duplicate was already constructed from the stream, so its bytes are consumed and
            // the next record starts in the right place.
            if (m_recordList.ContainsKey(workRecord.index) == true)
                continue;

            m_recordList.Add(workRecord.index, workRecord);
		}
	}
	public void WriteDataDelegate(System.IO.BinaryWriter bw)
	{
		bw.Write(m_recordList.Count);

        foreach (KeyValuePair<int, MapGroupRecord> pair in m_recordList)
		{
			pair.Value.Write(bw);
		}
	}
    #endregion

	/// <summary>
	/// 키에 해당하는 데이터 변환
	/// </summary>
	public MapGroupRecord GetRecord( int _index )
	{
        // Returns null for an index that is not present.
        if (m_recordList.ContainsKey(_index) == false)
            return null;

        return m_recordList[_index];
	}

}
