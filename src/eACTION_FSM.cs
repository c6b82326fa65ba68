/// <summary>
/// Two members, numbered from zero: scene_state_change 0, ui_dlg_state 1.
/// </summary>
public enum eACTION_FSM
{
    scene_state_change = 0,
    ui_dlg_state,
}
