/*
 * Defines monster groups. Each MonsterGroupRecord lists weighted entries pointing at table rows,
 * and MonsterGroupTable stores groups by index. Records load from a binary stream, laid out as
 * index, count, then type/index/rate triples exactly as Write emits them, or from the columns
 * group_code, mobN, typeN and rateN. GetRandomData picks one entry by weight.
 * GetRandomData_no_item first drops entries whose monster row is missing or of category item, then
 * picks among the rest.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

//그룹 각각의 몹 정보
public class MonsterGroupData
{
	/// <summary>
	/// rate is the weight passed to GameDefine.GetRandomRate when an entry is picked.
	/// </summary>
	public eENTITY_TYPE entityType;
	public int tableIdx;			// 몬스터 테이블의 대상 몬스터 인덱스
	public int rate;
}

public class MonsterGroupRecord
{
	public int index;
	public List<MonsterGroupData> monsterList = new List<MonsterGroupData>();

	public MonsterGroupRecord(System.IO.BinaryReader br)
	{
		index = br.ReadInt32();

		int iSize = br.ReadInt32();
		monsterList.Clear();
		for (int i = 0; i < iSize; ++i)
		{
			MonsterGroupData workData = new MonsterGroupData();
			workData.entityType = (eENTITY_TYPE)br.ReadInt32();
			workData.tableIdx = br.ReadInt32();
			workData.rate = br.ReadInt32();

			monsterList.Add(workData);
		}
	}

	public MonsterGroupRecord( Dictionary<string , string> _data )
	{
		// The group key comes from the group_code column; int.Parse throws if that column is
		// missing or not an integer.
		index = int.Parse(_data["group_code"]);
		
		// Slots are numbered 1 to 20 (mob1..mob20), and a zero index skips the slot. The list
		// keeps slot order but not slot numbers, so mob1 and mob3 alone become positions 0 and 1.
		for( int i = 1; i <= 20 ; ++i )
		{
			int tempIdx = 0;
			Converter.Convert( ref tempIdx, _data, string.Format("mob{0}", i ) );

			if( tempIdx == 0 ) 
				continue;

			MonsterGroupData workData = new MonsterGroupData();
			workData.tableIdx = tempIdx;
			Converter.Convert( ref workData.entityType, _data, string.Format("type{0}", i ) );
			Converter.Convert( ref workData.rate, _data, string.Format("rate{0}", i ) );
			monsterList.Add( workData );
		}
	}

	public MonsterGroupData GetRandomData_no_item()
	{
		if( monsterList.Count <= 0 )
			return null;

		// The two lists are filled together, so a position in the rate list is also a position in
		// tempList.
		List<MonsterGroupData> tempList = new List<MonsterGroupData>();
		List<int> tempRateList = new List<int>();


		for(int i = 0; i < monsterList.Count; ++i )
		{
			// Uses the shared monster table, so that table must be loaded first; entries with no
			// row there are left out.
			MonsterRecord tempRecord = XcSingleton<TableMgr>.Instance.monsterTable.GetRecord( monsterList[i].tableIdx );

			if( tempRecord == null )
				continue;

			if( tempRecord.mob_cat == eMOB_CAT.item )
				continue;

			tempList.Add( monsterList[i] );
			tempRateList.Add (monsterList[i].rate);
		}



		// An index at or past tempList.Count gives null instead of an exception.
		int randomIdx = GameDefine.GetRandomRate(tempRateList);
		if( tempList.Count <= randomIdx )
			return null;

		return tempList[ randomIdx ];
	}


	public MonsterGroupData GetRandomData()
	{
		if (monsterList.Count <= 0)
			return null;

		// Weights every entry in list order, without consulting the monster table.
		List<int> tempRateList = new List<int>();
		for (int i = 0; i < monsterList.Count; ++i)
		{
			tempRateList.Add (monsterList[i].rate);
		}

		int randomIdx = GameDefine.GetRandomRate(tempRateList);
		if (monsterList.Count <= randomIdx)
			return null;
		
		return monsterList[randomIdx];
	}

	public void Write(System.IO.BinaryWriter bw)
	{
		bw.Write(index);

		// Writes the count first, then one type/index/rate triple per entry, matching the binary
		// constructor.
		bw.Write(monsterList.Count);
		for(int i = 0; i < monsterList.Count; ++i)
		{
			bw.Write((int)monsterList[i].entityType);
			bw.Write(monsterList[i].tableIdx);
			bw.Write(monsterList[i].rate);
		}
	}
}

/// <summary>
/// Stores MonsterGroupRecord objects by index. The first record for an index wins on both load
/// paths, and writing goes in ascending index order.
/// </summary>
public class MonsterGroupTable 
{
	SortedDictionary<int, MonsterGroupRecord> m_recordList = new SortedDictionary<int, MonsterGroupRecord>();

	public MonsterGroupTable( string _filename )
	{
		GarderioUtil.ReadResFile( _filename, ReadDataDelegate );
	}

	public MonsterGroupTable( List<Dictionary<string, string>> _data )
	{
		foreach( Dictionary<string, string> _record in _data )
		{
			MonsterGroupRecord workData = new MonsterGroupRecord( _record );

			if( m_recordList.ContainsKey( workData.index ) == true )
				continue;

			m_recordList.Add( workData.index, workData );
		}
	}

	public SortedDictionary<int, MonsterGroupRecord> getRecordList
	{
		// Returns the live dictionary; changes through it alter this table.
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
			MonsterGroupRecord workRecord = new MonsterGroupRecord(br);

			// The skipped record has already consumed its bytes, so the next record starts in the
			// right place.
			if (m_recordList.ContainsKey(workRecord.index) == true)
				continue;

			m_recordList.Add(workRecord.index, workRecord);
		}
	}
	public void WriteDataDelegate(System.IO.BinaryWriter bw)
	{
		bw.Write(m_recordList.Count);

		foreach (KeyValuePair<int, MonsterGroupRecord> pair in m_recordList)
		{
			pair.Value.Write(bw);
		}
	}
	#endregion

	/// <summary>
	/// 키에 해당하는 데이터 변환
	/// </summary>
	public MonsterGroupRecord GetRecord( int _index )
	{
		// Returns null when no group has this index.
		if( m_recordList.ContainsKey( _index ) == false )
			return null;

		return m_recordList[_index];
	}
}
