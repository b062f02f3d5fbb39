using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.ContractLayer;
using Verdict = Com.Dorlerex.Models.Core.Verdict;

namespace Ralsanex.FastReporter.Probe.FIP500
{
    /// <summary>
    /// Operations on FIP-500 (JSON) measurements shared by the FIP plug-in's pages.
    /// </summary>
    public static class FipCommonOperations
    {
        /// <summary>
        /// The connector's verdict: the global verdict the file gives, else the one its fibres' results make (see
        /// <see cref="FipStatusCalculation.SetMeasurementStatus"/>); Unknown for a measurement that holds no FIP-500 data.
        /// </summary>
        public static Verdict GetGlobalVerdict(IMeasurement measurement)
        {
            if (!(measurement?.MeasurementReaderObject is OpticalMeasurement opticalMeasurement))
            {
                return Verdict.Unknown;
            }

            return opticalMeasurement.GlobalVerdict != Verdict.None
                ? opticalMeasurement.GlobalVerdict
                : FipStatusCalculation.SetMeasurementStatus(opticalMeasurement);
        }
    }
}
