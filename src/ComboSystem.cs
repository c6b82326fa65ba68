/*
 * Keeps a combo count and turns it into a damage percent.
 */
using UnityEngine;

public class ComboSystem
{

    public int m_comboCount;

    public void Clear()
    {
        SetComboCount(0);
    }

    public void SetComboCount(int _combo)
    {
        m_comboCount = _combo;
    }

    public int getComboCount { get { return m_comboCount; } }

    public int GetDamage()
    {
        // Adds 10 for every full three hits, so a combo of 7 gives 100 + 2 × 10 = 120.
        return 100 + m_comboCount / 3 * 10;
    }
}
