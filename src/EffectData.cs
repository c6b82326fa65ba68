using UnityEngine;

/// <summary>
/// One playing effect, on the effect's own object. A looping effect plays until it is deleted; a
/// once effect ends after its play time, tells the entity it is attached to with
/// Msg_EffectStopResult, and deletes itself. Time does not run while paused.
/// </summary>
public class EffectData : MonoBehaviour
{
    /// <summary>
    /// Length of a once effect. The effect art has no length of its own to read, so it is 1 s, as
    /// long as an animation clip at speed 1.
    /// </summary>
    public float playTime = 1.0f;

    private int m_idx;
    private WrapMode m_wrapMode;
    private EntityBase m_entity;
    private float m_time;
    private bool m_isPause;

    public int getIdx { get { return m_idx; } }

    public void Create(int _idx, WrapMode _wrapMode, EntityBase _entity)
    {
        m_idx = _idx;
        m_wrapMode = _wrapMode;
        m_entity = _entity;
        m_time = 0.0f;
    }

    public void SetPos(Vector3 _pos)
    {
        transform.position = _pos;
    }

    public void SetPause(bool _isPause)
    {
        m_isPause = _isPause;
    }

    private void Update()
    {
        if (m_isPause || WrapMode.Once != m_wrapMode)
            return;

        m_time += Time.deltaTime;
        if (m_time < playTime)
            return;

        if (EntityBase.IsLife(m_entity))
            m_entity.SetMsg(Msg_EffectStopResult.instance);

        XcSingleton<EffectMgr>.Instance.DeleteEffect(m_idx);
    }
}
