namespace Axlib.Applications.Data
{
    /// <summary>
    /// Trap kinds; the value is the itm_att of a trap's monster record.
    /// </summary>
    public static class MOB_TRAP
    {
        public enum _trap
        {
            volcrock = 1,
            electricball,
            heart,
            poisonmoss,
        }
    }
}
