namespace Ralsanex.Ppm.Data
{
    /// <summary>
    /// Measurement Type
    /// </summary>
    public enum MeasurementType
    {
        /// <summary>
        /// Zero is Undefined, so an unset field never reads as Power or Loss.
        /// </summary>
        Undefined = 0,
        Power = 1,
        Loss = 2,
    }
}
