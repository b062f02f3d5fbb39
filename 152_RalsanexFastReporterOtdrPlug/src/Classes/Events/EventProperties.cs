/*
 * Holds a reference measurement and a main measurement in static properties shared across the
 * event code.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    internal static class EventProperties
    {
        public static Ralsanex.FastReporter.ContractLayer.IMeasurement ReferenceMeasurement { get; set; }
        public static Ralsanex.FastReporter.ContractLayer.IMeasurement MainMeasurement { get; set; }
    }
}
