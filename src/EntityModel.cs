using UnityEngine;

/// <summary>
/// The look of an entity, kept on the entity's own object: its size (the object's scale), alpha,
/// the shadow, dust and attack marks, and the dummies that effects and the HUD attach to.
/// </summary>
public class EntityModel
{
    /// <summary>
    /// Where each dummy sits on a model of size 1, in eDUMMY order: npc at the feet, Bip001 in the
    /// middle of the body, eat at the mouth.
    /// </summary>
    private static readonly Vector3[] s_dummyPos = { Vector3.zero, new Vector3(0.0f, 0.5f, 0.0f), new Vector3(0.0f, 1.0f, 0.0f) };

    private EntityBase m_entity;
    private float m_orgSize = 1.0f;
    private float m_alpha = 1.0f;
    private Transform[] m_dummyList;
    private GameObject m_shadow;
    private GameObject m_dust;
    private GameObject m_attack;

    public EntityModel(EntityBase _entity)
    {
        m_entity = _entity;

        m_dummyList = new Transform[s_dummyPos.Length];
        for (int i = 0; i < m_dummyList.Length; ++i)
        {
            m_dummyList[i] = GetPart(((eDUMMY)i).ToString(), s_dummyPos[i], true);
        }
        m_shadow = GetPart("shadow", Vector3.zero, true).gameObject;
        m_dust = GetPart("dust", Vector3.zero, false).gameObject;
        m_attack = GetPart("attack", Vector3.zero, false).gameObject;
    }

    public float getOrgSize { get { return m_orgSize; } }

    /// <summary>
    /// The size the model is shown at, its object's scale.
    /// </summary>
    public float getSize { get { return m_entity.transform.localScale.x; } }

    /// <summary>
    /// The model's radius on the ground, half its size.
    /// </summary>
    public float getRound { get { return getSize * 0.5f; } }

    public float getAlpha { get { return m_alpha; } }

    /// <summary>
    /// The entity is scaled to the size at once.
    /// </summary>
    public void SetOrgSize(float _size)
    {
        m_orgSize = _size;
        m_entity.transform.localScale = Vector3.one * _size;
    }

    public void SetAlpha(float _alpha)
    {
        m_alpha = _alpha;
    }

    public Transform GetDummy(eDUMMY _dummy)
    {
        return m_dummyList[(int)_dummy];
    }

    public void SetShowShadow(bool _isShow) { m_shadow.SetActive(_isShow); }

    public void SetShowDust(bool _isShow) { m_dust.SetActive(_isShow); }

    public void SetShowAttack(bool _isShow) { m_attack.SetActive(_isShow); }

    /// <summary>
    /// A part the model art carries is used as it is; a part it lacks is made at _localPos.
    /// </summary>
    private Transform GetPart(string _name, Vector3 _localPos, bool _isShow)
    {
        Transform part = m_entity.transform.Find(_name);
        if (null != part) { return part; }

        part = new GameObject(_name).transform;
        ResUtil.SetAttach(part, m_entity.transform);
        part.localPosition = _localPos;
        part.gameObject.SetActive(_isShow);
        return part;
    }
}
