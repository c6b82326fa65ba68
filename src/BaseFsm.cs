/*
 * One state of a state machine that FsmMgr runs. Each hook is an empty virtual for subclasses to
 * override.
 */
using UnityEngine;

public class BaseFsm
{
    public virtual void Enter(MsgBase _msg) 
    {
        // The base Enter passes only a non-null start message on to SetMsg.
        if (null != _msg)
        {
            SetMsg(_msg);
        }
    }
	
    public virtual void Update() { }

    public virtual void LateUpdate() { }
	
    public virtual void End() { }

    public virtual void SetMsg( MsgBase _msg ) 
    {
    
    }

    public virtual void OnJoystickMove(Vector2 _direct, float _delta) { }

    public virtual void OnJoystickStop() { }
}
