/*
 * After Open, counts up from zero to a maximum time. Each update fills the gauge by elapsed over
 * max and prints the remaining seconds. It stops on its own once the time passes the maximum, and
 * Stop empties the gauge.
 */
using UnityEngine;
using UnityEngine.UI;

//게이지 바
public class UITimeBar : UIGaugeBar
{
    float m_time = 0.0f;
    bool m_isDoing = false;

    float m_maxTime = 1.0f;

    #region MyRegion
    public bool isDoing
    {
        get { return m_isDoing; }
    }
    #endregion

    public virtual void Open(float _maxTime)
    {
        base.Open();

        m_maxTime = _maxTime;
        m_time = 0.0f;
        m_isDoing = true;
    }

    public override void Reset()
    {
        base.Reset();
    }

    public virtual void Stop()
    {
        SetValue(0.0f);
        m_isDoing = false;
    }

    protected override void UpdateLogic()
    {
        base.UpdateLogic();

        if (m_isDoing)
        {
            m_time += Time.deltaTime;

            if (m_time > m_maxTime)
            {
                m_isDoing = false;
            }

            // A zero or negative maximum is replaced with 1 before the division.
            if (0.0f >= m_maxTime)
            {
                m_maxTime = 1.0f;
            }

            SetValue(m_time / m_maxTime);
            SetTimeValue(m_maxTime - m_time);
        }
    }
}
