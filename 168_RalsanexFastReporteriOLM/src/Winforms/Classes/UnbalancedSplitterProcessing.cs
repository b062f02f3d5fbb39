using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.iOLM.Winforms.Classes
{
    internal class UnbalancedSplitterProcessing
    {
      
        /// <summary>
        /// Checks if the measurement is a custom measurement or 
        /// a OLM mesuremnt(which supports custom spplitter settting).
        /// OLM filter type which does not support the unbalanced spltrr type changi are. Bidirectional, custom ,multi mode
        /// </summary>
        internal static bool SupportCustomUnbalancedSplitter(IMeasurement measurement)
        {
            // Measurement types containing "BDR" count as splitter measurements here, as do those
            // with link elements in their topology.
            bool isSplitterMeasurement = measurement.MeasurementType.Contains("BDR") || IsUnbalancedSplitterMeasurement(measurement);

            // For non-config types the reader object must be an OlmMeasurement, otherwise false
            // is returned; multimode measurements are also
            // excluded in that branch.
            return 
                measurement.MeasurementType.Equals(Resources.MeasurementTypeIOLM_Config)is false 
                ? (isSplitterMeasurement is false && (measurement.MeasurementReaderObject as OlmMeasurement)?.IsMultiMode == false ) : (isSplitterMeasurement is false );
        }





        /// <summary>
        /// Check if the mement has unbalanced spliitter
        /// </summary>
        private static bool IsUnbalancedSplitterMeasurement(IMeasurement measurement)
        {
            // Non-OlmMeasurement readers, including null, are never treated as unbalanced-splitter
            // measurements.
            if (!(measurement.MeasurementReaderObject is OlmMeasurement olm))
                return false;

            // If Topology exists and has LinkElements, it's a splitter measurement
            if (olm.Topology?.LinkElements?.Count > 0)
            {
                return true;
            }

          
            return false;
        }

    }
}
