using System;
using System.Xml.Serialization;
using Ralsanex.Kernos.Optical;

// Members the OLM model (207) reads and sets on the OTDR model, each in the class it belongs to.
namespace Ralsanex.Otdr
{
    public partial class SinglePulseTrace
    {
        /// <summary>The length (m) of the launch fiber before the link, which the trace's distances start after.</summary>
        public double LaunchFiberLength { get; set; }

        /// <summary>A copy to display: the trace with its samples (which its raw samples hold), whose event table the caller completes.</summary>
        public SinglePulseTrace CloneToDisplayTrace()
        {
            return (SinglePulseTrace)this.Clone();
        }
    }

    public partial class AcquisitionData
    {
        /// <summary>The summed samples before any correction; not kept once the trace is analysed.</summary>
        [XmlIgnore]
        public float[] RawSummedSamples { get; set; }
    }

    public partial class SubEvent
    {
        /// <summary>Free data a caller attaches to the sub-event, as to its physical event; not saved.</summary>
        [XmlIgnore]
        [field: NonSerialized]
        public object Tag { get; set; }
    }

    public partial class PhysicalFiberCharacteristics
    {
        /// <summary>Whether the fiber code is a single mode (mono mode) fiber.</summary>
        public static bool IsMonoModeFiber(FiberCode fiberCode)
        {
            return !new PhysicalFiberCharacteristics(1550e-9, fiberCode).IsMultiMode;
        }

        /// <summary>Whether the fiber code is a multimode fiber.</summary>
        public static bool IsMultiModeFiber(FiberCode fiberCode)
        {
            return new PhysicalFiberCharacteristics(1550e-9, fiberCode).IsMultiMode;
        }
    }
}

namespace Ralsanex.Otdr.Threshold
{
    public partial class MacrobendThreshold
    {
        /// <summary>Completes the wavelength pair with the other's where this one has none.</summary>
        public void Combine(MacrobendThreshold other)
        {
            if (other == null)
                return;
            this.FirstWavelength = this.FirstWavelength ?? other.FirstWavelength;
            this.SecondWavelength = this.SecondWavelength ?? other.SecondWavelength;
        }
    }
}

namespace Ralsanex.Otdr.Threshold.Standard
{
    public partial class ThresholdValueCollection
    {
        /// <summary>
        /// Whether a value of the fiber type (a value of no fiber type counts for every one) is enabled at one of the
        /// wavelengths (m); global values (of any wavelength) count when includeGlobal is true.
        /// </summary>
        public bool IsAnyApplicable(FiberTypes fiberTypes, Ralsanex.Otdr.Value.Wavelength[] wavelengths, bool includeGlobal)
        {
            foreach (ThresholdValue value in this)
            {
                if (value == null || !value.IsEnabled)
                    continue;
                if (fiberTypes != FiberTypes.None && value.FiberTypes != FiberTypes.None && (value.FiberTypes & fiberTypes) == 0)
                    continue;
                if (value.Wavelength.IsAny)
                {
                    if (includeGlobal)
                        return true;
                    continue;
                }
                foreach (Ralsanex.Otdr.Value.Wavelength wavelength in wavelengths)
                {
                    if (value.Wavelength == wavelength)
                        return true;
                }
            }
            return false;
        }
    }
}
