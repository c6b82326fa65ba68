/*
 * Time-limited product that gives a reward on purchase and again each time its period runs out,
 * measured in seconds. The start time is kept in ObscuredPrefs under the SKU.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class InappComponent_Timer : InappComponent
{
    protected long m_maxTime = 0;
    protected bool m_isHave = false;
    

    public InappComponent_Timer(string _sku, eCOST_TYPE _costType, long _amount, long _maxTime , long _money)
        : base(_sku, _costType , _amount, _money )
    {
        m_maxTime = _maxTime;
    }

    public override void OnRetrieveProductsFinised(string _sku)
    {
        m_isHave = true;
    }

    public override void OnProductPurchased(string _sku)
    {
        m_isHave = true;

        ReceiveReward();
        SaveStartTime();
    }

    /// <summary>
    /// Once the product is owned, each Update checks the period; when it has run out, the reward is
    /// given and the period restarts from now.
    /// </summary>
    public override void Update()
    {
        if(!m_isHave)
        {
            return;
        }

        var remainTime = GetRemainTime();

        if(remainTime <= 0)
        {
            ReceiveReward();
            SaveStartTime();
        }
    }

    public override string GetDest()
    {
        return string.Format(XcSingleton<TableMgr>.Instance.stringTable.GetText(1335), MathUtil.GetHour((int)m_maxTime));
    }

    public override bool IsHaveInven()
    {
        return m_isHave;
    }

    public override long GetRemainTime()
    {
        long loadLong = ObscuredPrefs.GetLong(getSku);

        // Subtracts the elapsed seconds from the period: with m_maxTime 3600 and a start 1000
        // seconds ago this returns 2600, and it goes negative once overdue.
        return m_maxTime - (DateTime.Now.Ticks - loadLong) / TimeSpan.TicksPerSecond;
    }

    public void SaveStartTime()
    {
        ObscuredPrefs.SetLong(getSku , DateTime.Now.Ticks );
        ObscuredPrefs.Save();
    }
}
