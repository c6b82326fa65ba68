/*
 * Each public method plays one fixed clip name through Play, at speed 1 except RunAction, which
 * passes the caller's speed. Idle and run loop; the rest play once. Play ignores a null entity, so
 * callers need no check of their own.
 */
using UnityEngine;

/// <summary>
/// Plays an entity's named animations. Idle and run loop; the others play once, and the entity's
/// animation reports their end with Msg_AnimationStopResult.
/// </summary>
public class ActionMgr : XcSingleton<ActionMgr>
{
    public void IdleAction(EntityBase _entity)
    {
        Play(_entity, "idle", 1.0f, WrapMode.Loop);
    }

    public void RunAction(EntityBase _entity, float _speed)
    {
        Play(_entity, "run", _speed, WrapMode.Loop);
    }

    public void AppearAction(EntityBase _entity)
    {
        Play(_entity, "appear", 1.0f, WrapMode.Once);
    }

    public void DeathAction(EntityBase _entity)
    {
        Play(_entity, "death", 1.0f, WrapMode.Once);
    }

    public void FailedAction(EntityBase _entity)
    {
        Play(_entity, "failed", 1.0f, WrapMode.Once);
    }

    public void BiteAction(EntityBase _entity)
    {
        Play(_entity, "bite", 1.0f, WrapMode.Once);
    }

    public void VictoryAction(EntityBase _entity)
    {
        Play(_entity, "victory", 1.0f, WrapMode.Once);
    }

    public void ActionAction(EntityBase _entity)
    {
        Play(_entity, "action", 1.0f, WrapMode.Once);
    }

    public void LevelupAction(EntityBase _entity)
    {
        Play(_entity, "levelup", 1.0f, WrapMode.Once);
    }

    /// <summary>
    /// Every named action funnels through this one method, so the null check and the call to the
    /// entity's animation live in one place.
    /// </summary>
    private void Play(EntityBase _entity, string _name, float _speed, WrapMode _wrapMode)
    {
        if (null == _entity)
            return;

        _entity.getAnimation.Play(_name, _speed, _wrapMode);
    }
}
