namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Action of the fiber mapper of a test configuration (stored as a byte).
    /// </summary>
    public enum MapperAction
    {
        None,
    }
}
