namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Type of an element of a link (stored as a byte).
    /// </summary>
    public enum LinkElementType
    {
        Unknown,
    }
}
