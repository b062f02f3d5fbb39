namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Role of the unit a result was measured from.
    /// </summary>
    public enum UnitRole
    {
        Main,
        Remote,
        PonA,
    }
}
