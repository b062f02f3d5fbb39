/*
 * Carries the launch, span and receive fiber lengths, a measurement and a set of flags for a
 * span-by-distance change. It is a plain bag of settable properties with no logic, so unset
 * lengths read as 0 and unset flags as false.
 */
using Ralsanex.FastReporter.ContractLayer;
using System.Runtime.CompilerServices;

namespace Ralsanex.FastReporter.OtdrPlug.Supporting_Classes
{
    public class ChangeSpanByDistanceHelper
    {
        #region [Public]

        public double LaunchFiberLength { get; set; }

        public double SpanLength { get; set; }

        public double ReceiveFiberLength { get; set; }

        public bool IsSpanLength { get; set; }

        public IMeasurement Measurement { get; set; }

        public bool IsFileOriginError { get; set; }

        public bool IsSpanLocationError { get; set; }

        public bool IsSpanStartEndAtSameLocation { get; set; }

        public bool IsLauchFiberLengthChanged { get; set; }

        public bool IsTraceAnalysisNeeded { get; set; }

        public bool IsSettingSpanStartError { get; set; }

        public bool IsSettingSpanEndError { get; set; }

        #endregion
    }
}
