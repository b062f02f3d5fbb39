using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olts.Cidm.OpmPower;
using Ralsanex.Olts.Cidm.OpmLoss;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Provides conversion operations between CIDM format and Kernos format.
    /// </summary>
    public static class Converter
    {
        #region " Methods "
        /// <summary>
        /// Converts optical data to an object serializable to JSON based on the CIDM Optical Measurement Data schema. 
        /// </summary>
        /// <returns>
        /// Optical Measurement representing the specified optical data, or null if the optical data type was not recognized or supported.
        /// </returns>
        public static object ToOpticalMeasurementJsonObject(OpticalData measurement)
        {
            // Only the first power-meter measure is converted; any further entries in PMMeasures
            // are ignored. An empty list yields null rather than an exception.
            if (measurement.PMMeasures.Count < 1)
            {
                return null;
            }

            // First, try OPM Power.
            var opmPowerOpticalMeasurement = OpmPowerConverter.ToOpticalMeasurement(measurement.PMMeasures[0]);
            // The order of attempts matters: a measure that both converters accept is always
            // returned as OPM Power, so OPM Loss is reached only when the power conversion returns
            // null.
            if (opmPowerOpticalMeasurement != null)
            {
                return opmPowerOpticalMeasurement;
            }

            // Next, try OPM Loss.
            var opmLossOpticalMeasurement = OpmLossConverter.ToOpticalMeasurement(measurement.PMMeasures[0]);
            if (opmLossOpticalMeasurement != null)
            {
                return opmLossOpticalMeasurement;
            }

            // Not recognized or supported.
            return null;
        }
        #endregion
    }
}
