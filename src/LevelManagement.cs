/*
 * Tracks experience and derives the level from it, one level per 1000 experience. Experience is
 * saved as an extra Int32 after the base class's JSON string.
 */
using System.IO;

public class LevelManagement : Management
{
    private int m_exp;
    private int m_level = 1;
    private int m_levelSection = 1000;

    public LevelManagement()
        : base()
    {
        m_version = 1;
    }

    public int getExp
    {
        get { return m_exp; }
    }
    public void SetExp(int _exp)
    {
        m_exp = _exp;
        // For example, 2500 experience gives 2500 / 1000 + 1 = level 3.
        m_level = (m_exp / m_levelSection) + 1;
    }

    public int getLevel
    {
        get { return m_level; }
    }

    public float getValue
    {
        // With 2500 experience at level 3, this gives 2500 / 3000 ≈ 0.83.
        get { return (float)getExp / (m_level * m_levelSection); }
    }
    public override void ReadDataDelegate(System.IO.BinaryReader br)
    {
        base.ReadDataDelegate(br);

        // Must read in the same order WriteDataDelegate writes: the JSON string first, then the
        // Int32.
        SetExp(br.ReadInt32());
    }
    public override void WriteDataDelegate(System.IO.BinaryWriter bw)
    {
        base.WriteDataDelegate(bw);

        bw.Write(m_exp);
    }

    public override void Init()
    {
    }

}
