/*
 * Stores global settings as typed values keyed by index. Int and float values live in separate
 * sorted dictionaries, so the same index can exist once in each. GlobalEtcRecord chooses how to
 * read, parse and write its value by comparing its type parameter with int, float, bool and
 * string, casting through object. The binary layout is an int section followed by a float section,
 * each a count and then entries that begin with a TypeCode; the getters return zero for unknown
 * indexes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class GlobalEtcRecord<data_type>
{
    public int index;
    public System.TypeCode type;
    public data_type data;

    /// <summary>
    /// The table reads the TypeCode before this runs. This reads the index and then a value whose
    /// width depends on data_type, and leaves data at its default for any other type.
    /// </summary>
    public GlobalEtcRecord(System.TypeCode _type, BinaryReader br)
    {
        index = br.ReadInt32();
        type = _type;

        if(typeof(int) == typeof(data_type))
        {
            data = (data_type)((System.Object)br.ReadInt32());
        }else if(typeof(float) == typeof(data_type))
        {
            data = (data_type)((System.Object)br.ReadSingle());
        }else if(typeof(bool) == typeof(data_type))
        {
            data = (data_type)((System.Object)br.ReadBoolean());
        }else if(typeof(string) == typeof(data_type))
        {
            data = (data_type)((System.Object)br.ReadString());
        }
    }

    /// <summary>
    /// The index and data columns must be present and well formed; Int32.Parse, Single.Parse,
    /// Boolean.Parse and the dictionary indexer throw otherwise.
    /// </summary>
    public GlobalEtcRecord(System.TypeCode _type, Dictionary<string, string> _data)
    {
        index = System.Int32.Parse(_data["index"]);
        type = _type;

        if(typeof(int) == typeof(data_type))
        {
            data = (data_type)((System.Object)System.Int32.Parse(_data["data"]));
        }else if(typeof(float) == typeof(data_type))
        {
            data = (data_type)((System.Object)System.Single.Parse(_data["data"]));
        }else if(typeof(bool) == typeof(data_type))
        {
            data = (data_type)((System.Object)System.Boolean.Parse(_data["data"]));
        }else if (typeof(string) == typeof(data_type))
        {
            data = (data_type)((System.Object)_data["data"]);
        }
    }

    /// <summary>
    /// Writes the TypeCode before the index, which is the order the table's reader consumes them
    /// in.
    /// </summary>
    public void Write(BinaryWriter bw)
    {
        bw.Write((int)type);
        bw.Write(index);
        if(typeof(int) == typeof(data_type))
        {
            bw.Write((int)((System.Object)data));
        }
        else if(typeof(float) == typeof(data_type))
        {
            bw.Write((float)((System.Object)data));
        }
        else if(typeof(bool) == typeof(data_type))
        {
            bw.Write((bool)((System.Object)data));
        }
        else if(typeof(string) == typeof(data_type))
        {
            bw.Write((string)((System.Object)data));
        }
        
    }
}

public class GlobalEtcTable
{
    private SortedDictionary<int, GlobalEtcRecord<int>> m_recordList_int = new SortedDictionary<int, GlobalEtcRecord<int>>();
    private SortedDictionary<int, GlobalEtcRecord<float>> m_recordList_float = new SortedDictionary<int, GlobalEtcRecord<float>>();
	
	public GlobalEtcTable (string _filename)
	{
		GarderioUtil.ReadResFile(_filename, new GarderioUtil.ReadDataDelegate(ReadDataDelegate));
	}

    public GlobalEtcTable(List<Dictionary<string,string>> _data)
    {
        foreach (Dictionary<string, string> tokens in _data)
        {
            // Only Int32 and Single rows are stored; rows with any other type code are dropped.
            System.TypeCode type = System.TypeCode.Int32;
            Converter.Convert<System.TypeCode>(ref type, tokens, "type");

            switch(type)
            {
            case System.TypeCode.Int32:
                    AddRecord_int(new GlobalEtcRecord<int>(type, tokens));
                    break;
            case System.TypeCode.Single:
                    AddRecord_float(new GlobalEtcRecord<float>(type, tokens));
                    break;
            }
        }
    }

    /// <summary>
    /// The first record for an index is kept and later duplicates are ignored.
    /// </summary>
    protected void AddRecord_int(GlobalEtcRecord<int> _record)
    {
        if (m_recordList_int.ContainsKey(_record.index))
            return;
        m_recordList_int.Add(_record.index, _record);
    }

    protected void AddRecord_float(GlobalEtcRecord<float> _record)
    {
        if (m_recordList_float.ContainsKey(_record.index))
            return;
        m_recordList_float.Add(_record.index, _record);
    }


	public void WriteTable(string _filename)
	{
		GarderioUtil.WriteResFile(_filename, new GarderioUtil.WriteDataDelegate(WriteDataDelegate));
	}

	public void ReadDataDelegate(BinaryReader br)
	{
        // Each entry is routed by its own TypeCode, not by which section it sits in, so both loops
        // share the same dispatch.
        int count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            System.TypeCode type = (System.TypeCode)br.ReadInt32();

            switch (type)
            {
            case System.TypeCode.Int32:
                    AddRecord_int(new GlobalEtcRecord<int>(type, br));
                    break;
            case System.TypeCode.Single:
                    AddRecord_float(new GlobalEtcRecord<float>(type, br));
                    break;
            }
		}

        count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            System.TypeCode type = (System.TypeCode)br.ReadInt32();
            switch (type)
            {
            case System.TypeCode.Int32:
                    AddRecord_int(new GlobalEtcRecord<int>(type, br));
                    break;
            case System.TypeCode.Single:
                    AddRecord_float(new GlobalEtcRecord<float>(type, br));
                    break;

            }
            
        }

    }

    /// <summary>
    /// Writes ints and then floats, and each entry carries its TypeCode through
    /// GlobalEtcRecord.Write, which the reader relies on.
    /// </summary>
    public void WriteDataDelegate(BinaryWriter bw)
    {
        bw.Write(m_recordList_int.Count);
        foreach (KeyValuePair<int, GlobalEtcRecord<int>> pair in m_recordList_int)
        {
            pair.Value.Write(bw);
        }

        bw.Write(m_recordList_float.Count);
        foreach (KeyValuePair<int, GlobalEtcRecord<float>> pair in m_recordList_float)
        {
            pair.Value.Write(bw);
        }
    }

    /// <summary>
    /// A missing index and a stored 0 both return 0, so callers cannot tell them apart.
    /// </summary>
    public int GetData_int(int _index)
	{
        if (false == m_recordList_int.ContainsKey(_index))
		    return 0;
		
		return m_recordList_int[_index].data;
	}

    /// <summary>
    /// Follows the same rule as GetData_int, returning 0.0f when the index is missing.
    /// </summary>
    public float GetData_float(int _index)
    {
        if (false == m_recordList_float.ContainsKey(_index))
            return 0.0f;

        return m_recordList_float[_index].data;
    }

}
