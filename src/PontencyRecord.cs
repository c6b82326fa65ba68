/*
 * Holds one record of index, type, value and duration. It is read from or written as four Int32
 * values in the same order, or parsed from a string dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PontencyRecord 
{
    public int index;
    public ePONTENCY_TYPE type;		// 잠재능력 타입( 테이블을 참조해서 사용할 대상 )
	public int applyValue;			// 적용치
	public int durationTime;		// 지속시간

    public PontencyRecord(System.IO.BinaryReader br)
    {
        index = br.ReadInt32();
		type = (ePONTENCY_TYPE)br.ReadInt32();
		applyValue = br.ReadInt32();
		durationTime = br.ReadInt32();
    }

    public PontencyRecord( Dictionary<string , string> _data )
    {
        // index, applyValue and durationTime use int.Parse, which throws on a missing column or on
        // non-integer text.
        index = int.Parse(_data["index"]);
        Converter.Convert(ref type, _data, "type");
		applyValue = int.Parse(_data["applyValue"]);
        durationTime = int.Parse(_data["durationTime"]);
    }

    /// <summary>
    /// 바이너리 데이터로 세이브
    /// </summary>
    public void Write(System.IO.BinaryWriter bw)
    {
        bw.Write(index);
		bw.Write((int)type);
		bw.Write(applyValue);
		bw.Write(durationTime);
    }
}
