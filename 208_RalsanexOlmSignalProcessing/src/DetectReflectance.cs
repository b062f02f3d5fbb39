// The reflectance detector of DetectEvents.Detect and of ExternalDebugSignalProcessing, declared nowhere: written from
// its callers after DetectSplice, on the reflectance pass of Detection that DetectUsingMeasuredNoise runs.
using System;

using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    internal class DetectReflectance
    {
        private float[] seuil;                 // Threshold, in dB
        private float[] filterDiff;            // Filtered difference, in dB
        private float[] filter;                // Filtered signal, in dB
        private int nptsFilt_1;                // Filter width of the last pass
        private readonly Detection detection;
        private TraceLayerForAnalysis traceLayerForAnalysis;

        internal float[] Seuil { get { return seuil; } }
        internal float[] FilterDiff { get { return filterDiff; } }
        internal float[] Filter { get { return filter; } }
        internal int NptsFilt_1 { get { return nptsFilt_1; } }

        internal DetectReflectance(int nPtsDataMax)
        {
            seuil = new float[nPtsDataMax];
            filterDiff = new float[nPtsDataMax];
            filter = new float[nPtsDataMax];
            detection = new Detection(nPtsDataMax);
        }

        /// <summary>
        /// Detects the reflections of the current gain mode with the filter of the given index (0 is the narrowest, each
        /// next one three times wider) and inserts them in the layer's event table.
        /// </summary>
        internal void Detect(TraceLayerForAnalysis traceLayerForAnalysisToUse, int filterIndex)
        {
            traceLayerForAnalysis = traceLayerForAnalysisToUse;
            AcquisitionData acqData = traceLayerForAnalysis.AcquisitionData;
            detection.Set(traceLayerForAnalysis);

            // The reflection width is twice the Fresnel width (1 / (2 pi B)), never fewer than 4 samples.
            double fresnelReflWidthSec = 1.0 / (2.0 * Math.PI * acqData.Bandwidth);
            int tMin = Math.Max(4, (int)Math.Round(2.0 * fresnelReflWidthSec / acqData.DeltaT));
            tMin *= (int)Math.Pow(3, filterIndex);
            int nbrSamplesInPulseWidth = (int)Math.Round(acqData.NominalPulseWidth / acqData.DeltaT);
            int deltaT = Math.Max(Math.Min(nbrSamplesInPulseWidth, 3 * tMin), tMin / 2);
            nptsFilt_1 = tMin;

            // The smallest peak taken for a reflection: larger for multimode traces, shrinking with the pulse width.
            bool multimode = acqData.SpeckleNoiseFor10nsPulse > 0.0501;
            double minReflectionPeak = (multimode ? 0.0471 : 0.0183) / Math.Sqrt(acqData.NominalPulseWidth / 1e-8) + (multimode ? 0.0046 : 0.00277);
            float std = multimode ? 8.0f : 6.0f;

            PhysicalEventCollection peaks = detection.DetectionPassReflectance(tMin, 0, deltaT, minReflectionPeak, 0, traceLayerForAnalysis.Samples.Length - 1, std);
            foreach (PhysicalEvent peak in peaks)
            {
                traceLayerForAnalysis.InsertEvent(peak);
            }

            Array.Copy(detection.FilterdB, filter, Math.Min(filter.Length, detection.FilterdB.Length));
            Array.Copy(detection.FilterDiffdB, filterDiff, Math.Min(filterDiff.Length, detection.FilterDiffdB.Length));
            Array.Copy(detection.SeuildB, seuil, Math.Min(seuil.Length, detection.SeuildB.Length));
        }

        /// <summary>
        /// A saturated reflection is followed by the receiver's recovery: its end is moved to the lowest sample of the
        /// following two Fresnel widths (before the next event), so the recovery is not taken for an event.
        /// </summary>
        internal void SkipApdProtection()
        {
            if (traceLayerForAnalysis == null)
            {
                return;
            }

            float[] samples = traceLayerForAnalysis.Samples;
            double saturationLevel = traceLayerForAnalysis.AcquisitionData.SaturationLevel;
            int nptsFresnel = traceLayerForAnalysis.GetNbrSamplesInFresnel(traceLayerForAnalysis.AcquisitionData);
            PhysicalEventCollection events = traceLayerForAnalysis.PhysicalEvents;

            for (int i = 0; i < events.Count; i++)
            {
                PhysicalEvent physicalEvent = events[i];
                if (physicalEvent.Type != EventType.Reflection || physicalEvent.CursorBIndex >= samples.Length - 1 ||
                    DspTools.Max(samples, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex) <= saturationLevel)
                {
                    continue;
                }

                int end = Math.Min(samples.Length - 1, physicalEvent.CursorBIndex + 2 * nptsFresnel);
                if (i + 1 < events.Count)
                {
                    end = Math.Min(end, events[i + 1].CursorAIndex - 1);
                }

                int posMin = physicalEvent.CursorBIndex;
                for (int k = physicalEvent.CursorBIndex + 1; k <= end; k++)
                {
                    if (samples[k] < samples[posMin])
                    {
                        posMin = k;
                    }
                }

                physicalEvent.CursorBIndex = posMin;
            }
        }
    }
}
