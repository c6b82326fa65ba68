/*
 * Wraps a skill table record, loaded by index and level or passed in directly. SetRecord ignores
 * null, and the virtual Use returns early when either entity or the record is null.
 */
using UnityEngine;

public class Skill
{
	SkillRecord m_record;

	public Skill(int _index, int _level)
	{
		SetRecord(XcSingleton<TableMgr>.Instance.skillTable.GetRecord(_index, _level));
	}

	public Skill(SkillRecord _record)
	{
		SetRecord(_record);
	}

	public SkillRecord getRecord
	{
		get { return m_record; }
	}

	public void SetRecord(SkillRecord _record)
	{
		if (null == _record)
		{
			return;
		}

		m_record = _record;
	}

	public virtual void Use(EntityBase _attack, EntityBase _defence)
	{
		if(null == _attack)
		{
			return;
		}

		if(null == _defence)
		{
			return;
		}

		if(null == m_record)
		{
			return;
		}
	}
}
