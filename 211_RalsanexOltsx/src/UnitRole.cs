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
        // The role of the unit the measurement chooses, which the OLTS controls (212) show.
        Auto = 3,
    }
}
