/*
 * Base class for stores saved to disk. Each instance keeps a string-to-object dictionary,
 * serialized to JSON with MiniJSON and written as one length-prefixed string into
 * "<persistentDataPath>/<name>.bytes" through GarderioUtil. On load, ReadDataDelegate parses the
 * JSON and calls ReadData, where subclasses pull fields with Get<T>; if GarderioUtil reports a
 * failed read, Init sets defaults instead. On save, WriteData clears the dictionary and adds the
 * version, subclasses append their keys with Set<T>, and the result is serialized.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

//서버 저장 필요한 데이터
public class InfoManagement
{
    protected Dictionary<string, object> m_jsondataList = new Dictionary<string, object>();

    protected int m_version = 1;
    protected string m_fileName = string.Empty;

    public InfoManagement(string _filename)
    {
        m_fileName = string.Format("{0}/{1}.bytes", Application.persistentDataPath, _filename);
    }

    public virtual void Init()
    {
    }
    public virtual void Update()
    {

    }

    public void LoadFile()
    {
        //file read
        bool _isSuccess = false;

        if (GarderioUtil.ReadFile_path(m_fileName, ReadDataDelegate))
            _isSuccess = true;

        // A missing or unreadable file leads here, so Init acts as the first-run default.
        if (false == _isSuccess)
        {
            Init();
        }
    }
    public void SaveFile()
    {
        // A failed write is not reported to the caller.
        if(false == GarderioUtil.WriteFile_path(m_fileName, WriteDataDelegate))
        {
            //failed
        }
    }

    protected virtual void ReadDataDelegate(System.IO.BinaryReader br)
    {
        // BinaryReader.ReadString reads the length-prefixed format that BinaryWriter.Write(string)
        // produces in WriteDataDelegate.
        string _jsonString = br.ReadString();

        var _jsonDataValue = Json.Deserialize(_jsonString);

        // When the JSON does not parse, ReadData is skipped and fields keep their current values.
        // A top-level JSON value that is not an object makes the cast below throw.
        if (null == _jsonDataValue)
            return;

        m_jsondataList = (Dictionary<string, object>)_jsonDataValue;
        if (null == m_jsondataList)
        {
            return;
        }

        ReadData();
    }

    protected virtual void WriteDataDelegate(System.IO.BinaryWriter bw)
    {
        WriteData();

        string _jsonStr = Json.Serialize(m_jsondataList);
        bw.Write(_jsonStr);
    }

    protected virtual void ReadData()
    {
        Converter.Convert(ref m_version, m_jsondataList, "version");
    }
    protected virtual void WriteData()
    {
        if (null == m_jsondataList)
            m_jsondataList = new Dictionary<string, object>();

        // Clearing first means any key a subclass does not set again is dropped from the saved
        // file.
        m_jsondataList.Clear();
        m_jsondataList.Add("version", m_version.ToString());
    }

    public void SetJsonData(string _data)
    {
        var _jsonDataValue = Json.Deserialize(_data);

        if (null == _jsonDataValue)
            return;

        m_jsondataList = (Dictionary<string, object>)_jsonDataValue;

        // SaveFile then rebuilds the dictionary from fields through WriteData, so incoming values
        // persist only as far as SetData_Json copies them into fields.
        SetData_Json();

        SaveFile();
    }

    public string GetJsonData()
    {
        GetDataJson();

        string _jsonStr = Json.Serialize(m_jsondataList);

        return _jsonStr;
    }

    protected virtual void SetData_Json()
    {
    }

    protected virtual void GetDataJson()
    {
        m_jsondataList.Clear();

        m_jsondataList.Add("version", m_version.ToString());
    }

    /// <summary>
    /// The type argument is not used; the string is stored as given, and an existing key is
    /// overwritten.
    /// </summary>
    public void Set<T>(string _name, string _data)
    {
        if (m_jsondataList.ContainsKey(_name))
        {
            m_jsondataList[_name] = _data;
        }
        else
        {
            m_jsondataList.Add(_name, _data);
        }
    }

    public T Get<T>(string _name, T _def)
    {
        if (null == m_jsondataList)
            return _def;

        if (false == m_jsondataList.ContainsKey(_name))
            return _def;

        // This cast is outside the try block, so a value that is not a string, such as a JSON
        // list, throws instead of returning _def.
        string _value = (string)m_jsondataList[_name];

        if (null == _value)
            return _def;

        try
        {
            // Enum names are matched case-insensitively. A value that fails to parse returns _def,
            // so "12x" read as int gives the default.
            if (typeof(T).IsEnum)
            {
                return (T)System.Enum.Parse(typeof(T), _value, true);
            }
            if (typeof(T) == typeof(int))
            {
                return (T)(object)(int.Parse(_value));
            }
            else if (typeof(T) == typeof(long))
            {
                return (T)(object)(long.Parse(_value));
            }
            else if (typeof(T) == typeof(float))
            {
                return (T)(object)(float.Parse(_value));
            }
            else if (typeof(T) == typeof(bool))
            {
                return (T)(object)(bool.Parse(_value));
            }
            else if (typeof(T) == typeof(string))
            {
                return (T)(object)_value;
            }
        }
        catch
        {
            //실패..
        }

        // Also the result for any type not handled above.
        return _def;
    }
}
