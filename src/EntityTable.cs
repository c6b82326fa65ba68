/*
 * Defines serializable entity data: a record of display, movement and range values, plus a pairing
 * of skill index and level. A binary reader constructor and Write share one field order. A
 * dictionary constructor fills the same fields from named columns through Converter, and names
 * resolve through the string table of the TableMgr singleton.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

[System.SerializableAttribute]
public class SkillRecordData
{
	public int skillIdx;
	public int skillLevel;
	
	public SkillRecordData(int _skillIdx, int _skillLevel)
	{
		skillIdx = _skillIdx;
		skillLevel = _skillLevel;
	}
}

[System.SerializableAttribute]
public class EntityRecord
{
	public int index;
	public int nameIdx;
	public int destIdx;
	public eENTITY_TYPE entityType;
	public string iconImg;
	
	#region client
	public float scale = 1.0f;
	public string strPath = string.Empty;
	#endregion
	
	public float moveSpeed = 5.0f;
	
	public float lookDistance = 1.0f;
	public float attackDistance = 1.0f;
	
	public List<SkillRecordData> skillList = new List<SkillRecordData>();

	#region read write
	/// <summary>
	/// Field order here must match Write exactly, including iconImg coming last after the distance
	/// values.
	/// </summary>
	public EntityRecord (BinaryReader br)
	{
		index = br.ReadInt32 ();
		nameIdx = br.ReadInt32 ();
		destIdx = br.ReadInt32 ();
		scale = br.ReadSingle ();
		strPath = br.ReadString ();
		moveSpeed = br.ReadSingle ();
		lookDistance = br.ReadSingle ();
		attackDistance = br.ReadSingle ();

		iconImg = br.ReadString ();
	}

    public EntityRecord(Dictionary<string, string> _data)
    {
        Converter.Convert<int>(ref index, _data, "index");
        Converter.Convert<int>(ref nameIdx, _data, "nameIdx");
        Converter.Convert<int>(ref destIdx, _data, "destIdx");
        Converter.Convert<float>(ref scale, _data, "scale");
        Converter.Convert<string>(ref strPath, _data, "strPath");
        Converter.Convert<float>(ref moveSpeed, _data, "moveSpeed");
        Converter.Convert<float>(ref lookDistance, _data, "lookDistance");
        Converter.Convert<float>(ref attackDistance, _data, "attackDistance");
        Converter.Convert<string>(ref iconImg, _data, "iconImg");
    }

	public virtual void Write (BinaryWriter bw)
	{
		bw.Write (index);
		bw.Write (nameIdx);
		bw.Write (destIdx);
		bw.Write (scale);
		bw.Write (strPath);
		bw.Write (moveSpeed);
		bw.Write (lookDistance);
		bw.Write (attackDistance);
		
		bw.Write (iconImg);
	}
	#endregion

    /// <summary>
    /// Returns an empty string while the string table is not loaded, and otherwise the text stored
    /// under nameIdx.
    /// </summary>
    public string GetName()
    {
        if (XcSingleton<TableMgr>.Instance.stringTable == null)
            return string.Empty;
        return XcSingleton<TableMgr>.Instance.stringTable.GetText(nameIdx);
    }
}
