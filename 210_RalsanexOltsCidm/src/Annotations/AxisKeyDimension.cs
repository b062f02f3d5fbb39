namespace Ralsanex.Kernos.Annotations
{
    // Written from its callers (the CIDM data model of this part): no part declares the annotations namespace.

    /// <summary>
    /// Dimension of the key of a table axis of the exchange data model (what the index of a collection stands for).
    /// </summary>
    public enum AxisKeyDimension
    {
        Item,
        List,
        Type,
        Time,
        Sample,
        Length,
        Wavelength,
        Frequency,
        Phase,
        PowerRatio,
        UnitCode,
    }
}
