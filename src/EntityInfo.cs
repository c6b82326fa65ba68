/// <summary>
/// An entity's values; only its hp is kept.
/// </summary>
public class EntityInfo
{
    private EntityInfoValue m_hp = new EntityInfoValue();

    public EntityInfo(int _hp)
    {
        m_hp.SetValue(_hp);
    }

    public EntityInfoValue getHp { get { return m_hp; } }
}
