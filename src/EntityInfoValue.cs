/// <summary>
/// One whole-number value of an entity.
/// </summary>
public class EntityInfoValue
{
    private int m_value;

    public int getValue { get { return m_value; } }

    public void SetValue(int _value)
    {
        m_value = _value;
    }
}
