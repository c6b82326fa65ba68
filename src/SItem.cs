/*
 * Plain saved-item data: index, table index, count, option, strength level and enchant index. It
 * is set from values, or from a binary reader through ReadDataDelegate, with WriteDataDelegate as
 * the writing counterpart.
 */
using System.IO;
using UnityEngine;

public class SItem
{
	public int index;
	public int tableIdx;
	public int count = 0;
	public int option_1 = 0;
	public int strength_level = 0;
	public int enchantIdx;
	
	public SItem (int _index, int _tableIdx, int _count, int _option_1, int _strength_level, int _enchantIdx)
	{
		
		index = _index;
		tableIdx = _tableIdx;
		count = _count;
		option_1 = _option_1;
		strength_level = _strength_level;
		enchantIdx = _enchantIdx;
	}
	public SItem ( BinaryReader br)
	{
		ReadDataDelegate( br);
	}
	public void ReadDataDelegate( BinaryReader br)
	{
		
	}
	public void WriteDataDelegate( BinaryWriter bw)
	{
				
	}
}
