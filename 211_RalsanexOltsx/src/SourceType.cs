namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Type of a light source (stored as a byte).
    /// </summary>
    public enum SourceType
    {
        Unknown,
    }
}
