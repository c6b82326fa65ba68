/*
 * Moves a float toward a target at a constant rate chosen so each trip takes m_fTime seconds, 1.5
 * by default; Update advances it by the frame time.
 */
using UnityEngine;

public class TargetValue
{
    float m_targetValue;
    float m_value;
    float m_fSpeed = 1.0f;
    float m_fTime = 1.5f;

    bool m_movePlus = true;

    public TargetValue()
    {
        SetTime(m_fTime);
    }

    public bool isMoveing
    {
        get { return getTarget != getValue; }
    }

    public void Reset()
    {
        m_targetValue = 0;
        m_value = 0;
    }


    public void SetSpeed(float _speed)
    {
        m_fSpeed = Mathf.Abs(_speed);
    }

    public void SetTime(float _time)
    {
        
        m_fTime = _time;

        SetSpeed((m_targetValue - m_value) / m_fTime);
    }

    public void SetTarget(float _target)
    {
        m_targetValue = _target;

        // Value 0, target 30 and time 1.5 give a speed of 20 per second, so about 1.5 s of Update
        // calls reach 30.
        SetSpeed((m_targetValue - m_value) / m_fTime);
        if (m_targetValue > m_value)
        {
            m_movePlus = true;
        }
        else
        {
            m_movePlus = false;
        }
    }

    public float getValue
    {
        get { return m_value; }
    }

    public float getTarget
    {
        get { return m_targetValue; }
    }

    /// <summary>
    /// Speed and direction are not recomputed, so call SetTarget afterwards to get timing measured
    /// from the new start.
    /// </summary>
    public void SetValue(float _value)
    {
        m_value = _value;
    }

    public void Update()
    {
        if (m_targetValue == m_value)
            return;

        if (true == m_movePlus)
        {
            m_value += m_fSpeed*Time.deltaTime;

            // Clamping stops the last step from overshooting, so the value lands exactly on the
            // target and isMoveing turns false.
            if (m_targetValue < m_value)
            {
                m_value = m_targetValue;
            }

        }
        else
        {
            m_value -= m_fSpeed*Time.deltaTime;

            if (m_targetValue > m_value)
            {
                m_value = m_targetValue;
            }
        }
    }
}
