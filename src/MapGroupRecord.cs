/*
 * Holds one row with an index, a gold amount and a name text index. It is read from a binary
 * stream or from a string dictionary, and Write uses the same three-Int32 order.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapGroupRecord
{
	public int index;
	public int needGold;
	public int nameIdx;


	public MapGroupRecord(System.IO.BinaryReader br)
	{
		index = br.ReadInt32();
		needGold = br.ReadInt32();
		nameIdx = br.ReadInt32();
	}

	public MapGroupRecord( Dictionary<string, string> _data )
	{
		// int.Parse throws when the column is missing or the text is not an integer.
		index = int.Parse(_data["index"]);
		Converter.Convert(ref needGold, _data, "needGold");
		nameIdx = int.Parse(_data["nameIdx"]);
	}

	public string getName
	{
		get { return XcSingleton<TableMgr>.Instance.stringTable.GetText( nameIdx ); }
	}

	public void Write(System.IO.BinaryWriter bw)
	{
		bw.Write(index);
		bw.Write(needGold);
		bw.Write(nameIdx);
	}
}
