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
        // The PPM350D measurement types the PPM/OPM plug-in's configuration editor (154) names: power or loss, each with
        // reflectance.
        PowerAndReflectance = 3,
        LossAndReflectance = 4,
    }
}
