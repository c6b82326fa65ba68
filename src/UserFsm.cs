/*
 * Base state for the user entity. On every Update it compacts the user's object list by removing
 * null entries in place, and calls ResetObject once if any entry was removed.
 */
using UnityEngine;

public class UserFsm : EntityFsm
{
    private UserEntity m_userEntity;

    public UserFsm(UserEntity _entity)
        :base(_entity)
    {
        m_userEntity = _entity;
        if(null == m_userEntity)
        {
        }
    }

    public UserEntity getUserEntity
    {
        get
        {
            return m_userEntity;
        }
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
    }

    public override void Update()
    {
        base.Update();

        bool isDel = false;        
        int i = 0;
        // The index only advances when nothing is removed, because RemoveAt shifts the next item
        // into slot i. For example, [a, null, null, b] checks index 1 three times and ends as [a,
        // b].
        while (i < getUserEntity.getObjList.Count)
        {
            if (null == getUserEntity.getObjList[i])
            {
                isDel = true;
                getUserEntity.getObjList.RemoveAt(i);
            }
            else
                ++i;
        }

        if (isDel)
            getUserEntity.ResetObject();
    }

    public override void End()
    {
        base.End();
    }
}
