/*
 * Keeps PontencyRecord objects in a SortedDictionary keyed by index. Both loading paths, from a
 * resource file through ReadDataDelegate or from parsed row dictionaries, add records through
 * AddRecord. WriteDataDelegate writes the record count and then each record in ascending index
 * order, the layout ReadDataDelegate reads.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class PontencyTable 
{
    //key : PontencyRecord의 index
    SortedDictionary<int, PontencyRecord> m_recordList = new SortedDictionary<int, PontencyRecord>();

	public PontencyTable( string _filename )
    {
		GarderioUtil.ReadResFile( _filename, ReadDataDelegate );
    }

    public PontencyTable( List<Dictionary<string, string>> _data )
    {
        foreach( Dictionary<string, string> _record in _data )
        {
            PontencyRecord workData = new PontencyRecord( _record );

			AddRecord( workData );
        }
    }

	/// <summary>
	/// Shared by both load paths. It ignores null and keeps the first record for an index, so later
	/// duplicates leave the table unchanged.
	/// </summary>
	protected void AddRecord( PontencyRecord _record )
	{
		if( _record == null )
			return;

		if( m_recordList.ContainsKey( _record.index ) == true )
			return;

		m_recordList.Add( _record.index, _record );
	}

    #region LOAD/WRITE FUNCTION
    public void WriteTable(string _filename)
    {
		GarderioUtil.WriteResFile( _filename, WriteDataDelegate );
    }

    public void ReadDataDelegate(System.IO.BinaryReader br)
    {
        int recordSize = br.ReadInt32();

        for (int i = 0; i < recordSize; ++i)
        {
            // The record is read before the duplicate check, so every record's bytes are consumed
            // even when AddRecord skips it.
            PontencyRecord workRecord = new PontencyRecord(br);

			AddRecord( workRecord );
        }
    }

    public void WriteDataDelegate(System.IO.BinaryWriter bw)
    {
        bw.Write(m_recordList.Count);

        foreach (KeyValuePair<int, PontencyRecord> pair in m_recordList )
        {
            pair.Value.Write(bw);
        }
    }
    #endregion

    /// <summary>
    /// 키에 해당하는 데이터 변환
    /// </summary>
    public PontencyRecord GetRecord(int _index)
    {
        // Returns null when no record has this index.
        if (m_recordList.ContainsKey(_index) == false)
            return null;

        return m_recordList[_index];
    }
}
