using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Combines the HRD acquisitions of a line measurement into one trace normalized on the
    /// internal reference element. The stitch itself is the one of
    /// <see cref="Monitoring.HrdTraceNormalization"/>, which works on a single reference event.
    /// </summary>
    public static class HrdTraceNormalization
    {
        /// <summary>
        /// Normalizes the acquisitions on the reference element's event at their wavelength and
        /// stitches their gain modes into one acquisition.
        /// </summary>
        public static AcquisitionData CombineHrdAcqDatas(AcquisitionDataCollection traces, LinkElement referenceElement)
        {
            // The element holds one internal event per laser: the one closest to the acquired
            // wavelength is the reference.
            OlmPhysicalEvent olmEvent = referenceElement.PhysicalEvents.FindByWavelength(traces[0].NominalWavelength, false);
            PhysicalEvent referenceEvent = olmEvent.PhysicalEvent;

            bool hasNormal = false, hasNegative = false;
            foreach (AcquisitionData acqData in traces)
            {
                hasNormal |= (GainMode)acqData.GainMode == GainMode.Normal;
                hasNegative |= (GainMode)acqData.GainMode == GainMode.Low;
            }
            if (hasNormal && hasNegative)
            {
                return new Monitoring.HrdTraceNormalization().CombineHrdAcqDatas(traces, referenceEvent);
            }

            // With a single gain mode there is nothing to stitch: the first acquisition is
            // normalized on the reference and stands alone.
            AcquisitionData single = traces[0];
            if ((GainMode)single.GainMode == GainMode.Normal)
            {
                Monitoring.HrdTraceNormalization.NormalizeHrdAcqDataWithInternalReflectance(single, referenceEvent);
            }
            return single;
        }
    }
}
