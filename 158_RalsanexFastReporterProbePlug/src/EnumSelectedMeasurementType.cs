namespace Ralsanex.FastReporter.ProbePlug
{
    /// <summary>
    /// Which measurement the selection dialog picks: the main measurement of the selection or the reference one.
    /// </summary>
    internal enum EnumSelectedMeasurementType
    {
        Main,
        Reference
    }
}
