/*
 * Extends the optical measurement base with two settable lists, zone thresholds and fiber results,
 * and passes its constructor arguments to the base unchanged.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Olts.Optical;
using Ralsanex.FastReporter.Probe;
using Ralsanex.FastReporter.Probe.FIP500.Thresholds;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Probe.Classes
{
    internal class BaseFipMeasurement : BaseOpticalMeasurement
    {
        public BaseFipMeasurement(ITestFile testFile, IApplicationSetting applicationSetting, IMatchingService matchingService)
            : base(testFile, applicationSetting, matchingService)
        {
        }

        /// <summary>
        /// Starts as null until assigned, so readers must check before iterating.
        /// </summary>
        public List<ZoneThresholds> ZoneThresholds { get; set; }

        /// <summary>
        /// Also starts as null until assigned.
        /// </summary>
        public List<FiberResult> FiberResults{ get; set; }
    }
}
