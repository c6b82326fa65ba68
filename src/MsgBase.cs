/// <summary>
/// Base for messages, each tagged with an eMSG_TYPE fixed at construction. Each result message
/// below also keeps one shared static instance.
/// </summary>
public abstract class MsgBase
{
    private eMSG_TYPE m_eMsgType;
    public eMSG_TYPE msgType { get { return m_eMsgType; } }

    public MsgBase(eMSG_TYPE _msgType) { m_eMsgType = _msgType; }
}


public class Msg_MoveStopResult : MsgBase
{
    /// <summary>
    /// Carries nothing but its type, so this one object serves every send, such as EntityMover's
    /// stop reports.
    /// </summary>
    public static Msg_MoveStopResult instance = new Msg_MoveStopResult();
    public Msg_MoveStopResult() : base(eMSG_TYPE.MOVE_STOP_RESULT) { }
}

public class Msg_EffectStopResult : MsgBase
{
    public static Msg_EffectStopResult instance = new Msg_EffectStopResult();
    public Msg_EffectStopResult() : base(eMSG_TYPE.EFFECT_STOP_RESULT) { }
}

public class Msg_AnimationStopResult : MsgBase
{
    public static Msg_AnimationStopResult instance = new Msg_AnimationStopResult();
    public Msg_AnimationStopResult() : base(eMSG_TYPE.ANIMATION_STOP_RESULT) { }
}
