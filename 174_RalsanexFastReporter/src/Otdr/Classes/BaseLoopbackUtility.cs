/*
 * Decides whether a measurement's trace was extracted from a loopback measurement.
 */
namespace Ralsanex.FastReporter.Otdr.Classes
{
    public class BaseLoopbackUtility
    {
        /// <summary>
        /// A single-pulse trace answers through its own LoopbackExtract flag, and a bidirectional
        /// trace answers through its AB trace. A null AB trace or any other kind of reader object
        /// gives false.
        /// </summary>
        public static bool IsLoopBackGeneratedMeasurement(ContractLayer.IMeasurement measurement)
        {
            bool isDerivedFromLoopback = false;

            if (measurement.MeasurementReaderObject is Ralsanex.Otdr.SinglePulseTrace singlePulseTrace)
            {
                if (singlePulseTrace.LoopbackExtract)
                {
                    isDerivedFromLoopback = true;
                }
            }
            else
            {
                if (measurement.MeasurementReaderObject is Ralsanex.Otdr.BidirectionalTrace bidirectionalTrace)
                {
                    Ralsanex.Otdr.SinglePulseTrace ab = (Ralsanex.Otdr.SinglePulseTrace)bidirectionalTrace.TraceAB;
                    if (ab != null && ab.LoopbackExtract)
                    {
                        isDerivedFromLoopback = true;
                    }
                }
            }
            return isDerivedFromLoopback;
        }
    }
}
