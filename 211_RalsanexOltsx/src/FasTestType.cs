namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Kind of test of a measurement: single-mode simplex or duplex, multimode duplex.
    /// </summary>
    public enum FasTestType
    {
        SingleModeSimplex,
        SingleModeDuplex,
        MultiModeDuplex,
    }
}
