/*
 * Gives every threshold item of the measurement a new MeasurementIdentifier built from that
 * measurement, one fresh object per item, replacing whatever Identifier the item held.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;


namespace Ralsanex.FastReporter.Common
{
    public static class MeasurementSupportUtilities
    {
        public static void UpdateThresholdIdentifier(IMeasurement measurement)
        {
            foreach (ThresholdItem item in measurement.MeasurementThresholds)
            {
                item.Identifier = new MeasurementIdentifier(measurement);
            }
        }
    }
}
