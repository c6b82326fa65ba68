/*
 * Defines per-map records (MapRecord), their optional reward entries (PrizeData) and MapTable,
 * which stores maps by index. A MapRecord loads from a binary stream or from named string columns.
 * Write emits exactly the order the binary constructor reads, with an Int32 count before the
 * resource, effect and prize lists. At play time a record returns resource and effect paths by
 * wave position and picks a weighted random reward. MapTable keeps the first record per index and
 * can also find a map by its scene path.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

//맵에서 나오는 보상아이템 설정
public class PrizeData
{
	public int again_prize_cat;
	public int again_prize_num;
	public int again_quan;
	public int again_rate;
}

public class MapRecord
{
	public int index;			// 테이블 인덱스
	/// <summary>
	/// MapTable.GetRecord_SceneName compares this against scene names, ignoring case.
	/// </summary>
	public string strPath;
	public int nameIdx;			// 이름
	public int map_cat;
	public int mapres_coun;
	
	/// <summary>
	/// GetMapResPath reads this list by zero-based wave position, and GetMapEffectPath reads
	/// mapch_effectList the same way.
	/// </summary>
	public List<string> mapch_resList = new List<string>();
	public List<string> mapch_effectList = new List<string>();
	public float time_lim;
	public int first_prize;

	/// <summary>
	/// When built from columns, this holds at most two entries, and only those whose category is
	/// non-zero.
	/// </summary>
	public List<PrizeData> prizeDataList = new List<PrizeData>();
	
	public int maxprize_gold;
	public int maxprize_peach;
	public eBUY_CAT coin_cat;
	public int coin_amount;
	public int roundSpawnMobIdx;
	public bool boss;
	public float objectStartSize;
	public string stageInfoPath;
	public int peachmob_times;
	public int goldmob_times;
	public int spawnIdx;
	
	public MapRecord(System.IO.BinaryReader br)
	{
		index = br.ReadInt32();
		strPath = br.ReadString();
		nameIdx = br.ReadInt32();
		map_cat = br.ReadInt32();
		mapres_coun = br.ReadInt32();
		// Each list is prefixed by its Int32 count, as Write emits it.
		int listSize = br.ReadInt32();
		for(int i = 0; i < listSize; ++i)
			mapch_resList.Add(br.ReadString());
		listSize = br.ReadInt32();
		for (int i = 0; i < listSize; ++i)
			mapch_effectList.Add(br.ReadString());
		time_lim = br.ReadSingle();
		first_prize = br.ReadInt32();

		//prizeData
		listSize = br.ReadInt32();
		for( int i = 0; i < listSize; ++i )
		{
			PrizeData workData = new PrizeData();
			workData.again_prize_cat = br.ReadInt32();
			workData.again_prize_num = br.ReadInt32();
			workData.again_quan = br.ReadInt32();
			workData.again_rate = br.ReadInt32();

			prizeDataList.Add( workData );
		}
		
		maxprize_gold = br.ReadInt32();
		maxprize_peach = br.ReadInt32();
		coin_cat = (eBUY_CAT)br.ReadInt32();
		coin_amount = br.ReadInt32();
		roundSpawnMobIdx = br.ReadInt32();
		boss = br.ReadBoolean();
		objectStartSize = br.ReadSingle();
		stageInfoPath =  br.ReadString();
		peachmob_times = br.ReadInt32();
		goldmob_times = br.ReadInt32();
		spawnIdx = br.ReadInt32();
	}
	public MapRecord( Dictionary<string, string> _data )
	{
		Converter.Convert( ref index, _data, "index" );
		Converter.Convert( ref strPath, _data, "strPath" );
		Converter.Convert( ref nameIdx, _data, "nameIdx" );
		Converter.Convert( ref map_cat, _data, "map_cat" );
		Converter.Convert( ref mapres_coun, _data, "mapres_coun" );

		// Scans slots mapch1 to mapch10. A resource string shorter than two characters ends that
		// slot, and its effect is not read.
		for( int i = 0; i < 10; ++i )
		{
			string tempText = string.Empty;
			Converter.Convert( ref tempText, _data, string.Format( "mapch{0}_res", i + 1 ) );
			
			if( tempText.Length < 2 )
				continue;
			
			mapch_resList.Add( tempText );
			
			// Effects are appended only for slots whose resource was kept. The effect list is
			// therefore never longer than the resource list, and the two line up by position only
			// while every kept slot also has an effect.
			Converter.Convert( ref tempText, _data, string.Format( "mapch{0}_effect", i + 1 ) );

			if( tempText.Length < 2 )
				continue;

			mapch_effectList.Add( tempText );
		}
		
		Converter.Convert( ref time_lim, _data, "time_lim" );
		Converter.Convert( ref first_prize, _data, "first_prize" );
	
		// Two reward slots, again_prize1 and again_prize2. A category of 0 skips the whole slot,
		// so its num, quan and rate are not read.
		for( int i = 0; i < 2; ++i )
		{
			int tempCat = 0;
			Converter.Convert( ref tempCat, _data, string.Format("again_prize{0}_cat", i+1 ) );

			if( tempCat == 0 )
				continue;

			PrizeData tempMapPrize = new PrizeData();
			tempMapPrize.again_prize_cat = tempCat;

			Converter.Convert( ref tempMapPrize.again_prize_num, _data, string.Format("again_prize{0}_num", i+1 ) );
			Converter.Convert( ref tempMapPrize.again_quan, _data, string.Format("again_prize{0}_quan", i+1 ) );
			Converter.Convert( ref tempMapPrize.again_rate, _data, string.Format("again_prize{0}_rate", i+1 ) );

			prizeDataList.Add( tempMapPrize );
		}

		Converter.Convert( ref maxprize_gold, _data, "maxprize_gold" );
		Converter.Convert( ref maxprize_peach, _data, "maxprize_peach" );
		Converter.Convert( ref coin_cat, _data, "coin_cat");
		Converter.Convert( ref coin_amount, _data, "coin_amount" );
		Converter.Convert( ref roundSpawnMobIdx, _data, "roundSpawnMobIdx" );
		Converter.Convert( ref boss, _data, "boss" );
		Converter.Convert( ref objectStartSize, _data, "objectStartSize" );
		Converter.Convert( ref stageInfoPath, _data, "stageInfoPath" );
		Converter.Convert( ref peachmob_times, _data, "peachmob_times" );
		Converter.Convert( ref goldmob_times, _data, "goldmob_times" );
		Converter.Convert( ref spawnIdx, _data, "spawnIdx" );
	}

	public string getName
	{
		// Resolves nameIdx through the shared string table on every access.
		get { return XcSingleton<TableMgr>.Instance.stringTable.GetText( nameIdx ); }
	}

	public string GetMapResPath( int _wave )
	{
		// _wave must be zero or more; a value at or past Count gives string.Empty instead of
		// throwing.
		if( mapch_resList.Count <= _wave )
			return string.Empty;

		return mapch_resList[ _wave ];
	}

	public string GetMapEffectPath( int _wave )
	{
		// Follows the same rule as GetMapResPath, but against the effect list, which may be
		// shorter.
		if (mapch_effectList.Count <= _wave)
			return string.Empty;

		return mapch_effectList[_wave];
	}

	public PrizeData GetRandomPrizeData()
	{
		// With no prizes configured, there is no reward.
		if( prizeDataList.Count <= 0 )
			return null;

		// Range(0, 100) on ints yields 0..99.
		int randomRate = UnityEngine.Random.Range( 0, 100 );
		int rateSum = 0;

		// Example: rates 30 and 50 give hits for rolls 0-29 and 30-79; rolls 80-99 fall through
		// to null.
		for( int i = 0; i < prizeDataList.Count; ++i )
		{
			rateSum += prizeDataList[i].again_rate;

			// If the rates sum to more than 100, later entries are only partly reachable. For
			// example, rates 70 and 50 give the second prize rolls 70-99, a 30% chance.
			if( randomRate < rateSum )
				return prizeDataList[i];
		}

		return null;
	}



	public void Write(System.IO.BinaryWriter bw)
	{
		bw.Write(index);
		bw.Write(strPath);
		bw.Write(nameIdx);
		bw.Write(map_cat);
		bw.Write(mapres_coun);
		// Keep this in the binary constructor's field order; each list goes out count first.
		bw.Write(mapch_resList.Count);
		for(int i = 0; i < mapch_resList.Count; ++i)
			bw.Write(mapch_resList[i]);

		bw.Write(mapch_effectList.Count);
		for(int i = 0; i < mapch_effectList.Count; ++i)
			bw.Write(mapch_effectList[i]);
		
		bw.Write(time_lim);
		bw.Write(first_prize);

		bw.Write( prizeDataList.Count );
		for( int i = 0; i < prizeDataList.Count; ++i )
		{
			bw.Write( prizeDataList[i].again_prize_cat );
			bw.Write( prizeDataList[i].again_prize_num );
			bw.Write( prizeDataList[i].again_quan );
			bw.Write( prizeDataList[i].again_rate );
		}

		bw.Write(maxprize_gold);
		bw.Write(maxprize_peach);
		bw.Write( (int)coin_cat );
		bw.Write(coin_amount);
		bw.Write(roundSpawnMobIdx);
		bw.Write(boss);
		bw.Write(objectStartSize);
		bw.Write(stageInfoPath);
		bw.Write(peachmob_times);
		bw.Write(goldmob_times);
		bw.Write(spawnIdx);
	}
}

/// <summary>
/// Stores MapRecord objects by index. On both load paths, records after the first with the same
/// index are skipped.
/// </summary>
public class MapTable 
{
	SortedDictionary<int,MapRecord> m_recordList = new SortedDictionary<int, MapRecord>();
	
	public MapTable( string _filename )
	{
		GarderioUtil.ReadResFile( _filename, ReadDataDelegate );
	}

	public MapTable(List<Dictionary<string, string>> _data)
	{
		foreach( Dictionary<string, string> _record in _data )
		{
			MapRecord workData = new MapRecord( _record );

			if( m_recordList.ContainsKey( workData.index ) == true )
				continue;

			m_recordList.Add( workData.index, workData );
		}
	}

	public SortedDictionary<int,MapRecord> getRecordList
	{
		// Returns the live dictionary, so edits through it change the table.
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
			MapRecord workRecord = new MapRecord(br);

			// The duplicate has already been read in full, so the stream stays aligned.
			if (m_recordList.ContainsKey(workRecord.index))
				continue;

			m_recordList.Add(workRecord.index, workRecord);
		}
	}
	public void WriteDataDelegate(System.IO.BinaryWriter bw)
	{
		// Writes the count, then each map in ascending index order.
		bw.Write(m_recordList.Count);
		foreach (KeyValuePair<int,MapRecord> pair in m_recordList)
		{
			pair.Value.Write(bw);
		}
	}
	#endregion
	
	/// <summary>
	/// 키에 해당하는 데이터 변환
	/// </summary>
	public MapRecord GetRecord(int _index)
	{
		if (m_recordList.ContainsKey(_index) == false)
			return null;
		
		return m_recordList[_index];
	}


	public MapRecord GetRecord_SceneName(string _sceneName)
	{
		// Scans linearly in ascending index order and returns the first map whose strPath equals
		// the name ignoring case, or null if none matches.
		foreach (KeyValuePair<int, MapRecord> pair in m_recordList)
		{
			if (string.Compare(pair.Value.strPath, _sceneName, true) == 0)
				return pair.Value;
		}
		
		return null;
	}
}
