/*
 * A state that plays the idle action on entry and otherwise defers to the base state. Its helper
 * SetTarget_ourOne picks an ally from EntityMgr's living monsters. For an OUR_HP_MIN record it
 * takes the one with the lowest HP; otherwise it takes a random living one, with this monster
 * itself as the fallback. SetTarget_enemyOne returns without choosing a target.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonState_MyTurn : MonsterFsm	// 이 상태는 턴제 시절
{
    /// <summary>
    /// Reused scratch list of living monster keys for the random pick.
    /// </summary>
    List<int> m_randList = new List<int>();

    // 아군에 대한 타겟 설정방식, eROLE_SITUATION.ENEMY_ONE 은 적군에 해당하여 별도의 함수를 구성했다.
    protected void SetTarget_enemyOne(AiRecord _aiRecord)
    {
        return;
    }

    // 아군에 대한 타겟 설정방식, eROLE_SITUATION.OUR_ONE
    protected void SetTarget_ourOne(AiRecord _aiRecord)
    {
        // Defaults to this monster, so with no living monsters it targets itself.
        EntityBase target = getEntity;

        // OUR_HP_MIN
        if (_aiRecord != null && _aiRecord.type == eAI_TYPE.OUR_HP_MIN)
        {
            // Starting at int.MaxValue lets the first living monster win. Equal HP is skipped, so
            // ties keep the earlier entry, e.g. HP 30, 12, 12 picks the first 12 in enumeration
            // order.
            int nHp = int.MaxValue;
            foreach (KeyValuePair<int, MonsterEntity> item in XcSingleton<EntityMgr>.Instance.getMonsterList)
            {
                MonsterEntity info = item.Value;

                if (!EntityBase.IsLife(info))
                    continue;

                if (nHp <= info.getEntityInfo.getHp.getValue)
                    continue;

                target = info;
                nHp = info.getEntityInfo.getHp.getValue;
            }

            getEntity.getEntityAttack.SetTargetEntity(target);

            return;
        }

        // 그밖에는 랜덤
        m_randList.Clear();

        // Keys rather than entities are collected, and the list is cleared first because it is
        // shared between calls.
        foreach (KeyValuePair<int, MonsterEntity> item in XcSingleton<EntityMgr>.Instance.getMonsterList)
        {
            MonsterEntity info = item.Value;

            if (!EntityBase.IsLife(info))
                continue;

            m_randList.Add(item.Key);
        }

        if (0 < m_randList.Count)
        {
            // Integer Random.Range excludes the maximum, so nRand is a valid index into the list.
            int nRand = Random.Range(0, m_randList.Count);

            if (nRand < m_randList.Count)
            {
                if (XcSingleton<EntityMgr>.Instance.getMonsterList.ContainsKey(m_randList[nRand]))
                    target = XcSingleton<EntityMgr>.Instance.getMonsterList[m_randList[nRand]];
            }
        }

        // Because target starts as this monster, it is null only if getEntity is null.
        if( null != target ) getEntity.getEntityAttack.SetTargetEntity(target);
        else Log.Warning("이 줄 뜨면.. 몬스터 죽인 직후에 무슨 일을 한거임?");
        
    }
	
	//==============================================
	public MonState_MyTurn(MonsterEntity _entity) : base(_entity) {
		
	}

	public override void Enter (MsgBase _msg)
	{
		base.Enter(_msg);
        XcSingleton<ActionMgr>.Instance.IdleAction(getEntity);
    }
	
	public override void Update ()
	{
        base.Update();
    }
	
	public override void End ()
	{
		base.End ();
	}

	public override void SetMsg (MsgBase _msg)
	{
		if( null == _msg ) return;
		
		base.SetMsg(_msg);
	}
}
