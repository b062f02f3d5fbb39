namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Thresholds are shown per wavelength or per measurement.
    /// </summary>
    public enum DisplayThresholdType
    {
        PerWavelength,
        PerMeasurement,
        // Modes an Excel template names in its configuration sheet (DisplayThresholds).
        SingleValue,
        SNR,
        Fixed
    }
}
