using UnityEngine;

/// <summary>
/// Singleton of a component placed in a scene: Instance is the one of the loaded scene, null while
/// the scene holds none.
/// </summary>
public class MonoSingletonBase<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T m_instance = null;

    public static T Instance
    {
        get { return m_instance; }
    }

    public virtual void Awake()
    {
        m_instance = this as T;
    }

    protected virtual void OnDestroy()
    {
        if (this == m_instance)
        {
            m_instance = null;
        }
    }
}
