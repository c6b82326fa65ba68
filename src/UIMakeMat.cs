/*
 * One material slot in the crafting dialog; it stores the required material and opens only when
 * that data is not null, otherwise keeping its prior open state.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMakeMat : UIDlgActiveBase {
    public Image     imgBack;
    public Image     imgIcon;
    public Text      textNeedCount;
    public Text      textName;

    public MakeMatData  m_makeMatData;

    public virtual void Open(MakeMatData _data)
    {
        m_makeMatData = _data;
        if(m_makeMatData == null)
        {
            return;
        }
        base.Open();
    }

    public override void Reset()
    {
        base.Reset();
    }
}
