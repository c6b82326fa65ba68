/*
 * An EntityRecord tagged as OBJECT that adds no fields, so its binary layout is exactly the base
 * record's.
 */
using System.Collections.Generic;

public class ObjectRecord : EntityRecord
{
	public ObjectRecord(System.IO.BinaryReader br) : base(br)
	{
		entityType = eENTITY_TYPE.OBJECT;
	}

	public ObjectRecord( Dictionary<string, string> _data )
		: base( _data )
	{
		entityType = eENTITY_TYPE.OBJECT;
	}
	
	public override void Write(System.IO.BinaryWriter bw)
	{
		base.Write( bw );
	}
}
