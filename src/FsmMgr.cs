/*
 * Holds one BaseFsm per state key and switches between them. SetState only queues a change, and it
 * ignores keys that were never registered with AddFsm. The switch happens at the start of the next
 * Update. Until then getCurState still reports the old state, so callers also check getNextState.
 * SetMsg, LateUpdate and the joystick calls forward to whichever state is current, and do nothing
 * before the first switch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FsmMgr< TFsm_State >  
{
    protected SortedDictionary<TFsm_State, BaseFsm> m_FsmList = new SortedDictionary<TFsm_State, BaseFsm>();
    protected BaseFsm m_curFsm = null;
    protected BaseFsm getCurFsm { get { return m_curFsm; } }
    [SerializeField]
    protected TFsm_State m_curState = default(TFsm_State);
    public TFsm_State getCurState { get { return m_curState; } }

    [SerializeField]
    protected TFsm_State m_nextState;
    public TFsm_State getNextState { get { return m_nextState; } }

    [SerializeField]
    protected MsgBase m_nextMsg;
    /// <summary>
    /// A separate pending flag, so that default(TFsm_State) can itself be queued as a real next
    /// state.
    /// </summary>
    [SerializeField]
    protected bool m_existNextState;

    public virtual bool AddFsm(TFsm_State _type, BaseFsm fsm)
    {
        // A key that is already registered keeps its first state object, and AddFsm returns false.
        if (m_FsmList.ContainsKey(_type)) { return false; }

        m_FsmList.Add(_type, fsm);

        return true;
    }

    public virtual void SetState(TFsm_State _state)
    {
       SetState( _state, null );
    }

	public virtual void SetState(TFsm_State _state, MsgBase _msg )
    {
        if (false == m_FsmList.ContainsKey(_state))
        {
            return;
        }


        // A second call before Update replaces the first. m_nextState is not cleared after the
        // switch, so getNextState keeps returning the last queued state.
        m_nextState = _state;
        m_nextMsg = _msg;
        m_existNextState = true;
    }

    public virtual void SetMsg(MsgBase _msg)
    {
        if (null != getCurFsm)
        {
            getCurFsm.SetMsg(_msg);
        }
    }

    public virtual void Update()
    {
        if (m_existNextState)
        {
            if (null != m_curFsm)
            {
                // On a switch, the old state's End runs first. The new state's Enter then gets the
                // queued message, and the new state updates in this same call.
                m_curFsm.End();
            }

            m_curState = m_nextState;

            m_curFsm = m_FsmList[m_curState];

            m_curFsm.Enter(m_nextMsg);

            m_existNextState = false;
        }

        if (null != getCurFsm) { getCurFsm.Update(); }


    }

    public virtual void LateUpdate()
    {
        if (null != getCurFsm) { getCurFsm.LateUpdate(); }
    }

    public virtual void OnJoystickMove(Vector2 _direct, float _delta)
    {
        if (null != getCurFsm) { getCurFsm.OnJoystickMove(_direct, _delta); }
    }

    public virtual void OnJoystickStop()
    {
        if (null != getCurFsm) { getCurFsm.OnJoystickStop(); }
    }
}
