/*
 * Summary of a fast-monitoring test: category, type, time, fault status and a deviation verdict
 * that defaults to NotDone. Its time formatting matches BaseTestResult, but it is not derived from
 * it.
 */
using Ralsanex.CalvaVel.App.Models.Enums;
using System;

namespace Ralsanex.CalvaVel.App.Models
{
    public class FastMonitoringTestResult
    {
        public string TestCategory { get; set; }
        public string TestType { get; set; }
        public DateTime? TestTime { get; set; }
        public string FormattedTestTime => TestTime?.ToLocalTime().ToString("G");
        public FaultStatus FaultStatus { get; set; }
        /// <summary>
        /// Nullable, so an unset fault flag is distinct from false.
        /// </summary>
        public bool? HasFault { get; set; }
        public MeasurementStatus GlobalDeviationVerdict { get; set; } = MeasurementStatus.NotDone;
    }
}
