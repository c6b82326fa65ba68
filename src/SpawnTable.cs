/*
 * Stores spawn layouts keyed by integer index, each with a player start position and a list of
 * entities to create, and reads and writes them as binary. SpawnTable passes its read and write
 * callbacks to GarderioUtil, and each SpawnRecord reads its own SpawnData entries in turn.
 * SpawnData also carries runtime fields that are never written to the stream.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class SpawnData
{
	public eENTITY_TYPE		entityType;		// 어떤 객체인지 유형
	public int				entityIdx;		// 대상의 인덱스
	public Vector3 			pos;			// 생성될 위치 ( x , z)인 평면상의 위치

	public float 			appearTime;		// 생성 시간
	public bool				isAppearTime;	// 시간 기준인가?

	public bool				isBoss;			// 보스 성향.

	// 런타임 데이터임
	public EntityBase		spawnEntity;	// 생성된 객체 정보, 생성 하고 나서, 
	public float			time;			// 일정시간 간격에 따라 생성
	public bool				isSpawn = false;		
	public bool				isLock;			// Boss 등장에 잠금처리에 
	public SpawnData()
	{
		
	}
	
	/// <summary>
	/// Layout: entity type as Int32, entity index, the three position floats, appear time, then the
	/// two flags; Write uses the same order. Runtime fields such as spawnEntity, time and isLock
	/// keep their defaults.
	/// </summary>
	public SpawnData(BinaryReader br)
	{
		entityType		= (eENTITY_TYPE)br.ReadInt32 ();
		entityIdx		= br.ReadInt32 ();
		pos.x			= br.ReadSingle ();
		pos.y			= br.ReadSingle ();
		pos.z			= br.ReadSingle ();
		appearTime		= br.ReadSingle ();
		isAppearTime	= br.ReadBoolean ();
		isBoss			= br.ReadBoolean ();
	}
	
	public void Write(BinaryWriter bw)
	{
		bw.Write ((int)entityType);
		bw.Write (entityIdx);
		bw.Write (pos.x);
		bw.Write (pos.y);
		bw.Write (pos.z);
		bw.Write (appearTime);
		bw.Write (isAppearTime);
		bw.Write (isBoss);
	}	
}

public class SpawnRecord
{
	public int							index;			
	public Vector3					playerPos = Vector3.zero;
	public List<SpawnData> 				spawnList 		= new List<SpawnData>();
	
	public SpawnRecord()
	{
		
	}
	
	/// <summary>
	/// Layout: index, player position as three floats, an Int32 count, then that many SpawnData
	/// entries.
	/// </summary>
	public SpawnRecord(BinaryReader br)
	{
		index			= br.ReadInt32();
		playerPos.x		= br.ReadSingle ();
		playerPos.y		= br.ReadSingle ();
		playerPos.z		= br.ReadSingle ();
		
		int size	= br.ReadInt32();
		spawnList.Clear ();
		
		for(int i = 0; i < size; ++i) {
			SpawnData _entry = new SpawnData(br);
			spawnList.Add(_entry);
		}
	}
	
	public void Write(BinaryWriter bw)
	{
		bw.Write (index);
		bw.Write (playerPos.x);
		bw.Write (playerPos.y);
		bw.Write (playerPos.z);

		bw.Write (spawnList.Count);
		
		for(int i = 0; i < spawnList.Count; ++i) {
			spawnList[i].Write(bw);
		}
	}	
}

public class SpawnTable
{
	private SortedDictionary<int, SpawnRecord>	m_recordList	= new SortedDictionary<int, SpawnRecord>();	
	
	public SpawnTable(string _filename)
	{
		GarderioUtil.ReadResFile(_filename, new GarderioUtil.ReadDataDelegate(ReadDataDelegate));
	}	
	
	public void 		WriteTable(string _filename)
	{
		GarderioUtil.WriteResFile(_filename, new GarderioUtil.WriteDataDelegate(WriteDataDelegate));
	}	
	
	public void 		ReadDataDelegate (BinaryReader br)
	{
		int size	= br.ReadInt32 ();
		
		// When an index repeats, the record is still read so the stream stays in step, but only
		// the first one is kept.
		for(int _index = 0; _index < size; ++_index) {
			SpawnRecord _record = new SpawnRecord(br);
			if (m_recordList.ContainsKey(_record.index) == true)
				continue;			
			
			m_recordList.Add(_record.index, _record);
		}
	}	
	
	public void WriteDataDelegate (BinaryWriter bw)
	{
		bw.Write (m_recordList.Count);
		
		foreach (KeyValuePair<int, SpawnRecord> _pair in m_recordList) {
			_pair.Value.Write(bw);
		}
	}
	
	public SpawnRecord	GetRecord(int _index)
	{
		if (m_recordList.ContainsKey(_index) == false)
			return null;
		
		return m_recordList[_index];
	}	
	/// <summary>
	/// Replaces any existing record with the same index; null is ignored.
	/// </summary>
	public void		SetRecord(SpawnRecord _record)
	{
		if (_record == null)
			return;
		
		if (m_recordList.ContainsKey(_record.index)) {
			m_recordList[_record.index] = _record;		
		} else {
			m_recordList.Add(_record.index, _record);
		}
	}	
}
