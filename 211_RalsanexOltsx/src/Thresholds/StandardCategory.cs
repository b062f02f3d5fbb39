namespace Ralsanex.Oltsx.Thresholds
{
    /// <summary>
    /// Category of a standard: a cabling standard or an application standard.
    /// </summary>
    public enum StandardCategory
    {
        None = -1,
        Cabling = 0,
        Application = 1,
    }
}
