/*
 * Uses the same JSON-in-binary format as InfoManagement, but without file handling; callers pass
 * in the reader or writer. m_dataList stays null until a successful read or a WriteData call, so
 * ReadData relies on a successful parse having set it.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;


//서버 저장 필요한 데이터
public class Management{
    protected Dictionary<string, object> m_dataList;

    protected int m_version = 1;

    public Management()
    {

    }

    public virtual void ReadDataDelegate(System.IO.BinaryReader br)
    {
        string _jsonString = br.ReadString();

        var _jsonDataValue = Json.Deserialize(_jsonString);

        if (null == _jsonDataValue)
            return;

        m_dataList = (Dictionary<string, object>)_jsonDataValue;
        if (null == m_dataList)
        {
            return;
        }

        // Reached only when the JSON parsed to an object, so subclass ReadData overrides can index
        // m_dataList.
        ReadData();
    }

    public virtual void WriteDataDelegate(System.IO.BinaryWriter bw)
    {
        WriteData();

        string _jsonStr = Json.Serialize(m_dataList);
        bw.Write(_jsonStr);
    }

    public virtual void ReadData()
    {
        Converter.Convert(ref m_version, m_dataList, "version");
    }
    public virtual void WriteData()
    {
        if (null == m_dataList)
            m_dataList = new Dictionary<string, object>();

        m_dataList.Clear();
        m_dataList.Add("version", m_version.ToString());
    }

    public virtual void Init()
    {
    }
}
