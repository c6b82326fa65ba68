/*
 * Defines action records and the timed actions inside them, each with a binary reader constructor
 * and a Write method that must keep the same field order. Write puts an action's type code first,
 * but the caller reads that code before the constructor runs, so the caller decides which class to
 * build. In a record's action list only MISSILE entries become MissileActionData.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class MissileActionData : ActionData
{
	public float speed = 1.0f;
    public List<ActionData> blastList = new List<ActionData>();

    public MissileActionData(eACTION_TYPE _actionType)
        : base(_actionType)
    {
    }

    public MissileActionData(eACTION_TYPE _actionType, BinaryReader br)
        : base(_actionType, br)
    {
        speed = br.ReadSingle();

		// Blast entries are always rebuilt as plain ActionData, whatever type code they carry.
		int count = br.ReadInt32();
		for(int i = 0; i < count; ++i)
		{
			eACTION_TYPE type = (eACTION_TYPE)br.ReadInt32();
			ActionData data = new ActionData(type, br);
			blastList.Add(data);
		}
    }
	
	public override void Write (BinaryWriter bw)
	{
		base.Write (bw);
		bw.Write(speed);
		
		bw.Write(blastList.Count);
		foreach(ActionData child in blastList)
		{
			child.Write(bw);
		}
	}
	
}

public class ActionData
{
    public enum eACTION_TYPE
    {
        EFFECT,
        SOUND,
        MISSILE,
        ANIMATION,
    }

    public eACTION_TYPE eActionType;
    public float startTime;
    public string strPath = string.Empty;
    public bool isUseData = false;
    public float size = 1.0f;
	public WrapMode wrapMode = WrapMode.Once;
	public eDUMMY dummyType = eDUMMY.npc;

    public ActionData(eACTION_TYPE _actionType)
    {
        eActionType = _actionType;
    }

    /// <summary>
    /// Expects the type code to be consumed already, and reads the remaining fields in the order
    /// Write emits them after it.
    /// </summary>
    public ActionData(eACTION_TYPE _actionType, BinaryReader br)
    {
		eActionType = _actionType;
		startTime = br.ReadSingle();
		strPath = br.ReadString();
		size = br.ReadSingle();
		wrapMode = (WrapMode)br.ReadInt32();
		dummyType = (eDUMMY)br.ReadInt32();
    }
	
	public virtual void Write (BinaryWriter bw)
	{
		bw.Write((int)eActionType);
		bw.Write(startTime);
		bw.Write(strPath);
		bw.Write(size);
		bw.Write((int)wrapMode);
		bw.Write((int)dummyType);
	}
}

public class ActionRecord
{
    public int index;
    public float attackTime;

    /// <summary>
    /// Used by PlayAnimation; the ActionRecord(int) constructor always creates it with type
    /// ANIMATION.
    /// </summary>
    public ActionData animationData;

    public List<ActionData> actionList = new List<ActionData>();

    public ActionRecord(int _index)
    {
        index = _index;
        animationData = new ActionData(ActionData.eACTION_TYPE.ANIMATION);
    }
	
	public ActionRecord(BinaryReader br)
	{
		index = br.ReadInt32();
		attackTime = br.ReadSingle();
		// The animation entry is stored with its type code like any other action, so the code is
		// read here and passed in.
		animationData = new ActionData((ActionData.eACTION_TYPE)br.ReadInt32(), br);
		
		int count = br.ReadInt32();
		for(int i = 0; i < count; ++i)
		{
			ActionData.eACTION_TYPE type = (ActionData.eACTION_TYPE)br.ReadInt32();
			if(type == ActionData.eACTION_TYPE.MISSILE)
			{
				MissileActionData data = new MissileActionData(type, br);
				actionList.Add(data);
			}
			else
			{
				ActionData data = new ActionData(type, br);
				actionList.Add(data);
			}
		}
	}
	
	public void Write (BinaryWriter bw)
	{
		bw.Write(index);
		bw.Write(attackTime);
		animationData.Write(bw);
		
		bw.Write(actionList.Count);
		foreach(ActionData child in actionList)
		{
			child.Write(bw);
		}
	}

    public void PlayAnimation(EntityBase _entity, float _speed)
    {
        if (null == _entity)
            return;

        if (animationData == null)
            return;

        // While the entity moves, the fixed run_attack clip plays at speed 1.0 and _speed is not
        // used; only the wrap mode comes from the record.
        if (_entity.getMover.getMover.isStop)
        {
            _entity.getAnimation.Play(animationData.strPath, _speed, animationData.wrapMode);
        }
        else
        {
            _entity.getAnimation.Play("run_attack", 1.0f, animationData.wrapMode);
        }
    }
}
