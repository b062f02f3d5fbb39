/*
 * Common fields of a stored test result: category, type, time, link results and an overall
 * verdict, which defaults to NotDone.
 */
using Ralsanex.CalvaVel.App.Models.Enums;
using System;

namespace Ralsanex.CalvaVel.App.Models
{
    public class BaseTestResult
    {
        public string resultId { get; set; }
        public string TestCategory { get; set; }
        public DateTime? TestTime { get; set; }
        /// <summary>
        /// Null when there is no test time; otherwise converted to local time and printed in the
        /// current culture's general date/time pattern.
        /// </summary>
        public string FormattedTestTime => TestTime?.ToLocalTime().ToString("G");
        public string TestType { get; set; }
        public LinkResults LinkResults { get; set; }
        public MeasurementStatus GlobalVerdict { get; set; } = MeasurementStatus.NotDone;
    }
}
