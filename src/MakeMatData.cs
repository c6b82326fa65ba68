/*
 * Pairs a material item index with a count and resolves its item record.
 */
using UnityEngine;

public class MakeMatData
{
	public int itemIdx;
	public int itemCount;
	
	public MakeMatData()
	{
	}
	
	public ItemRecord GetItemRecord()
	{
		return XcSingleton<TableMgr>.Instance.itemTable.GetRecord(itemIdx);
	}
}
