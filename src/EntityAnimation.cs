using UnityEngine;

/// <summary>
/// Plays the model's clips through its Animation. When a clip played Once ends, the entity gets one
/// Msg_AnimationStopResult. A paused clip stands still until it is resumed.
/// </summary>
public class EntityAnimation
{
    private EntityBase m_entity;
    private Animation m_animation;
    private string m_strName;
    private float m_speed = 1.0f;
    private bool m_isPause;
    private bool m_isWaitStop;

    /// <summary>
    /// A model without an Animation gets one.
    /// </summary>
    public EntityAnimation(EntityBase _entity)
    {
        m_entity = _entity;
        m_animation = _entity.GetComponentInChildren<Animation>();
        if (null == m_animation)
        {
            m_animation = _entity.gameObject.AddComponent<Animation>();
        }
    }

    /// <summary>
    /// The clip already playing goes on without rewinding; only its speed and wrap mode change.
    /// </summary>
    public void Play(string _strName, float _speed, WrapMode _wrapMode)
    {
        m_strName = _strName;
        m_speed = _speed;
        m_animation[m_strName].wrapMode = _wrapMode;
        ApplySpeed();
        m_animation.Play(m_strName);

        m_isWaitStop = (WrapMode.Once == _wrapMode);
    }

    public void SetAniSpeed(float _speed)
    {
        m_speed = _speed;
        ApplySpeed();
    }

    public void SetPause(bool _isPause)
    {
        m_isPause = _isPause;
        ApplySpeed();
    }

    public void Update()
    {
        if (!m_isWaitStop) { return; }
        if (m_animation.IsPlaying(m_strName)) { return; }

        m_isWaitStop = false;
        m_entity.SetMsg(Msg_AnimationStopResult.instance);
    }

    private void ApplySpeed()
    {
        if (null == m_strName) { return; }
        m_animation[m_strName].speed = m_isPause ? 0.0f : m_speed;
    }
}
