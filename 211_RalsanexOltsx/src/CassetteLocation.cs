namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Location of a cassette in the link of a test configuration (stored as a byte).
    /// </summary>
    public enum CassetteLocation
    {
        None,
    }
}
