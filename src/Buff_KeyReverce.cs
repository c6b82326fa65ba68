/// <summary>
/// Trap debuff: the joystick direction is turned round for _time seconds.
/// </summary>
public class Buff_KeyReverce : BuffBase
{
    public Buff_KeyReverce(EntityBase _entity, float _time)
        : base(_entity, _time)
    {
    }

    public override void Begin()
    {
        XcSingleton<GameLogicMgr>.Instance.SetKeyInverse(true);
    }

    public override void End()
    {
        XcSingleton<GameLogicMgr>.Instance.SetKeyInverse(false);
    }
}
