/*
 * Holds one record of integer values, a float time, a text index and a list of item index/count
 * pairs. It is built either from a binary stream or from a dictionary of named string columns.
 * Write emits fields in exactly the order the binary constructor reads them, so the two must
 * change together.
 */
using UnityEngine;
using System.Collections.Generic;

public class MakeRecord
{
	public int index;
	public int destIdx;
	public int resultItem;
	public int needGold;
	public int buyGold;
	public int sellGold;
	public float makeTime;
	/// <summary>
	/// The binary constructor takes this list's length from the stream; the dictionary constructor
	/// always adds exactly two entries.
	/// </summary>
	public List<MakeMatData> needItemList = new List<MakeMatData>();

	public MakeRecord(System.IO.BinaryReader br)
	{
		index = br.ReadInt32();
		destIdx = br.ReadInt32();
		resultItem = br.ReadInt32();
		needGold = br.ReadInt32();
		// sellGold is read before buyGold, and Write writes them in that same order; keep the two
		// in step.
		sellGold = br.ReadInt32();
		buyGold = br.ReadInt32();
		makeTime = br.ReadSingle();

		// This is the count that Write puts before the pairs; each pair is two Int32 values, item
		// index then count.
		int iTempSize = br.ReadInt32();
		for (int i = 0; i < iTempSize; ++i)
		{
			MakeMatData tempData = new MakeMatData();
			tempData.itemIdx = br.ReadInt32();
			tempData.itemCount = br.ReadInt32();
			needItemList.Add(tempData);
		}
	}

	public MakeRecord( Dictionary<string, string> _data )
	{
		Converter.Convert(ref index, _data, "index");
		Converter.Convert(ref destIdx, _data, "destIdx");
		Converter.Convert(ref resultItem, _data, "resultItem");
		Converter.Convert(ref needGold, _data, "needGold");
		Converter.Convert(ref sellGold, _data, "sellGold");
		Converter.Convert(ref buyGold, _data, "buyGold");
		Converter.Convert(ref makeTime, _data, "makeTime");

		// Both needItem_1/needCount_1 and needItem_2/needCount_2 are added even when they convert
		// to zero, so this path always yields two entries.
		for (int i = 0; i < 2; ++i)
		{
			MakeMatData tempData = new MakeMatData();
			Converter.Convert(ref tempData.itemIdx, _data, "needItem_" + (i+1));
			Converter.Convert(ref tempData.itemCount, _data, "needCount_" + (i+1));
			needItemList.Add(tempData);
		}
	}

	public string getDest
	{
		// Looks destIdx up in the shared string table on every read; nothing is cached.
		get { return XcSingleton<TableMgr>.Instance.stringTable.GetText( destIdx ); }
	}

	public void Write(System.IO.BinaryWriter bw)
	{
		bw.Write(index);
		bw.Write(destIdx);
		bw.Write(resultItem);
		bw.Write(needGold);
		bw.Write(sellGold);
		bw.Write(buyGold);
		bw.Write(makeTime);

		bw.Write(needItemList.Count);
		for (int i = 0; i < needItemList.Count; ++i)
		{
			bw.Write(needItemList[i].itemIdx);
			bw.Write(needItemList[i].itemCount);
		}
	}
}
