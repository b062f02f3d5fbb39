namespace Ralsanex.Oltsx
{
    /// <summary>
    /// How the values of both directions of a bidirectional result are combined.
    /// </summary>
    public enum ValueFormula
    {
        Worst,
        Average,
    }
}
