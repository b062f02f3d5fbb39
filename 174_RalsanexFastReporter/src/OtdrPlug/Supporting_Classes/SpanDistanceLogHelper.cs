/*
 * Carries one measurement's span start and end, its fiber lengths, minimum allowed launch and
 * receive lengths and an AXS flag. Every length starts as NaN, so a value that was never filled
 * reads as NaN rather than 0. TotalLength is a public field, unlike the properties around it.
 */
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.OtdrPlug.Supporting_Classes
{
    public class SpanDistanceLogHelper
    {
        public IMeasurement Measurement { get; set; }

        public double SpanStart { get; set; } = double.NaN;

        public double SpanEnd { get; set; } = double.NaN;

        public double TotalLength = double.NaN;

        public double AbsoluteLength { get; set; } = double.NaN;

        public double LaunchFiberLength { get; set; } = double.NaN;

        public double EndOfFiber { get; set; } = double.NaN;

        public double ReceiveFiberLength { get; set; } = double.NaN;

        public double SpanLength { get; set; } = double.NaN;

        public double MinimumAllowedLaunchFiberLength { get; set; } = double.NaN;

        public double MinimumAllowedReceiveFiberLength { get; set; } = double.NaN;

        public bool IsAxsMeasurement { get; set; }
    }
}
