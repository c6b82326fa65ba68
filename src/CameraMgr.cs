using UnityEngine;

/// <summary>
/// Keeps the main camera on the player, its size away along the way it looks. The size eases to
/// a target set by a level-up. During the boss intro the camera looks at the position the intro
/// gives instead, until the game logic leaves the boss state.
/// </summary>
public class CameraMgr : MonoSingletonBase<CameraMgr>
{
    private Camera m_camera;
    private TargetValue m_size = new TargetValue();

    private bool m_isBossCamera;
    private Vector3 m_bossCameraPos;

    /// <summary>
    /// The camera is the one on this object, else the main camera.
    /// </summary>
    public override void Awake()
    {
        base.Awake();

        m_camera = GetComponentInChildren<Camera>();
        if (null == m_camera)
        {
            m_camera = Camera.main;
        }
    }

    public void SetSize(float _size)
    {
        m_size.SetValue(_size);
        m_size.SetTarget(_size);
    }

    public void SetTargetCameraSize(float _size)
    {
        m_size.SetTarget(_size);
    }

    public void SetBossCameraPosition(Vector3 _pos)
    {
        m_bossCameraPos = _pos;
        m_isBossCamera = true;
    }

    void LateUpdate()
    {
        if (null == m_camera) { return; }

        if (XcSingleton<GameLogicMgr>.Instance.getLogicMgr.getCurState != eLOGIC_STATE.boss)
        {
            m_isBossCamera = false;
        }

        m_size.Update();

        Vector3 lookPos;
        if (m_isBossCamera)
        {
            lookPos = m_bossCameraPos;
        }
        else if (null != XcSingleton<GameLogicMgr>.Instance.getPlayer)
        {
            lookPos = XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos;
        }
        else { return; }

        m_camera.transform.position = lookPos - m_camera.transform.rotation * Vector3.forward * m_size.getValue;
    }
}
