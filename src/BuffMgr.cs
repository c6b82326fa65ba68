using System.Collections.Generic;

/// <summary>
/// The buffs on an entity, updated each frame by the entity. A buff that runs out is ended and
/// removed. The flags and amounts are what the HUD (UIBuffShow) and the level timer read; the size,
/// stop and speed buffs keep them up to date.
/// </summary>
public class BuffMgr
{
    private EntityBase m_owner;
    private List<BuffBase> m_buffList = new List<BuffBase>();

    public bool isBuffSizeing;
    public bool isBuffSizeing_alarm;
    public float buffSizeing_amount;

    public bool isMoveStop;
    public bool isMoveStop_alarm;
    public float buffMoveStop_amount;

    public bool isMoveSpeed;
    public bool isMoveSpeed_alarm;
    public float buffMoveSpeed_amount;

    public BuffMgr(EntityBase _owner)
    {
        m_owner = _owner;
    }

    public void AddBuff(BuffBase _buff)
    {
        if (null == _buff)
            return;

        m_buffList.Add(_buff);
        _buff.Begin();
    }

    public void Update()
    {
        // A buff is removed from the list before its End runs.
        for (int i = 0; i < m_buffList.Count; )
        {
            BuffBase buff = m_buffList[i];
            buff.Update();
            if (buff.isEnd)
            {
                m_buffList.RemoveAt(i);
                buff.End();
            }
            else
            {
                ++i;
            }
        }
    }

    /// <summary>
    /// Ends every buff at once, so each one undoes what it changed.
    /// </summary>
    public void ClearBuffList()
    {
        List<BuffBase> list = new List<BuffBase>(m_buffList);
        m_buffList.Clear();
        for (int i = 0; i < list.Count; ++i)
        {
            list[i].End();
        }
    }
}
