/*
 * Holds the test settings taken from one single-pulse trace and its physical fiber
 * characteristics, each copied once into a read-only property when the object is built. The values
 * are the index of refraction, backscatter, helix factor, detection thresholds, a caller-supplied
 * macrobend threshold and a fiber size string.
 */
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.Otdr.AXS
{
    internal sealed class FileTestSettingsInformation
    {
        public double Ior { get; }
        public double BackScatter { get; }
        public double HelixFactor { get; }
        public double SpliceLossThreshold { get; }
        public double ReflectanceThreshold { get; }
        public double EndOfFiberThreshold { get; }
        public double MacrobendDetectionThreshold { get; }
        public string FiberSize { get; }

        internal FileTestSettingsInformation(SinglePulseTrace singlePulseTrace, PhysicalFiberCharacteristics physicalFiberCharacteristics, double macrobendDetectionThreshold)
        {
            // If either source is null, nothing is copied and no exception is thrown: the numeric
            // properties stay 0 and FiberSize stays null.
            if (singlePulseTrace == null || physicalFiberCharacteristics == null)
                return;
          
            this.Ior = physicalFiberCharacteristics.Ior;
            this.BackScatter = physicalFiberCharacteristics.Rbs;
            this.HelixFactor = physicalFiberCharacteristics.HelixFactor;
            this.SpliceLossThreshold = singlePulseTrace.EventDetectionThresholds.SpliceLoss;
            this.ReflectanceThreshold = singlePulseTrace.EventDetectionThresholds.Reflectance;
            this.MacrobendDetectionThreshold = macrobendDetectionThreshold;
            // CWDM and DWDM traces use the WDM end-of-fiber threshold, and every other trace type
            // uses the standard one.
            this.EndOfFiberThreshold = (singlePulseTrace.TraceType == OtdrTraceType.Cwdm || singlePulseTrace.TraceType == OtdrTraceType.Dwdm)
                ? singlePulseTrace.EventDetectionThresholds.EndOfFiberWDM : singlePulseTrace.EventDetectionThresholds.EndOfFiber;
            // Fiber size is derived from the characteristics by the shared OTDR/OLM summary
            // helper, not read from the trace.
            this.FiberSize = OtdrOlmSummaryInformation.GetFiberSizeFromOtdrParameters(physicalFiberCharacteristics);
        }
    }
}
