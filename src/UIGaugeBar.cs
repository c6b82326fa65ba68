/*
 * A dialog with a fill image and a seconds label. SetValue writes a fill amount, and SetTimeValue
 * prints the time rounded to whole seconds; for example, 2.6 becomes "3s".
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGaugeBar : UIDlgActiveBase
{
    public Image imgTimeBar = null;
    public Text textTimeShow = null;

    public void SetValue(float _value)
    {
        if (null != imgTimeBar)
        {
            imgTimeBar.fillAmount = _value;
        }
    }

    public void SetTimeValue(float _time)
    {
        if (null != textTimeShow)
        {
            textTimeShow.text = string.Format("{0:0}s", _time);
        }
    }

    #region UIDlgActiveBase
    public override void Open()
    {
        base.Open();
    }

    public override void Reset()
    {
        base.Reset();
    }

    protected override void UpdateLogic()
    {
        base.UpdateLogic();
    }
    #endregion
}
