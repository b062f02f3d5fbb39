namespace Ralsanex.Opm.Measurements
{
    /// <summary>
    /// Design choice on how to measure, measure the power or measure the loss compared to a reference
    /// </summary>
    public enum MeasurementType
    {
        /// <summary>
        /// Zero means unset; devices measure Power or Loss.
        /// </summary>
        Undefined = 0,
        Power,
        Loss,
        Cidm
    }
}
