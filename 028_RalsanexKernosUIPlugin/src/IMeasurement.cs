/*
 * Describes one measurement: its type, a reader object, its threshold set, its measurement state
 * and the plug service it belongs to.
 */
namespace Ralsanex.Kernos.UI.Plugin
{
    public interface IMeasurement
    {
        MeasurementType MeasurementType { get; set; }
        object MeasurementReaderObject { get; set; }
        MeasureThresholdObject MeasureThresholdInformation { get; set; }
        MeasureState Status { get; set; }
        IPlugService Service { get; set; }
    }
}
