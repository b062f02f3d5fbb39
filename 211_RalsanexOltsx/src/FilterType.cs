namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Filter of an acquisition (stored as a byte).
    /// </summary>
    public enum FilterType
    {
        None,
    }
}
