/*
 * A touch joystick that appears where the player presses, follows the pointer while the button is
 * held and reports direction and strength through the move callback. After 0.15 seconds without a
 * press it closes itself, and closing fires the stop callback.
 */
using UnityEngine;

public class UIJoystick : UIDlgActiveBase
{
    public Transform center;
    bool    m_isPressed;
    float   m_unpressedTime;
    public float  radius = 5f;

    // 引导角度
    public delegate void OnJoystickMove(Vector2 _direct,float _delta);
    public delegate void OnJoystickStop();

    OnJoystickMove  m_joystickMove;
    OnJoystickStop  m_joystickStop;

    protected override void AwakeLogic()
    {
        base.AwakeLogic();
    }

    /// <summary>
    /// Opening without a position marks it unpressed, so unless the button is held it closes after
    /// 0.15 seconds.
    /// </summary>
    public override void Open()
    {
        base.Open();
        m_isPressed = false;
    }

    /// <summary>
    /// Places the whole joystick at the press point, recenters the knob and marks it pressed, so
    /// the first Update reports movement instead of counting idle time.
    /// </summary>
    public virtual void Open(Vector2 _pos)
    {
        base.Open();
        this.transform.position = _pos;
        m_unpressedTime = 0f;
        if (null != center)
        {
            center.localPosition = Vector3.zero;
        }
        m_isPressed = true;
    }

    /// <summary>
    /// The stop callback runs after the base close on every close, including the automatic one from
    /// Update.
    /// </summary>
    public override void Close()
    {
        base.Close();

        if (m_joystickStop != null)
        {
            m_joystickStop();
        }
    }

    public void SetOnJoystickMove(OnJoystickMove _move)
    {
        m_joystickMove = _move;
    }

    public void SetOnJoystickStop(OnJoystickStop _stop)
    {
        m_joystickStop = _stop;
    }

    void Update()
    {
        if(null == center)
        {
            return;
        }

        Vector3 mousePos = Input.mousePosition;

        if(Input.GetMouseButton(0))
        {
            m_unpressedTime = 0f;
            m_isPressed = true;
        }
        else
        {
            if(Input.GetMouseButtonUp(0))
            {
                m_isPressed = false;
            }
        }

        // Releases shorter than 0.15 seconds are tolerated, because the idle timer resets whenever
        // the button is down.
        if(!m_isPressed)
        {
            m_unpressedTime += Time.deltaTime;
            if(m_unpressedTime > 0.15f)
            {
                m_unpressedTime = 0f;
                Close();
            }
            return;
        }

        // The pointer is mapped with the play screen's UI camera, so UIPlayDlg's singleton and its
        // uiCamera must exist while the joystick is pressed.
        Vector3 worldPos = MonoSingletonBase<UIPlayDlg>.Instance.uiCamera.ScreenToWorldPoint(mousePos);
        worldPos.z = 0;
        Vector3 selfPos = this.transform.position;
        selfPos.z = 0;
        Vector3 dir = (worldPos - selfPos);

        float r = dir.magnitude;
        if(dir.magnitude > radius)
        {
            r = radius;
        }
        center.position = this.transform.position + dir.normalized * r;

        // Strength saturates at two thirds of the radius: with radius 5, a drag of 2 gives 3/5 =
        // 0.6, and a drag of 4 gives 6, clamped to 5, so 1.
        r *= 1.5f;
        if(r > radius)
            r = radius;
        if(m_joystickMove != null)
        {
            // When the pointer sits exactly on the center, the normalized direction is zero, so
            // the callback receives a zero vector and zero strength.
            m_joystickMove(dir.normalized,r/ radius);
        }
    }

    float Polar(float x,float y)
    {
        float direct = 0.0f;
        if(x > 0f)
            direct = Mathf.Atan(y/x);
        else if(x < 0f && y >= 0f)
            direct = Mathf.Atan(y/x) + Mathf.PI;
        else if(x < 0f && y < 0f)
            direct = Mathf.Atan(y/x) - Mathf.PI;
        else if(x == 0f && y > 0f)
            direct = Mathf.PI * 0.5f;
        else if(x == 0f && y < 0f)
            direct = -Mathf.PI * 0.5f;
        return direct;
    }
}
