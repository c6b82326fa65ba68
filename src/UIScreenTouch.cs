/*
 * Turns single-finger or left-mouse drags into per-frame direction vectors for the callbacks in
 * touchEventList, with a short glide after release. Presses that land on UI, as judged by
 * InputMgr.IsCheckUIRect through useCamera, are ignored. While pressed, each frame sends the
 * screen-space movement since the previous frame. After release, the last movement's direction
 * scaled to length 10 keeps being sent until 0.8 seconds after the press.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIScreenTouch : MonoBehaviour
{
    const float m_maxTime = 0.8f;
    bool m_isPressed = false;
    Vector3 m_startPos;
    Vector3 m_touchPos;

    Vector3 m_preDir;

    float m_time = 0;

    public Camera useCamera;

    bool m_isNeedMove = false;

    public bool m_isPause = false;

    /// <summary>
    /// Unpausing clears the drag state, so a touch held across the pause does not resume as a drag.
    /// </summary>
    public bool isPause
    {
        get { return m_isPause; }
        set
        {
            m_isPause = value;

            if (m_isPause == false)
            {
                m_startPos = Vector3.zero;
                m_touchPos = Vector3.zero;

                SetPressed(false);

                m_isNeedMove = false;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        SetPressed(false);

        m_isNeedMove = false;
    }


    protected void SetPressed(bool _isPress)
    {
        m_isPressed = _isPress;

        if (m_isPressed)
        {
            // The timer starts at the press, not the release: a 0.3 s tap leaves 0.5 s of glide,
            // and a press held past 0.8 s gets none.
            m_time = m_maxTime;
        }
    }


    void Input_ClickDown(Vector3 _pos)
    {
        if (null != useCamera)
        {
            Ray ray = useCamera.ScreenPointToRay(_pos);

            if (InputMgr.IsCheckUIRect(ray))
            {
                m_isNeedMove = false;
                return;
            }
        }

        m_startPos = m_touchPos = _pos;

        m_isNeedMove = true;

        SetPressed(true);
    }

    void Input_clickMove(Vector3 _pos)
    {
        m_touchPos = _pos;
    }

    void Input_ClickUp(Vector3 _pos)
    {
        SetPressed(false);
    }

    

    public delegate void ScreenTouchEvent(Vector3 _dir);

    public List<ScreenTouchEvent> touchEventList = new List<UIScreenTouch.ScreenTouchEvent>();

    // Update is called once per frame
    void Update()
    {
        if (isPause)
        {
            m_startPos = Vector3.zero;
            m_touchPos = Vector3.zero;
            SetPressed(false);
            m_isNeedMove = false;
            return;
        }


        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {

            if (Input.touchCount >= 1)
            {
                // Only the first touch is read, so a second finger neither starts nor steers a
                // drag.
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    Input_ClickDown(Input.GetTouch(0).position);
                }

                else if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)
                {
                    Input_clickMove(Input.GetTouch(0).position);
                }

                else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    Input_ClickUp(Input.GetTouch(0).position);
                }
            }
        }
        else
        {

            if (Input.GetMouseButtonDown(0))
            {
                Input_ClickDown(Input.mousePosition);
            }

            else if (Input.GetMouseButton(0))
            {
                Input_clickMove(Input.mousePosition);
            }

            else if (Input.GetMouseButtonUp(0))
            {
                Input_ClickUp(Input.mousePosition);

            }

        }

        if (false == m_isNeedMove)
            return;

        m_time -= Time.deltaTime;

        if (m_isPressed == false)
        {
            if (0.0f < m_time)
            {
                for (int i = 0; i < touchEventList.Count; i++)
                {
                    // A zero last delta normalizes to zero, so releasing after holding still
                    // glides with a zero vector.
                    touchEventList[i](m_preDir.normalized * 10.0f);
                }
            }
        }
        else
        {
            for (int i = 0; i < touchEventList.Count; i++)
            {
                // Assigning m_preDir inside the call keeps the latest frame delta for the glide,
                // and moving m_startPos afterwards makes the next frame report only new motion.
                touchEventList[i](m_preDir = m_touchPos - m_startPos);
            }

            m_startPos = m_touchPos;
        }
    }

}
