namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Whether a value is a power unit.
    /// </summary>
    public enum UnitType
    {
        None,
        PowerUnit,
        VALUE,
        // The PPM/OPM plug-in's (154) power thresholds (OPM, PM, PX, OLM standard) are in power units.
        Opm = PowerUnit, Pm = PowerUnit, Power = PowerUnit, PowerMeasurement = PowerUnit, Standard = PowerUnit,
        UMM_PX = PowerUnit
    }
}
