/*
 * Keeps level records in a list in load order. One lookup finds a level's record by position and
 * another finds it by experience threshold. maxSize tracks the largest size seen while loading and
 * never drops below its starting value of 1.0.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class LevelRecord
{
	public int level;
	public float exp;
	public float size;
    public float cameraSize;
    public int mapname;
    public float chaspeedrate;
		
	public LevelRecord (BinaryReader br)
	{
        level = br.ReadInt32();
		exp = br.ReadSingle ();
		size = br.ReadSingle ();
        cameraSize = br.ReadSingle();
        mapname = br.ReadInt32();
        chaspeedrate = br.ReadSingle();
	}

    public LevelRecord(Dictionary<string, string> _data)
    {
        Converter.Convert<int>(ref level, _data, "level");
        Converter.Convert<float>(ref exp, _data, "exp");
        Converter.Convert<float>(ref size, _data, "size");
        Converter.Convert<float>(ref cameraSize, _data, "cameraSize");
        Converter.Convert<int>(ref mapname, _data, "mapname");
        Converter.Convert<float>(ref chaspeedrate, _data, "chaspeedrate");
    }

	public void Write (BinaryWriter bw)
	{
        bw.Write(level);
		bw.Write (exp);
		bw.Write (size);
        bw.Write(cameraSize);
        bw.Write(mapname);
        bw.Write(chaspeedrate);
	}
}

public class LevelTable
{
	/// <summary>
	/// A list rather than a keyed map, so lookups assume rows are stored in level order starting at
	/// level 1.
	/// </summary>
	private List<LevelRecord> m_recordList = new List<LevelRecord>();
	
	public float maxSize = 1.0f;
	
	public LevelTable (string _filename)
	{
		GarderioUtil.ReadResFile(_filename, new GarderioUtil.ReadDataDelegate(ReadDataDelegate));
	}

    public LevelTable(List<Dictionary<string,string>> _data)
    {
        foreach (Dictionary<string, string> tokens in _data)
        {
            LevelRecord record = new LevelRecord(tokens);

            if (maxSize < record.size)
                maxSize = record.size;

            m_recordList.Add(record);
        }
    }

	public float getMaxSize { get{return maxSize;} }

	public void WriteTable(string _filename)
	{
		GarderioUtil.WriteResFile(_filename, new GarderioUtil.WriteDataDelegate(WriteDataDelegate));
	}

	public void ReadDataDelegate(BinaryReader br)
	{
		int count = br.ReadInt32();
		for(int i = 0; i < count; ++i)
		{
			LevelRecord record = new LevelRecord(br);

			if(maxSize < record.size)
				maxSize = record.size;
			
			m_recordList.Add(record);
		}
	}
	
	public void WriteDataDelegate(BinaryWriter bw)
	{
        bw.Write(m_recordList.Count);
        foreach (LevelRecord record in m_recordList)
		{
			record.Write(bw);
		}
	}

	/// <summary>
	/// Returns the first record whose exp is strictly above the value: with exps 100, 300 and 600,
	/// an input of 150 gives the 300 record and 600 gives the last record.
	/// </summary>
	public LevelRecord GetRecord_exp(float exp)
	{
		foreach (LevelRecord record in m_recordList) 
		{
			if(record.exp > exp)
			{
				return record;
			}
		}
		// Needs at least one record.
		return m_recordList[m_recordList.Count - 1];
	}

	/// <summary>
	/// Levels are 1-based: level 1 maps to slot 0, anything below clamps to the first record, and
	/// anything past the end clamps to the last, so with 3 records level 5 gives slot 2.
	/// </summary>
	public LevelRecord GetRecord(int _level)
	{
		--_level;
		if(0 > _level)
			return m_recordList[0];

		if(m_recordList.Count <= _level)
			return m_recordList[m_recordList.Count - 1];

		return m_recordList[_level];
    }
}
