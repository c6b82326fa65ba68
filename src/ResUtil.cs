using UnityEngine;

/// <summary>
/// Creates and loads resources by their path under Resources, and hangs objects under a parent.
/// </summary>
public static class ResUtil
{
    /// <summary>
    /// Returns null when no prefab has that path.
    /// </summary>
    public static GameObject CreateGameObject(string _strPath)
    {
        GameObject prefab = Resources.Load<GameObject>(_strPath);
        if (null == prefab)
        {
            return null;
        }

        return GameObject.Instantiate(prefab) as GameObject;
    }

    public static GameObject CreateGameObject(string _strPath, Transform _parent)
    {
        GameObject go = CreateGameObject(_strPath);
        if (null == go)
        {
            return null;
        }

        SetAttach(go.transform, _parent);
        return go;
    }

    public static GameObject CreateUI(string _strPath, Transform _parent)
    {
        return CreateGameObject(_strPath, _parent);
    }

    /// <summary>
    /// The child sits at the parent's origin with no rotation and unit scale.
    /// </summary>
    public static void SetAttach(Transform _child, Transform _parent)
    {
        _child.parent = _parent;
        _child.localPosition = Vector3.zero;
        _child.localRotation = Quaternion.identity;
        _child.localScale = Vector3.one;
    }

    public static void SetActive(GameObject _object, bool _isActive)
    {
        _object.SetActive(_isActive);
    }

    public static TextAsset LoadTextAsset(string _strPath)
    {
        return Resources.Load<TextAsset>(_strPath);
    }

    public static Sprite LoadSprite(string _strPath)
    {
        return Resources.Load<Sprite>(_strPath);
    }

    public static AudioClip LoadAudioClip(string _strPath)
    {
        return Resources.Load<AudioClip>(_strPath);
    }
}
