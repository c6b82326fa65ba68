/*
 * Item instance pairing saved item data (SItem) with its table record and, when the record names a
 * skill, a Skill built from it. It can be made from a table index alone, from a binary reader, or
 * from explicit field values.
 */
using System.IO;
using UnityEngine;

public class Item
{
	private ItemRecord m_ItemRecord;
	public SItem m_sItem;
	private Skill m_skill;
	
	public Item( int _tableIdx)
	{
		SetRecord (_tableIdx);
	}
	
	public Item( BinaryReader br)
	{
		m_sItem = new SItem (br);
		SetRecord (m_sItem.tableIdx);
	}
 	public Item( int _index, int _tableIdx, int _count, int _option_1, int _strength_level, int _enchantIdx) {
		
		SetRecord (_tableIdx);
		
		m_sItem = new SItem (_index, _tableIdx, _count, _option_1, _strength_level, _enchantIdx);
	}
	public ItemRecord getRecord
	{
		get{ return m_ItemRecord;}
	}
	public Skill getSkill
	{
		get{ return m_skill;}
	}
	public SItem getSItem
	{
		get{ return m_sItem;}
	}
	public void SetRecord( int _tableIdx)
	{
		m_ItemRecord = XcSingleton<TableMgr>.Instance.itemTable.GetRecord (_tableIdx);
		if (m_ItemRecord == null) {
			return;
		}
		// A skill index of 0 means no skill, leaving getSkill null.
		if (m_ItemRecord.skillIdx == 0) {
			return;
		}
		m_skill = new Skill( m_ItemRecord.skillIdx, m_ItemRecord.skillLevel);
	}
	public void Use()
	{
		
	}
}
