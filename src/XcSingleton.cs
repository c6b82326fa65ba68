/// <summary>
/// Process-wide singleton of a plain class: made on first access and kept until the process ends.
/// It gets no engine messages; its owner drives it by hand.
/// </summary>
public class XcSingleton<T> where T : class, new()
{
    private static T m_instance = null;

    public static T Instance
    {
        get
        {
            if (null == m_instance)
            {
                m_instance = new T();
            }
            return m_instance;
        }
    }
}
