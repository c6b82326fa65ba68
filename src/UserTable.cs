/*
 * Stores player character definitions keyed by index, loaded from binary or from spreadsheet rows.
 * It extends the shared entity record with reward, shop and skill fields. UserRecord reads and
 * writes its base fields through EntityRecord first and then its own, so both directions must keep
 * the same order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.IO;

public class UserRecord : EntityRecord
{
	public float					cha_eatable;						// 몬스터가 마나를 먹을수 있는가?
	public eBUY_CAT					charew_cat;							// 캐릭터가 보상을 줄때 재화 종류
	public int						rew_qua;							// 보상 갯수
	public int						shop_idx;							// 판매 목록 ( 보상에 따른 액션에 영향을 미침 )
	public UserRecord(BinaryReader br)
		:base(br)
	{
		// Set after the base constructor runs, so every UserRecord reports USER.
		entityType					= eENTITY_TYPE.USER;
		cha_eatable					= br.ReadSingle();
		charew_cat					= (eBUY_CAT)br.ReadInt32();
		rew_qua						= br.ReadInt32();
		shop_idx					= br.ReadInt32();

		// Skills follow as a count and that many index and level Int32 pairs; a pair with either
		// value 0 is read but dropped.
		int _skillCnt				= br.ReadInt32();

		for(int i = 0; i < _skillCnt; i++)
		{
			int _skillIdx			= br.ReadInt32();
			int _skillLv			= br.ReadInt32();
			
			if (_skillIdx == 0 || _skillLv == 0)
				continue;
			
			skillList.Add(new SkillRecordData(_skillIdx,	_skillLv));
		}
	}

	public UserRecord(Dictionary<string, string> _data)
	:base(_data)
	{		
		entityType					= eENTITY_TYPE.USER;
		Converter.Convert<float>	(ref cha_eatable, _data, "cha_eatable");		
		Converter.Convert<eBUY_CAT>	(ref charew_cat, _data, "charew_cat");
		Converter.Convert<int>		(ref rew_qua, _data, "rew_qua");
		Converter.Convert<int>		(ref shop_idx, _data, "shop_idx");

		// Spreadsheet rows have three fixed skill slots, skillIdx_1 to 3 with skillLevelIdx_1 to
		// 3. For example, slots (5,1), (0,0) and (8,2) give two skills. Missing columns make the
		// lookup throw.
		for(int i = 0; i < 3; i++)
		{
			int _skillIdx			= int.Parse(_data["skillIdx_" + (i + 1)]);
			int _skillLv			= int.Parse(_data["skillLevelIdx_" + (i + 1)]);
			
			if (_skillIdx == 0 || _skillLv == 0)
				continue;
			
			skillList.Add(new SkillRecordData(_skillIdx,	_skillLv));
		}
	}

	public override void Write(BinaryWriter bw)
	{
		base.Write(bw);
		bw.Write(cha_eatable);
		bw.Write((int)charew_cat);
		bw.Write(rew_qua);
		bw.Write(shop_idx);

		// Writes only the kept skills, so a record loaded with a zero pair reads back with a
		// smaller count.
		bw.Write(skillList.Count);
		for(int i = 0; i < skillList.Count; i++)
		{
			bw.Write(skillList[i].skillIdx);
			bw.Write(skillList[i].skillLevel);
		}
	}
}

public class UserTable
{
	private SortedDictionary<int, UserRecord>	m_recordList	= new SortedDictionary<int, UserRecord>();	

	public UserTable(string _filename)
	{
		GarderioUtil.ReadResFile(_filename, new GarderioUtil.ReadDataDelegate(ReadDataDelegate));
	}

	public UserTable(List<Dictionary<string, string>> _data)
	{
		foreach (Dictionary<string, string> _dic in _data)
		{
			UserRecord _record = new UserRecord(_dic);			
			// A repeated index keeps the first record, for spreadsheet and binary loads alike.
			if (m_recordList.ContainsKey(_record.index))
				continue;			
			
			m_recordList.Add(_record.index, _record);
		}
	}

	public SortedDictionary<int, UserRecord> getRecordList		{ get{ return m_recordList; } }

	public void 		WriteTable(string _filename)
	{
		GarderioUtil.WriteResFile(_filename, new GarderioUtil.WriteDataDelegate(WriteDataDelegate));
	}	
	
	public void 		ReadDataDelegate (BinaryReader br)
	{
		int size	= br.ReadInt32 ();
		
		for(int _index = 0; _index < size; ++_index) {
			UserRecord _record = new UserRecord(br);
			if (m_recordList.ContainsKey(_record.index) == true)
				continue;			
			
			m_recordList.Add(_record.index, _record);
		}
	}	
	
	public void WriteDataDelegate (BinaryWriter bw)
	{
		bw.Write (m_recordList.Count);
		
		foreach (KeyValuePair<int, UserRecord> _pair in m_recordList) {
			_pair.Value.Write(bw);
		}
	}
	
	public UserRecord	GetRecord(int iIndex)
	{
		if (m_recordList.ContainsKey(iIndex) == false)
			return null;
		
		return m_recordList[iIndex];
	}	
}
