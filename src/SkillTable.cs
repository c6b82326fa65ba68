/*
 * Holds skill definitions keyed by skill index and level, built either from a binary resource file
 * or from spreadsheet rows given as column-name dictionaries. SkillRecord carries one skill's
 * fields and knows its own binary layout. SkillTable groups records into a two-level sorted map
 * and writes them back as one flat list. Both load paths end in AddRecord, so duplicate index and
 * level pairs are dropped the same way. Names and descriptions are not stored as text but are
 * looked up through the string table on each access.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;

[System.Serializable]
public class SkillRecord
{
	public int index;						// 스킬 인덱스
	public int level;						// 스킬 레벨
	public int nameIdx;						// 스킬 명칭
	public int destIdx;						// 스킬 설명	
	public int hitActionIdx;				// 피격시 인덱스
	public string iconPath;					// Icon 파일 위치
	public int needMp;						// 필요한 마나 (사용하면 차감)
	public int useCount;					// 몬스터가 사용한것인지?, 전투가 종료되면 리셋
	public eATTACK_WAY attackWay;			// 공격 방식( 단발, 연발), 연발 일경우 useCount 만큼 진행됨
	public int successRate;					// 성공률
	public eTARGET_TYPE targetType;			// 타겟 타입( 아군 , 적군)
	public eSCOPE_TYPE scopeType;			// 타겟 범위 (단일, 전체, )	
	public int scopeValue;					// 타겟 범위 값, 최대 대상수
	public eATTRIBUTE attribute;			// 스킬 속성
	public List<int> m_pontencyList = new List<int>();	// 효과 목록 ( 가질수 잇는 효과의 수는 2개 이상임)
	public int readyTurn;					// 중첩 스킬 값 (턴개념으로만 관리됨)
	public string stateImg;					// 스킬 상태창 이미지
	public string cameraPath;				// 카메라 연출 설정값
	public string attackReadySound;			// 스킬 공격 준비값
	public float cookTime;			// 스킬 캐릭터 연출 시간
	/// <summary>
	/// Fields are read in the order below, with enums as Int32 and the potency list last as a count
	/// then that many Int32 indices; cookTime is not part of the stream. Write emits exactly the
	/// same sequence.
	/// </summary>
	public SkillRecord(BinaryReader br)
	{
		index			= br.ReadInt32();
		level			= br.ReadInt32();
		nameIdx			= br.ReadInt32();
		destIdx			= br.ReadInt32();
		hitActionIdx	= br.ReadInt32();
		iconPath		= br.ReadString();
		needMp			= br.ReadInt32();
		useCount		= br.ReadInt32();		
		attackWay		= (eATTACK_WAY)br.ReadInt32();
		successRate		= br.ReadInt32();
		targetType		= (eTARGET_TYPE)br.ReadInt32();
		scopeType		= (eSCOPE_TYPE)br.ReadInt32();
		scopeValue		= br.ReadInt32();
		attribute		= (eATTRIBUTE)br.ReadInt32();
		readyTurn		= br.ReadInt32();
		stateImg		= br.ReadString ();
		cameraPath		= br.ReadString ();
		attackReadySound = br.ReadString();
		int potenCnt	= br.ReadInt32 ();
		for (int i = 0; i < potenCnt; i++) {
			m_pontencyList.Add(br.ReadInt32());
		}
	}

	/// <summary>
	/// Reads one spreadsheet row. Columns read with int.Parse or Enum.Parse must be present and
	/// well formed, or the dictionary lookup or the parse throws; attackWay matches enum names
	/// without regard to case.
	/// </summary>
	public SkillRecord(Dictionary<string, string> _data)
	{
		Converter.Convert<int>				(ref index, _data, "index");
		Converter.Convert<int>				(ref level, _data, "level");
		Converter.Convert<int>				(ref nameIdx, _data, "nameIdx");
		Converter.Convert<int>				(ref destIdx, _data, "destIdx");
		hitActionIdx		= int.Parse		(_data["hitActionIdx"]);
		iconPath		= _data["iconPath"];
		needMp				= int.Parse		(_data["needMp"]);
		useCount			= int.Parse		(_data["useCount"]);		
		attackWay			= (eATTACK_WAY)System.Enum.Parse(typeof(eATTACK_WAY), _data["attackWay"], true);
		successRate			= int.Parse 	(_data["successRate"]);
		Converter.Convert<eTARGET_TYPE>		(ref targetType, _data, "targetType");
		Converter.Convert<eSCOPE_TYPE>		(ref scopeType, _data, "scopeType");
		Converter.Convert<int>				(ref scopeValue, _data, "scopeValue");
		Converter.Convert<eATTRIBUTE>		(ref attribute, _data, "attribute");
		Converter.Convert<int>				(ref readyTurn, _data, "readyTurn");
		Converter.Convert<string>			(ref stateImg, _data, "stateImg");
		Converter.Convert<string>			(ref cameraPath, _data, "cameraPath");
		Converter.Convert<string>			(ref attackReadySound, _data, "attackReadySound");
        // Only two potency columns exist, potency_1 and potency_2. A value of 0 means an empty
        // slot and is skipped, so a row holding 7 and 0 gives a list with just 7.
        for (int i = 0; i < 2; i++)
        {
            int potencyIdx = int.Parse(_data["potency_" + (i + 1)]);
            if (potencyIdx == 0)
                continue;

            m_pontencyList.Add(potencyIdx);
        }
	}

	/// <summary>
	/// Resolved through the string table on every read, so the text follows that table's language
	/// choice at the time of the call.
	/// </summary>
	public string		getName					{ get{ return XcSingleton<TableMgr>.Instance.stringTable.GetText(nameIdx); } }
	public string		getDest					{ get{ return XcSingleton<TableMgr>.Instance.stringTable.GetText(destIdx); } }
	
	public void Write(BinaryWriter bw)
	{	
		bw.Write(index)						;
		bw.Write(level)						;
		bw.Write(nameIdx)					;
		bw.Write(destIdx)					;
		bw.Write(hitActionIdx)				;
		bw.Write(iconPath)					;
		bw.Write(needMp)					;
		bw.Write(useCount)					;	
		bw.Write((int)attackWay)			;
		bw.Write(successRate)				;
		bw.Write((int)targetType)			;
		bw.Write((int)scopeType)			;
		bw.Write(scopeValue)				;
		bw.Write((int)attribute)			;
		bw.Write(readyTurn)					;
		bw.Write(stateImg)					;
		bw.Write(cameraPath)				;
		bw.Write(attackReadySound)			;
		bw.Write (m_pontencyList.Count);
		foreach (int pontencyIdx in m_pontencyList) {
			bw.Write (pontencyIdx); 
		}
	}

	public bool isTargetEnemyType			{ get{ return targetType == eTARGET_TYPE.enemy || targetType == eTARGET_TYPE.enemy_one; } }
}

public class SkillTable
{	
	// 인덱스, 레벨에 대한 스킬 정보를 읽는다.
	private SortedDictionary<int, SortedDictionary<int, SkillRecord>> m_recordList 	= new SortedDictionary<int, SortedDictionary<int, SkillRecord>>();		

	public SkillTable(string _filename)
	{
		GarderioUtil.ReadResFile(_filename, new GarderioUtil.ReadDataDelegate(ReadDataDelegate));
	}

	public SkillTable(List<Dictionary<string, string>> _data)
	{
		foreach (Dictionary<string, string> _dic in _data)
		{
			SkillRecord _record = new SkillRecord(_dic);
			AddRecord(_record);
		}
	}	
	
	/// <summary>
	/// A record whose index and level already exist is ignored, so the first one loaded wins, and a
	/// new index gets its own level map. For example, adding index 10 level 1 and then index 10
	/// level 2 yields one entry for 10 that holds levels 1 and 2.
	/// </summary>
	protected void AddRecord(SkillRecord _record)
	{
		if (_record == null)
			return;
		
		if (m_recordList.ContainsKey(_record.index)) {
			if (m_recordList[_record.index].ContainsKey(_record.level) == true)
				return;				

			m_recordList[_record.index].Add(_record.level, _record);
		} else {
			SortedDictionary<int, SkillRecord> _levelList = new SortedDictionary<int, SkillRecord> ();
			_levelList.Add(_record.level, _record);			
			m_recordList.Add(_record.index, _levelList);
		}
	}

	public void WriteTable(string _filename)
	{
		GarderioUtil.WriteResFile(_filename, new GarderioUtil.WriteDataDelegate(WriteDataDelegate));
	}
	
	public void ReadDataDelegate (BinaryReader br)
	{
		int	 _size = br.ReadInt32();

		for(int _index = 0; _index < _size; ++_index) {
			SkillRecord _record = new SkillRecord(br);
			AddRecord(_record);
		}
	}	
	
	public void WriteDataDelegate (BinaryWriter bw)
	{
		// ReadDataDelegate expects one flat record count, so the count is summed over every level
		// map first: two skills with three and two levels write 5. Records then follow by
		// ascending index, then ascending level.
		int _count = 0;
		foreach (KeyValuePair<int, SortedDictionary<int, SkillRecord>> _recordPair in m_recordList) {
			_count += _recordPair.Value.Count;
		}
		bw.Write (_count);
		
		foreach (KeyValuePair<int, SortedDictionary<int, SkillRecord>> _recordPair in m_recordList) {
			foreach (KeyValuePair<int, SkillRecord> _valuePair in _recordPair.Value) {
				_valuePair.Value.Write(bw);
			}
		}
	}	
	
	// 인덱스, 레벨에 대한 스킬 정보를 리턴한다.
	public SkillRecord GetRecord (int _index, int _level)
	{
		// Returns null when either the index or the level is missing, instead of throwing.
		if (m_recordList.ContainsKey(_index) == false)
			return null;		
		
		if (m_recordList[_index].ContainsKey(_level) == false)
			return null;		
		return m_recordList[_index][_level]; 
	}	
}
