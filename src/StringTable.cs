/*
 * Holds localized text keyed by an integer index, with Korean, Japanese, English and Chinese
 * variants, loaded from binary or from spreadsheet rows. GetText looks a record up, and its
 * strText property chooses the variant from the device's system language through the TableMgr
 * singleton.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

public class StringRecord
{
	public int index;
	public string strText_kor;
	public string strText_jap;
	public string strText_eng;
	public string strText_cha;

	/// <summary>
	/// Binary order is Korean, Japanese, English, Chinese, matching Write. The spreadsheet
	/// constructor reads the same four from the kor_text, jap_text, eng_text and cha_text columns.
	/// </summary>
	public StringRecord(BinaryReader br)
	{
		index					= br.ReadInt32();
		strText_kor 			= br.ReadString();
		strText_jap 			= br.ReadString();
		strText_eng 			= br.ReadString();
		strText_cha				= br.ReadString();
	}

	public StringRecord(Dictionary<string, string> _data)
	{
		index					= int.Parse(_data ["index"]);
		strText_jap 			= _data ["jap_text"];
		strText_kor 			= _data ["kor_text"];
		strText_eng 			= _data ["eng_text"];
		strText_cha				= _data ["cha_text"];
	} 

	public string				strText
	{ 
		// Before the string table exists in TableMgr, Korean is returned. Afterwards the listed
		// languages map to their variants, and any other language, such as French, falls back to
		// English.
		get{
			if (XcSingleton<TableMgr>.Instance == null || XcSingleton<TableMgr>.Instance.stringTable == null)
				return strText_kor;

			switch (XcSingleton<TableMgr>.Instance.stringTable.getStringType) {
			case SystemLanguage.English:
					return strText_eng;
			case SystemLanguage.Japanese:
					return strText_jap;
			case SystemLanguage.Chinese:
					return strText_cha;
			case SystemLanguage.Korean:
					return strText_kor;
			}
			return strText_eng;
		}
	}
	 
	public void Write(BinaryWriter bw)
	{
		bw.Write (index);		
		bw.Write (strText_kor);
		bw.Write (strText_jap);
		bw.Write (strText_eng);
		bw.Write (strText_cha);
	}	
}

public class StringTable
{
	private SortedDictionary<int, StringRecord>	m_recordList	= new SortedDictionary<int, StringRecord>();	

	private SystemLanguage							m_stringType	= SystemLanguage.English;

	public SystemLanguage															getStringType		{ get{ return Application.systemLanguage; } }

	public StringTable(string _filename)
	{
		GarderioUtil.ReadResFile(_filename, new GarderioUtil.ReadDataDelegate(ReadDataDelegate));
		
		LoadStringType();
	}


	public StringTable(List<Dictionary<string, string>> _data)
	{
		ReadTable(_data);		
	}

	public void								SetStringType(SystemLanguage _type)
	{
		m_stringType								= _type;
	}

	public void								LoadStringType()
	{
	}


	public void								SaveStringType()
	{
		// Stores the current system language as an int under the "stringType" key and writes
		// preferences to disk.
		PlayerPrefs.SetInt("stringType", (int)getStringType);
		PlayerPrefs.Save();
	}
	
	public void ReadTable(List<Dictionary<string, string>> _data)
	{
		foreach (Dictionary<string, string> _dic in _data)
		{
			StringRecord _record = new StringRecord(_dic);			
			// A repeated index keeps the first row; binary loading follows the same rule.
			if (m_recordList.ContainsKey(_record.index))
				continue;

			m_recordList.Add(_record.index, _record);
		}
	}

	public void 		WriteTable(string _filename)
	{
		GarderioUtil.WriteResFile(_filename, new GarderioUtil.WriteDataDelegate(WriteDataDelegate));
	}

	public void 		ReadDataDelegate (BinaryReader br)
	{
		int size	= br.ReadInt32 ();
		
		for(int _index = 0; _index < size; ++_index) {
			StringRecord _record = new StringRecord(br);
			if (m_recordList.ContainsKey(_record.index) == true)
				continue;

			m_recordList.Add(_record.index, _record);
		}
	}	
	
	public void WriteDataDelegate (BinaryWriter bw)
	{
		bw.Write (m_recordList.Count);
		
		foreach (KeyValuePair<int, StringRecord> _pair in m_recordList) {
			_pair.Value.Write(bw);
		}
	}

	public string					GetText(int _index)
	{
		// A missing index returns a visible marker string ending in the index, so index 42 gives
		// text ending in 42, rather than null.
		if (m_recordList.ContainsKey(_index) == false)
			return "StringTable::GetText()[ not find  : " + _index;

		return m_recordList[_index].strText;
	}
}
