using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays an action record on its entity: Begin starts the record's animation, and Update plays each
/// timed effect and sound once when its time comes.
/// </summary>
public class ActionLogic
{
    private EntityBase m_entity;
    private ActionRecord m_record;
    private float m_time;
    private List<ActionData> m_playList = new List<ActionData>();

    public ActionLogic(EntityBase _entity)
    {
        m_entity = _entity;
    }

    public ActionRecord getRecord { get { return m_record; } }

    public void Begin(ActionRecord _record)
    {
        m_record = _record;
        m_time = 0.0f;
        m_playList.Clear();

        if (null == m_record)
            return;

        m_playList.AddRange(m_record.actionList);
        m_record.PlayAnimation(m_entity, 1.0f);
    }

    /// <summary>
    /// _effectTime is when the timed actions start, counted from Begin (the states pass their hit
    /// time); each action plays at _effectTime plus its own startTime. For example, a sound at 0.1
    /// with an effect time of 0.17 plays 0.27 s after Begin.
    /// </summary>
    public void Update(float _effectTime)
    {
        if (null == m_record)
            return;

        m_time += Time.deltaTime;

        for (int i = 0; i < m_playList.Count; )
        {
            if (m_time < _effectTime + m_playList[i].startTime)
            {
                ++i;
                continue;
            }

            Play(m_playList[i]);
            m_playList.RemoveAt(i);
        }
    }

    private void Play(ActionData _data)
    {
        switch (_data.eActionType)
        {
            case ActionData.eACTION_TYPE.EFFECT:
                // The effect is sized by the entity, as every other entity effect is.
                XcSingleton<EffectMgr>.Instance.PlayAttachEffect(m_entity, _data.strPath, m_entity.getModel.getSize * _data.size, _data.wrapMode, _data.dummyType);
                break;
            case ActionData.eACTION_TYPE.SOUND:
                XcSingleton<SoundMgr>.Instance.PlaySound(_data.strPath, Vector3.zero, _data.wrapMode);
                break;
        }
    }
}
