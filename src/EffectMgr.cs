using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays effects, either placed in the world or attached to a dummy of an entity, and keeps them by
/// index until they are deleted. An attached effect goes with its entity when the entity is
/// destroyed; the entry left behind compares equal to null and is skipped.
/// </summary>
public class EffectMgr : XcSingleton<EffectMgr>
{
    private int m_lastIdx = 0;
    private bool m_isPause;
    private SortedDictionary<int, EffectData> m_effectList = new SortedDictionary<int, EffectData>();

    public EffectData PlayEffect(Vector3 _pos, Quaternion _rot, string _strPath, float _size, WrapMode _wrapMode)
    {
        EffectData effect = CreateEffect(_strPath, _wrapMode, null);
        if (null == effect)
            return null;

        effect.transform.position = _pos;
        effect.transform.rotation = _rot;
        effect.transform.localScale = Vector3.one * _size;
        return effect;
    }

    /// <summary>
    /// Without that dummy on the model the effect is attached to the entity itself.
    /// </summary>
    public EffectData PlayAttachEffect(EntityBase _entity, string _strPath, float _size, WrapMode _wrapMode, eDUMMY _dummy)
    {
        if (!EntityBase.IsLife(_entity))
            return null;

        EffectData effect = CreateEffect(_strPath, _wrapMode, _entity);
        if (null == effect)
            return null;

        Transform parent = _entity.getModel.GetDummy(_dummy);
        if (null == parent)
            parent = _entity.transform;

        ResUtil.SetAttach(effect.transform, parent);
        effect.transform.localScale = Vector3.one * _size;
        return effect;
    }

    public void DeleteEffect(int _idx)
    {
        EffectData effect;
        if (!m_effectList.TryGetValue(_idx, out effect))
            return;

        m_effectList.Remove(_idx);
        if (null != effect)
            GameObject.Destroy(effect.gameObject);
    }

    public void SetPause(bool _isPause)
    {
        m_isPause = _isPause;
        foreach (KeyValuePair<int, EffectData> item in m_effectList)
        {
            if (null != item.Value)
                item.Value.SetPause(m_isPause);
        }
    }

    public void Clear()
    {
        foreach (KeyValuePair<int, EffectData> item in m_effectList)
        {
            if (null != item.Value)
                GameObject.Destroy(item.Value.gameObject);
        }
        m_effectList.Clear();
    }

    private EffectData CreateEffect(string _strPath, WrapMode _wrapMode, EntityBase _entity)
    {
        GameObject effectObject = ResUtil.CreateGameObject(_strPath);
        if (null == effectObject)
            return null;

        EffectData effect = effectObject.AddComponent<EffectData>();
        effect.Create(++m_lastIdx, _wrapMode, _entity);
        effect.SetPause(m_isPause);
        m_effectList.Add(m_lastIdx, effect);
        return effect;
    }
}
