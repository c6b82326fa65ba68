/// <summary>
/// Trap debuff: smog covers the play screen. The smog image fades in and out on its own
/// (UIPlayDlg), so the buff only starts it.
/// </summary>
public class Buff_ScreenHide : BuffBase
{
    public Buff_ScreenHide(EntityBase _entity, float _time)
        : base(_entity, _time)
    {
    }

    public override void Begin()
    {
        if (null != UIPlayDlg.Instance)
            UIPlayDlg.Instance.SetImgSmog(true);
    }
}
