namespace Ralsanex.Oltsx
{
    /// <summary>
    /// End of a PON link the main unit is closer to.
    /// </summary>
    public enum PonUnitCloserTo
    {
        Unspecified = 0,
        CO,
        Premises,
        // The names of the OLTS controls (212).
        NotSpecified = Unspecified, CentralOffice = CO,
    }
}
