/*
 * Extends EntityRecord with monster fields and a skill list, and tags entityType as MONSTER. Both
 * constructors run the base constructor first. The binary layout is therefore the base fields,
 * then nine monster values, then a skill count and index/level pairs, and Write mirrors that
 * order. Skill entries with a zero index or a zero level are dropped on both load paths.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MonsterRecord : EntityRecord
{
	public eMOB_CAT mob_cat;
	public int mob_way;
	public float mob_radi;
	public int mob_attype;
	public int mob_attb;
	public int itm_att;
	public int mobGroupIdx;
	public int equipIdx;
	public int score;

	public MonsterRecord(System.IO.BinaryReader br) : base(br)
	{
		entityType = eENTITY_TYPE.MONSTER;

		mob_cat = (eMOB_CAT)br.ReadInt32();
		mob_way = br.ReadInt32();
		mob_radi = br.ReadSingle();
		mob_attype = br.ReadInt32();
		mob_attb = br.ReadInt32();
		itm_att = br.ReadInt32();
		mobGroupIdx = br.ReadInt32();
		equipIdx = br.ReadInt32();
		score = br.ReadInt32();

		// The count is the one Write emits from skillList. Dropped pairs are still read, so the
		// stream stays aligned.
		int listSize = br.ReadInt32();
		for( int i = 0; i < listSize; ++i )
		{
			int skillIdx = br.ReadInt32();
			int skillLv = br.ReadInt32();

			if( skillIdx == 0 || skillLv == 0 )
				continue;

			skillList.Add( new SkillRecordData( skillIdx, skillLv ) );
		}
	}




	public MonsterRecord( Dictionary<string, string> _data )
		: base( _data )
	{
		entityType = eENTITY_TYPE.MONSTER;
		
		Converter.Convert( ref mob_cat, _data, "mob_cat");
		Converter.Convert( ref mob_way, _data, "mob_way");
		Converter.Convert( ref mob_radi, _data, "mob_radi");
		Converter.Convert( ref mob_attype, _data, "mob_attype");
		Converter.Convert( ref mob_attb, _data, "mob_attb");
		Converter.Convert( ref itm_att, _data, "itm_att");
		Converter.Convert( ref mobGroupIdx, _data, "mobGroupIdx");
		Converter.Convert( ref equipIdx, _data, "equipIdx");
		Converter.Convert( ref score, _data, "score");


		// Reads up to three skills from skillIdx_1..3 and skillLevelIdx_1..3. For example,
		// skillIdx_2 = 5 with skillLevelIdx_2 = 0 adds nothing for slot 2.
		for( int i = 0; i < 3; ++i )
		{
			int skillIdx = 0 ;
			int skillLv = 0 ;

			Converter.Convert( ref skillIdx, _data, "skillIdx_" + (i+1));
			Converter.Convert( ref skillLv, _data, "skillLevelIdx_" + (i+1));

			if( skillIdx == 0 || skillLv == 0  )
				continue;
			
			skillList.Add( new SkillRecordData( skillIdx, skillLv ) );
		}
	}
	

	public override void Write(System.IO.BinaryWriter bw)
	{
		base.Write( bw );
		bw.Write((int)mob_cat);
		bw.Write(mob_way);
		bw.Write(mob_radi);
		bw.Write(mob_attype);
		bw.Write(mob_attb);
		bw.Write(itm_att);
		bw.Write(mobGroupIdx);
		bw.Write(equipIdx);

		bw.Write( score );

		// Only kept skills are counted and written, so reloading gives the same list with no zero
		// entries.
		bw.Write( skillList.Count );
		for( int i = 0; i < skillList.Count; ++i )
		{
			bw.Write( skillList[i].skillIdx );
			bw.Write( skillList[i].skillLevel );
		}
	}
}
