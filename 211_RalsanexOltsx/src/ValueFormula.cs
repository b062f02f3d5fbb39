namespace Ralsanex.Oltsx
{
    /// <summary>
    /// How the values of both directions of a bidirectional result are combined.
    /// </summary>
    public enum ValueFormula
    {
        Worst,
        Average,
        // The end-to-end and the dB formulas of the OLTS plug-in's link view and results (153).
        E2E,
        DB,
    }
}
