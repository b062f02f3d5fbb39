/*
 * Derives an overall inspection verdict for a FIP measurement from its fibers' results and
 * translates it for the report layer. SetMeasurementStatus produces a model verdict,
 * ConvertVerdict maps it to the report enum, and GetStatus turns the report verdict into a
 * resource string.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer.Enums;
using System.Linq;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;

namespace Ralsanex.FastReporter.Probe.FIP500
{
    public static class FipStatusCalculation
    {
        /// <summary>
        /// Returns the status message for the verdict
        /// </summary>
        /// <param name="verdict"></param>
        /// <returns></returns>
        public static string GetStatus(Verdict verdict) => verdict switch
        {
            Verdict.Fail => Resources.StatusFail,
            Verdict.Pass => Resources.StatusPass,
            _ => Resources.StatusUnknown,
        };

        /// <summary>
        /// Set measurement status
        /// </summary>
        /// <param name="measurement"></param>
        /// <returns></returns>
        public static Com.Dorlerex.Models.Core.Verdict SetMeasurementStatus(OpticalMeasurement measurement)
        {
            var status = Com.Dorlerex.Models.Core.Verdict.Unknown;
            // A measurement that is not a FIP measurement, or has no fibers, stays Unknown. Fibers
            // must not be null.
            if (measurement.Measurement is FipMeasurement fipMeasurement && fipMeasurement.Fibers.Length != 0)
            {
                if (fipMeasurement.Fibers.All(a => a.Result == null))
                {
                    status = Com.Dorlerex.Models.Core.Verdict.Unknown;
                }
                else if (fipMeasurement.Fibers.Any(a => a.Result != null && a.Result.InspectionVerdict.Equals(Com.Dorlerex.Models.Core.Verdict.Refer)))
                {
                    status = Com.Dorlerex.Models.Core.Verdict.Refer;
                }
                else if (fipMeasurement.Fibers.All(a => a.Result != null && a.Result.InspectionVerdict.Equals(Com.Dorlerex.Models.Core.Verdict.Unknown)))
                {
                    status = Com.Dorlerex.Models.Core.Verdict.Unknown;
                }
                else
                {
                    status = Com.Dorlerex.Models.Core.Verdict.Pass;
                }
            }

            return status;
        }
        /// <summary>
        /// ConvertVerdict from Com to CR
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static Verdict ConvertVerdict(Com.Dorlerex.Models.Core.Verdict status)
        {
            return status switch
            {
                Com.Dorlerex.Models.Core.Verdict.Pass => Verdict.Pass,
                Com.Dorlerex.Models.Core.Verdict.Refer => Verdict.Fail,
                Com.Dorlerex.Models.Core.Verdict.Fail => Verdict.Undetermined,
                Com.Dorlerex.Models.Core.Verdict.Unknown => Verdict.Undetermined,
                Com.Dorlerex.Models.Core.Verdict.Noinspection => Verdict.Unknown,
                _ => Verdict.Undetermined,
            };
        }
    }
}
