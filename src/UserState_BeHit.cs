/*
 * Hit reaction for the user entity, with an AiBeHit logic added in the constructor. Enter clears
 * all buffs and puts every living object in the user's list into IDLE. Unless the entity that hit
 * the user is a portal or boss_portal monster, it also stops the background music and plays the
 * death sound. Messages are ignored.
 */
using UnityEngine;

public class UserState_BeHit : UserFsm
{
    public UserState_BeHit(UserEntity _entity)
        : base(_entity)
    {
        AddAiLogic(new AiBeHit(_entity));
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
        
        if(null != getEntity)
            getEntity.getBuffMgr.ClearBuffList();

        for(int i =0; i < getUserEntity.getObjList.Count; ++i)
        {
            EntityBase follower = getUserEntity.getObjList[i];
            if (!EntityBase.IsLife(follower))
                continue;
            
            follower.SetState(eENTITY_FSM.IDLE, null);
        }

        // A hitter that is not a MonsterEntity casts to null and takes the else branch, so it also
        // stops the music.
        MonsterEntity monster = getEntity.getEntityAttack.getHitEntity as MonsterEntity;
        if (null != monster && (monster.getMonsterRecord.mob_cat == eMOB_CAT.portal || monster.getMonsterRecord.mob_cat == eMOB_CAT.boss_portal))
        {
            
        }
        else
        {           
            XcSingleton<SoundMgr>.Instance.StopBGM();
            XcSingleton<SoundMgr>.Instance.PlaySound("Sound/death_1", Vector3.zero, WrapMode.Once);
        }
    }

    public override void Update()
    {
        base.Update();
    }

    public override void End()
    {
        base.End();
    }

    public override void SetMsg(MsgBase _msg)
    {
        
    }
}
