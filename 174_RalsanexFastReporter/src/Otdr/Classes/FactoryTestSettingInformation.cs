/*
 * Gathers an OTDR trace's factory test settings into read-only properties that only the
 * constructor fills: Ior, backscatter, helix factor, detection thresholds, fiber size and splitter
 * detection. The constructor resolves one single-pulse trace, either the trace itself or the AB
 * trace of a bidirectional trace, and reads every value from it. GetFiberSizeValue turns that
 * trace's fiber code into a core-size text.
 */
using Ralsanex.Kernos.Optical;

namespace Ralsanex.FastReporter.Otdr.Classes
{
    public sealed class FactoryTestSettingInformation
    {
        public double Ior { get; }

        public double BackScatter { get; }

        public double HelixFactor { get; }

        public double SpliceLossThreshold { get; }

        public double ReflectanceThreshold { get; }

        public double EndOfFiberThreshold { get; }

        public string FiberSize { get; }

        public bool SplitterLossDetection { get; }

        public double SplitterLossDetectionThresholds { get; }

        /// <summary>
        /// If the trace is neither kind, or a bidirectional trace has no AB trace, no property is
        /// set and all keep their defaults: zero, false and a null FiberSize.
        /// </summary>
        public FactoryTestSettingInformation(Measure trace)
        {
            Ralsanex.Otdr.SinglePulseTrace singlePulseTrace = null;

            if (trace is Ralsanex.Otdr.SinglePulseTrace traces)
            {
                singlePulseTrace = traces;
            }
            else
            {
                if (trace is Ralsanex.Otdr.BidirectionalTrace bidirectionalTrace)
                {
                    singlePulseTrace = (Ralsanex.Otdr.SinglePulseTrace)bidirectionalTrace.TraceAB;
                }
            }

            if (singlePulseTrace != null)
            {
                // Ior, backscatter and helix factor come from the first
                // PhysicalFiberCharacteristics entry only.
                Ior = singlePulseTrace.PhysicalFiberCharacteristics[0].Ior;

                BackScatter = singlePulseTrace.PhysicalFiberCharacteristics[0].Rbs;

                HelixFactor = singlePulseTrace.PhysicalFiberCharacteristics[0].HelixFactor;

                SpliceLossThreshold = singlePulseTrace.EventDetectionThresholds.SpliceLoss;

                ReflectanceThreshold = singlePulseTrace.EventDetectionThresholds.Reflectance;

                // Traces of type MWM or MWMLost take the WDM end-of-fiber threshold; every other
                // trace type takes the plain one.
                if (singlePulseTrace.TraceType == Ralsanex.Otdr.OtdrTraceType.MWM || singlePulseTrace.TraceType == Ralsanex.Otdr.OtdrTraceType.MWMLost)
                {
                    EndOfFiberThreshold = singlePulseTrace.EventDetectionThresholds.EndOfFiberWDM;
                }
                else
                {
                    EndOfFiberThreshold = singlePulseTrace.EventDetectionThresholds.EndOfFiber;
                }

                // The resolved single-pulse trace is passed, so a bidirectional trace gets the
                // fiber size of its AB trace like its other settings.
                FiberSize = GetFiberSizeValue(singlePulseTrace);

                SplitterLossDetection = singlePulseTrace.EventDetectionThresholds.SplitterDetection;

                SplitterLossDetectionThresholds = singlePulseTrace.EventDetectionThresholds.SplitterDetectionThreshold;
            }
        }

        /// <summary>
        /// A trace that is not single-pulse has neither fiber characteristics nor a unit to read,
        /// so it gives an empty string.
        /// </summary>
        private static string GetFiberSizeValue(Measure trace)
        {
            var fiberSize = string.Empty;
            Ralsanex.Otdr.SinglePulseTrace iTrace = null;
            Ralsanex.Otdr.PhysicalFiberCharacteristics physicalFiberCharacteristic = null;

            if (trace is Ralsanex.Otdr.SinglePulseTrace traces)
            {
                iTrace = traces;
                physicalFiberCharacteristic = iTrace.FirstPhysicalFiberCharacteristics;
            }

            // The first fiber characteristics decide whenever their code is a defined FiberCode
            // value. A defined code outside the listed cases gives an empty string without trying
            // the unit.
            if ((physicalFiberCharacteristic != null) && (System.Enum.IsDefined(typeof(FiberCode), physicalFiberCharacteristic.FiberCode)))
            {
                switch (physicalFiberCharacteristic.FiberCode)
                {
                    // The G652, G654, G655, G656 and G657 codes all map to "9 µm" and MultiMode50
                    // maps to "50 µm"; for example, G655 gives "9 µm".
                    case FiberCode.G652:
                    case FiberCode.G657:
                        fiberSize = "9 µm";
                        break;

                    case FiberCode.MultiMode50:
                        fiberSize = "50 µm";
                        break;

                    case FiberCode.G654:
                    case FiberCode.G655:
                    case FiberCode.G656:
                        fiberSize = "9 µm";
                        break;
                    default:
                        fiberSize = string.Empty;
                        break;
                }
            }
            else
            {
                // This fallback uses UnitA's fiber code when UnitA is module information. Codes
                // not listed, defined or not, reach the default case and give an empty string.
                if (iTrace != null)
                {
                    if (iTrace.UnitA is Ralsanex.Otdr.ModuleInformation moduleInformation)
                    {
                        switch (moduleInformation.FiberCode)
                        {
                            case FiberCode.G652:
                            case FiberCode.G657:
                                fiberSize = "9 µm";
                                break;

                            case FiberCode.MultiMode50:
                                fiberSize = "50 µm";
                                break;

                            case FiberCode.G654:
                            case FiberCode.G655:
                            case FiberCode.G656:
                                fiberSize = "9 µm";
                                break;
                            default:
                                fiberSize = string.Empty;
                                break;
                        }
                    }
                }
            }

            return fiberSize;
        }
    }
}
