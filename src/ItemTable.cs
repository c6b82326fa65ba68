/*
 * Holds item definitions keyed by index in a sorted dictionary, loaded from a binary resource or
 * from rows of named string columns. itemSubType is stored as a plain int whose meaning depends on
 * itemType, since equip, use and etc rows parse it against different enums. Display text resolves
 * through the TableMgr string table, and duplicate indexes keep the first record in both load
 * paths.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class ItemRecord
{
	public int index;
    public int nameIdx;
    public int destIdx;
    public eITEM_TYPE itemType;
	public int itemSubType;
	public string iconImg;
    public string strPath;
    public string texPath;
    public int skillIdx;
    public int skillLevel;
    public float cooltime;
	public int needGold;
	public int buyCost;
	public int SellCost;
    public int maxCount;
    public eBUY_CAT pay_cat;
    public int rew_qua;

	/// <summary>
	/// Binary field order here must match Write, with pay_cat and rew_qua coming last.
	/// </summary>
	public ItemRecord (BinaryReader br)
	{
		index = br.ReadInt32();
        nameIdx = br.ReadInt32();
        destIdx = br.ReadInt32();
        itemType = (eITEM_TYPE)br.ReadInt32();
		itemSubType = br.ReadInt32 ();
        iconImg = br.ReadString();
        strPath = br.ReadString();
        texPath = br.ReadString();
        skillIdx = br.ReadInt32();
        skillLevel = br.ReadInt32();
        cooltime = br.ReadSingle();
        pay_cat = (eBUY_CAT)br.ReadInt32();
        rew_qua = br.ReadInt32();
	}

    public ItemRecord(Dictionary<string, string> _data)
    {
        // index, nameIdx, itemType and the three path columns are read strictly, so a missing key
        // or a bad number throws; the other fields go through Converter.
        index = System.Int32.Parse(_data["index"]);
        nameIdx = System.Int32.Parse(_data["nameIdx"]);
        Converter.Convert<int>(ref destIdx, _data, "destIdx");
        // Enum.Parse is case-insensitive here, so a column value that differs only in case still
        // matches.
        itemType = (eITEM_TYPE)System.Enum.Parse(typeof(eITEM_TYPE), _data["itemType"], true);

        // For item types other than equip, use and etc, itemSubType stays 0.
        switch(itemType)
        {
        case eITEM_TYPE.equip:
                // The sub-type name is parsed against the enum for this item type and stored as
                // its int, so the same number means different things for each type.
                eEQUIP equip = (eEQUIP)System.Enum.Parse(typeof(eEQUIP), _data["itemSubType"], true);
                itemSubType = (int)equip;
                break;
        case eITEM_TYPE.use:
                eUSE use = (eUSE)System.Enum.Parse(typeof(eUSE), _data["itemSubType"], true);
                itemSubType = (int)use;
                break;
        case eITEM_TYPE.etc:
                eETC etc = (eETC)System.Enum.Parse(typeof(eETC), _data["itemSubType"], true);
                itemSubType = (int)etc;
                break;
        }

        iconImg = _data["iconImg"];
        strPath = _data["strPath"];
        texPath = _data["texPath"];
        Converter.Convert<int>(ref skillIdx, _data, "skillIdx");
        Converter.Convert<int>(ref skillLevel, _data, "skillLevel");
        Converter.Convert<float>(ref cooltime, _data, "cooltime");
        Converter.Convert<eBUY_CAT>(ref pay_cat, _data, "pay_cat");
        Converter.Convert<int>(ref rew_qua, _data, "rew_qua");
    }

	public virtual void Write (BinaryWriter bw)
	{
		bw.Write(index);
        bw.Write(nameIdx);
        bw.Write(destIdx);
        bw.Write((int)itemType);
		bw.Write (itemSubType);
        bw.Write(iconImg);
        bw.Write(strPath);
        bw.Write(texPath);
        bw.Write(skillIdx);
        bw.Write(skillLevel);
        bw.Write(cooltime);
        bw.Write((int)pay_cat);
        bw.Write(rew_qua);
	}

	/// <summary>
	/// Casts whatever the itemType, so the result only means an equip slot for equip items.
	/// </summary>
	public eEQUIP getEquipType { get { return (eEQUIP)itemSubType; } }

    /// <summary>
    /// Both text getters return an empty string until the string table is loaded.
    /// </summary>
    public string GetDest()
    {
        if (XcSingleton<TableMgr>.Instance.stringTable == null)
            return string.Empty;
        return XcSingleton<TableMgr>.Instance.stringTable.GetText(destIdx);
    }

    public string GetName()
    {
        if (XcSingleton<TableMgr>.Instance.stringTable == null)
            return string.Empty;
        return XcSingleton<TableMgr>.Instance.stringTable.GetText(nameIdx);
    }
}

public class ItemTable
{
    private SortedDictionary<int, ItemRecord> m_recordList = new SortedDictionary<int, ItemRecord>();

	public ItemTable (string _filename)
	{
		GarderioUtil.ReadResFile(_filename, new GarderioUtil.ReadDataDelegate(ReadDataDelegate));
	}

    public ItemTable(List<Dictionary<string,string>> _data)
    {
        foreach (Dictionary<string, string> tokens in _data)
        {
            ItemRecord record = new ItemRecord(tokens);
            AddRecord(record);
        }
    }

    /// <summary>
    /// Exposes the live dictionary, not a copy.
    /// </summary>
    public SortedDictionary<int, ItemRecord> getRecordList { get { return m_recordList; } }

    /// <summary>
    /// Ignores null and keeps the first record for an index; unlike ActionTable.AddRecord, it never
    /// replaces one.
    /// </summary>
    protected void AddRecord(ItemRecord _record)
    {
        if (_record == null)
            return;

        if (m_recordList.ContainsKey(_record.index))
            return;
        m_recordList.Add(_record.index, _record);
    }

	public void WriteTable(string _filename)
	{
		GarderioUtil.WriteResFile(_filename, new GarderioUtil.WriteDataDelegate(WriteDataDelegate));
	}

	public void ReadDataDelegate(BinaryReader br)
	{
		int count = br.ReadInt32();
		for(int i = 0; i < count; ++i)
		{
            ItemRecord record = new ItemRecord(br);
            AddRecord(record);
        }
	}

	public void WriteDataDelegate(BinaryWriter bw)
	{
        bw.Write(m_recordList.Count);
        foreach (KeyValuePair<int, ItemRecord> pair in m_recordList)
		{
			pair.Value.Write(bw);
		}
	}

    /// <summary>
    /// Returns null for an unknown index.
    /// </summary>
    public ItemRecord GetRecord(int _index)
	{
		if(false == m_recordList.ContainsKey(_index))
			return null;
		
		return m_recordList[_index];
	}
}
