/// <summary>
/// The player's bite: a monster smaller than the player and in reach becomes the attack target and
/// the player goes to READY_HIT. Traps and portals are never eaten; they act on the player through
/// their own AI.
/// </summary>
public class AiTargetHit_PeachUser : AiTargetHit
{
    public AiTargetHit_PeachUser(UserEntity _entity)
        : base(_entity)
    {
    }

    protected override bool IsTarget(EntityBase _target)
    {
        MonsterEntity monster = _target as MonsterEntity;
        if (null == monster)
            return false;

        switch (monster.getMonsterRecord.mob_cat)
        {
            case eMOB_CAT.trap:
            case eMOB_CAT.portal:
            case eMOB_CAT.boss_portal:
                return false;
        }

        return monster.getModel.getSize < getEntity.getModel.getSize;
    }
}
