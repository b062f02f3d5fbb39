/*
 * Bundles a splitter value string, the allowed range taken from
 * ValueRange.SplitterDetectionThreshold, and two bounds computed from the given measurements. All
 * of these are set once in the constructor and are read-only after that.
 */
using Ralsanex.FastReporter.ContractLayer;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OtdrPlug
{
    internal class SplitterDetectionValues
    {
        public SplitterDetectionValues(string splitterValue, List<IMeasurement> measurements) {
            SplitterValue = splitterValue;
            MinValue = ValueRange.SplitterDetectionThreshold.MinAllowedValue;
            MaxValue = ValueRange.SplitterDetectionThreshold.MaxAllowedValue;
            // These bounds are calculated only once, so later changes to the measurements'
            // thresholds do not show up here.
            MinEndOfFiberDetectionValue = SplitterDetection.BuildMinEndOfFiberDetection(measurements);
            MaxSpliceLossDetectionValue = SplitterDetection.BuildMaxSpliceLossDetection(measurements);
        }

        internal string SplitterValue { get; }

        internal double MinValue { get; }

        internal double MaxValue { get; }

        internal double MaxSpliceLossDetectionValue { get; }

        internal double MinEndOfFiberDetectionValue { get; }
    }
}
