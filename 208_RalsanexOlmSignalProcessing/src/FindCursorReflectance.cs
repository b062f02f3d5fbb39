/*
 * Refines and validates the reflective events of an analysed trace. Each entry point edits the
 * trace's shared PhysicalEvents list in place: it moves CursorA and CursorB, retypes events, adds
 * or removes sub-events, and splits, merges or deletes whole events. Cursors are placed by fitting
 * straight lines (the Lsa instances) to the backscatter before or after an event, then finding
 * where the samples leave or rejoin that line. Measure, MeasureAndRemove and VerifyMerged end with
 * MeasureValue, which recomputes the peak index stored in each event's Tag and the loss from the
 * final cursors. The lsa field is refit by most methods, so its fit is only meaningful between a
 * Fit call and the ValueFit calls that follow it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Kernos;

using Ralsanex.Otdr;
using Ralsanex.Otdr.Settings;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Tools;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Class containing all functions needed to compute the find cursor
    /// for reflectance event.
    /// </summary>
    internal class FindCursorReflectance
    {
        #region Attribut(s) Prive(s)

        /// <summary>
        /// Instance of LSA.
        /// </summary>
        private readonly Lsa lsa = new Lsa();

        /// <summary>
        /// Instance of LSA.
        /// </summary>
        private readonly Lsa lsaBb = new Lsa();

        /// <summary>
        /// Trace at the detection layer
        /// </summary>
        internal readonly TraceLayerForAnalysis trc;

        /// <summary>
        /// Event Analysis Settings
        /// </summary>
        internal readonly EventAnalysisSettings eventAnalysisSettings;

        /// <summary>
        /// The trace measurements.
        /// </summary>
        private readonly TraceMeasurements traceMeasurements;


        #endregion Les Attributs

        #region Les Constructeurs

        /// <summary>
        /// Simple constructor documentaion.
        /// </summary>
        /// <param name="trc">The physical trace.</param>
        internal FindCursorReflectance(TraceLayerForAnalysis trc, TraceMeasurements traceMeasurements)
        {
            // The settings come from the trace itself, so every threshold read below through
            // eventAnalysisSettings belongs to the same trace whose samples are being analysed.
            eventAnalysisSettings = trc.Settings;
            this.trc = trc;
            this.traceMeasurements = traceMeasurements;
        }

        #endregion Les Constructeurs

        #region Fonctions Internes

        /// <summary>
        /// Function CursorReflectance documentation.
        /// </summary>
        internal void Measure()
        {
            // Without internal fiber, event 0 only gets its CursorB recomputed; CursorA would do
            // nothing for index 0 because it returns at once for the first event.
            if (!this.trc.WorkWithInternalFiber)
            {
                this.CursorB(0);
            }

            // Validation runs before the cursor refinement, so reflections demoted to
            // PositiveSplice here are skipped by the loop below and keep their old cursors.
            this.ValidateReflectance();

            // The loop starts at 1 because event 0 was handled above and has no previous event to
            // bound a CursorA search.
            for (int i = 1; i < this.trc.PhysicalEvents.Count; i++)
            {
                if (this.trc.PhysicalEvents[i].Type == EventType.Reflection)
                {
                    // CursorA runs first: it may push CursorB to CursorA + 1 when the cursors
                    // cross, and CursorB then restarts its search from that value. CursorB's limit
                    // uses the next event's CursorA, which the loop has not refined yet.
                    this.CursorA(i);
                    this.CursorB(i);
                }
            }

            // Peaks and losses are recomputed only after every cursor has moved, because both
            // depend on the final CursorA/CursorB span.
            this.MeasureValue();
        }

        /// <summary>
        /// Function MeasureAndRemove 
        /// </summary>
        internal void MeasureAndRemove()
        {
            // Same sequence as Measure: event 0's CursorB, reflection validation, then CursorA and
            // CursorB for each remaining reflection.
            if (!this.trc.WorkWithInternalFiber)
            {
                this.CursorB(0);
            }

            this.ValidateReflectance();

            for (int i = 1; i < this.trc.PhysicalEvents.Count; i++)
            {
                if (this.trc.PhysicalEvents[i].Type == EventType.Reflection)
                {
                    this.CursorA(i);
                    this.CursorB(i);
                }
            }

            // Peak index and loss are refreshed from the cursors just set.
            this.MeasureValue();
        }

        /// <summary>
        /// Function VerifyMerged documentation               
        /// </summary>
        internal void VerifyMerged(bool verifyMergedAfterEof)
        {
            // Every event, including index 0, is checked for hidden sub-reflections;
            // VerifyMerged(int, bool) changes only sub-events, so the event count stays fixed
            // during this loop.
            for (int i = 0; i < this.trc.PhysicalEvents.Count; i++)
            {
                this.VerifyMerged(i, verifyMergedAfterEof);
            }

            // Sub-events do not move the outer cursors, but the peaks and losses are refreshed so
            // they match the current cursors.
            this.MeasureValue();
        }

        /// <summary>
        /// The Validate reflectance.
        /// </summary>
        internal void ValidateReflectance()
        {
            // Index 0 is never validated here; only events of type Reflection from index 1 on are
            // tested.
            for (int index = 1; index < this.trc.PhysicalEvents.Count; index++)
            {
                if (this.trc.PhysicalEvents[index].Type != EventType.Reflection)
                {
                    continue;
                }

                var valid = this.ValidateReflectance(index);
                if (!valid)
                {
                    // A rejected reflection is retyped rather than removed, so list indices stay
                    // stable and the event still takes part in later loss measurement.
                    this.trc.PhysicalEvents[index].Type = EventType.PositiveSplice;
                }
            }
        }

        /// <summary>
        /// The Validate reflectance.
        /// </summary>
        internal void ValidateReflectanceAndRemove()
        {
            for (int index = 1; index < this.trc.PhysicalEvents.Count; index++)
            {
                if (this.trc.PhysicalEvents[index].Type != EventType.Reflection)
                {
                    continue;
                }

                var valid = this.ValidateReflectance(index);
                if (!valid)
                {
                    // Here a rejected reflection is removed from the list outright, which shortens
                    // PhysicalEvents while the loop is running.
                    this.trc.PhysicalEvents.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// The validate reflectance.
        /// </summary>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        internal bool ValidateReflectance(int index)
        {
            // Returns true to keep the event as a reflection and false to reject it. The tests
            // below run in order, and each early return cuts off the rest.
            var physicalEvent = this.trc.PhysicalEvents[index];
            // Events starting past the end of the analysis range are accepted without any test.
            if (physicalEvent.CursorAIndex > this.trc.EndAnalysisPosition)
            {
                return true;
            }

            // iStart converts a trace sample index into an index into this acquisition's
            // SummedSamples and TailingError arrays, which are addressed as i + iStart below.
            var acqData = this.trc.Trace.FindAcquisitionDataForSampleIndex(physicalEvent.CursorAIndex);
            var iStart = acqData.ConvertTraceTimeToSampleIndex(acqData.RangeStart);

            // Tag must hold an EventParamsForAnalysis; the cast throws InvalidCastException for
            // any other non-null object.
            var eventParams = (EventParamsForAnalysis)physicalEvent.Tag;

            // Find a better cursorA when slightly moved
            var cursorA = physicalEvent.CursorAIndex;
            // endIndex walks forward from CursorA while the summed samples stay at or under the
            // tailing error plus the linear noise term, stopping at CursorB. It ends above cursorA
            // only when the event starts inside such a tail.
            int endIndex = cursorA;

            for (int i = cursorA; i < physicalEvent.CursorBIndex; i++)
            {
                // Math.Pow(10, noise / 5) turns the noise level from the 5·log10 scale used for
                // samples back into the linear scale of SummedSamples, so the two can be added.
                if (acqData.SummedSamples[i + iStart] > this.trc.TailingError[i + iStart] +
                    Math.Pow(10.0, this.trc.GetNoiseLevelAtIndex(i) / 5))
                {
                    break;
                }

                // A zero tailing error means there is no tail at this sample, so the walk stops
                // there.
                if (this.trc.TailingError[i + iStart] == 0)
                {
                    break;
                }

                endIndex++;
            }

            // The reference line is fitted on the backscatter that ends at CursorA; its start
            // position comes from DetectEvents.
            int pos = DetectEvents.GetPositionForLSAAtCursorA(this.trc, index);
            this.lsa.Fit(pos, physicalEvent.CursorAIndex, this.trc.Samples);
            this.lsa.Errors(pos, physicalEvent.CursorAIndex, this.trc.Samples);

            // lsaError is the larger of noise plus speckle and twice the fit RMS. For example,
            // noise 0.1 and speckle 0.05 give 0.15, but an RMS of 0.1 raises it to 0.2.
            double lsaError = this.trc.GetNoiseLevelAtIndex(pos) + this.trc.NoiseSpeckle;
            lsaError = Math.Max(this.lsa.RmsError * 2, lsaError);

            // When the event starts inside a tail, a peak that rises less than 2·lsaError above
            // the sample where the tail ends is rejected. For example, with lsaError 0.2, a peak
            // of 10.3 over 10.0 gives a delta of 0.3, which is under 0.4.
            if (endIndex > cursorA)
            {
                double delta = this.trc.Samples[eventParams.PositionMax] - this.trc.Samples[endIndex];
                if (this.trc.Samples[endIndex] > this.trc.RmsNoiseDbOtdr && delta < 2.0 * lsaError)
                {
                    return false;
                }
            }

            // Peaks more than 4 above the floor are accepted without the line tests that follow.
            if (eventParams.AmplitudeMaxFromFloor > 4.0)
            {
                return true; ////Reflectance is rather high. Don't verify..
            }

            // GetPositionForLSAAtCursorB returns an end index, not a length, so lsaBb is fitted
            // over the backscatter from CursorB up to that index.
            var lsaLength = this.GetPositionForLSAAtCursorB(index);
            this.lsaBb.Fit(physicalEvent.CursorBIndex, lsaLength, this.trc.Samples);
            double deltaT = acqData.DeltaT;
            double att_deltaT = -this.trc.AttenuationSec * deltaT;

            // ValueFit takes an offset from the fit start. Here the offset is negative, because
            // the peak lies before CursorB, so the post-event line is extrapolated backwards under
            // the peak.
            double error = this.trc.Samples[eventParams.PositionMax] -
                           this.lsaBb.ValueFit(eventParams.PositionMax - physicalEvent.CursorBIndex);

            var valid = false;
            // Standing out from the post-event line by more than the end-of-analysis threshold, or
            // by more than 4·lsaError, makes the event provisionally valid.
            if (error > this.eventAnalysisSettings.EndofAnalysisReflectanceThresholddB)
            {
                valid = true;
            }

            if (error > lsaError * 4)
            {
                valid = true;
            }

            // The peak must also clear the pre-event line by 2·lsaError; this test can overturn
            // the earlier acceptance but never grants it.
            error = this.trc.Samples[eventParams.PositionMax] -
                    this.lsa.ValueFit(eventParams.PositionMax - pos);
            if (error < lsaError * 2)
            {
                valid = false;
            }

            // indexOver ends up as the longest run of consecutive samples between the cursors that
            // sit at least lsaError above the pre-event line.
            int indexOver = 0;
            int indexNb = 0;
            for (int i = physicalEvent.CursorAIndex; i < physicalEvent.CursorBIndex; i++)
            {
                error = this.trc.Samples[i] - this.lsa.ValueFit(i - pos);
                if (error < lsaError)
                {
                    indexOver = Math.Max(indexOver, indexNb);
                    indexNb = 0;
                }
                else
                {
                    indexNb++;
                }
            }

            // Closes a run that is still open when the loop reaches CursorB.
            indexOver = Math.Max(indexOver, indexNb);

            // The required run comes from the filter bandwidth: samples per half period of
            // HighBandwidthFilter, minus one, with a minimum of 5. For example, DeltaT 1e-9 and a
            // 50e6 filter give 10 − 1 = 9.
            int nbPtsOver =
                (int)
                Math.Round(
                    Math.Max(
                        5, 1.0 / acqData.DeltaT / (2.0 * acqData.HighBandwidthFilter) - 1.0));
            // The run is then halved and rounded up by one, so 9 becomes 5 and the minimum 5
            // becomes 3. A rise with a shorter run over the line is rejected.
            nbPtsOver = (int)Math.Floor(nbPtsOver / 2.0) + 1;
            if (indexOver < nbPtsOver)
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Function MeasureValue documentation                 
        /// </summary>
        internal void MeasureValue()
        {
            // Compute event Max
            for (int i = 0; i < this.trc.PhysicalEvents.Count; i++)
            {
                // Only reflections get a peak and a loss; every other event keeps its stored
                // values.
                var physicalEvent = this.trc.PhysicalEvents[i];

                if (physicalEvent.Type != EventType.Reflection)
                {
                    continue;
                }

                // The peak is the index of the largest sample in the range from CursorA to
                // CursorB.
                int cur = DspTools.MaxIndex(
                        this.trc.Samples, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex);

                // Writing Tag back after the change keeps the new PositionMax whether the
                // parameters are held by value or by reference.
                var eventParams = (EventParamsForAnalysis)physicalEvent.Tag;
                eventParams.PositionMax = cur;
                physicalEvent.Tag = eventParams;

                // Event 0 only gets its peak. Later reflections first get sub-cursors placed by
                // SubCursors, bounded by the last sample, and then a loss computed from all four
                // cursors.
                if (i > 0)
                {
                    this.trc.SubCursors(i, this.trc.Samples.Length - 1);
                    physicalEvent.Loss =
                        this.traceMeasurements.ComputeSpliceLossIndexForEventAnalysis(
                            physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex, physicalEvent.SubCursorBIndex, 0.0);
                }
            }
        }

        /// <summary>
        /// Function FindBackScatter.               
        /// </summary>
        internal void FindBackScatter(
            int indexStart, int indexStop, out int idxStart, out int idxStop)
        {
            // The outputs default to the input range, so when no straight window is found the
            // caller sees the whole range unchanged.
            idxStart = indexStart;
            idxStop = indexStop;

            // Windows of NptsLSAMinimum samples start half a window after indexStart and step by
            // half a window; the last one starts a full window before indexStop. For example, with
            // N = 20 over 100..200, windows start at 110, 120 and so on up to 180.
            int nbrSample = this.trc.NptsLSAMinimum;
            int offSet = nbrSample / 2;
            int sampleStart = indexStart + offSet;
            int sampleStop = indexStop - nbrSample;
            int sampleSize = sampleStop - sampleStart;

            // The range must leave room for at least one and a half windows; otherwise the
            // defaults are returned.
            if (sampleSize >= nbrSample + offSet)
            {
                for (int x = sampleStart; x <= sampleStop; x += offSet)
                {
                    this.lsa.Fit(x, x + nbrSample, this.trc.Samples);
                    this.lsa.Errors(x, x + nbrSample, this.trc.Samples);
                    // Tolerance is three times the window's fit RMS, but never below the dead-zone
                    // recovery setting.
                    double maxStdError = Math.Max(this.lsa.RmsError * 3, this.eventAnalysisSettings.AttenuationDeadZoneRecovery);
                    // The residuals at the start, middle and end of the window are compared; all
                    // three must be within the tolerance for the window to count as straight
                    // backscatter.
                    double v1 = Math.Abs(this.trc.Samples[x] - this.lsa.ValueFit(0));
                    double v2 = Math.Abs(this.trc.Samples[x + offSet] - this.lsa.ValueFit(offSet));
                    double v3 = Math.Abs(
                                    this.trc.Samples[x + nbrSample] -
                                    this.lsa.ValueFit(nbrSample));
                    double v4 = Math.Max(v1, v2);
                    v4 = Math.Max(v4, v3);
                    if (v4 < maxStdError)
                    {
                        idxStart = x;
                        idxStop = x + nbrSample;

                        // The first straight window found, the one nearest the event, is kept.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// El find left to right curve crossing.           
        /// </summary>
        internal void CursorB(int index)
        {
            // CursorB moves forward to the first sample that lies back on the backscatter line
            // fitted after the event.
            var physicalEvent = this.trc.PhysicalEvents[index];
            int cursorBEndEvent = this.trc.Samples.Length - 1;
            // The search is limited to NptsLSAMaximum samples past the current CursorB and to the
            // CursorA of the first later event that starts after this one; without such an event
            // the limit is the last sample.
            int cursorBMax = physicalEvent.CursorBIndex + this.trc.NptsLSAMaximum;
            for (int i = index + 1; i < this.trc.PhysicalEvents.Count; i++)
            {
                if (physicalEvent.CursorAIndex < this.trc.PhysicalEvents[i].CursorAIndex)
                {
                    cursorBEndEvent = this.trc.PhysicalEvents[i].CursorAIndex;
                    break;
                }
            }

            cursorBMax = Math.Min(cursorBMax, cursorBEndEvent);

            // Find backscatter and rayleigh
            int indexStart;
            int indexStop;
            // The window found is used for the reference line. When no window is found, the
            // defaults make it span from the current CursorB to the limit.
            this.FindBackScatter(physicalEvent.CursorBIndex, cursorBMax, out indexStart, out indexStop);

            // Only an empty or reversed range skips the scan and sends CursorB straight to the
            // limit.
            if (indexStop > indexStart)
            {
                int endIndex = 0;
                this.lsa.Fit(indexStart, indexStop, this.trc.Samples);
                this.lsa.Errors(indexStart, indexStop, this.trc.Samples);
                // The per-sample attenuation slope, negated, is passed with SlopeErrorMax to the
                // extended ValueFit for the reference line.
                double attDeltaT = -this.trc.AttenuationSec * this.trc.Trace.SamplingPeriod;
                // A sample counts as back on the line when it lies within twice the fit RMS, or
                // within the recovery setting if that is larger.
                double maxStdError = Math.Max(this.lsa.RmsError * 2, this.eventAnalysisSettings.AttenuationDeadZoneRecovery);
                double v1 = 0.0;

                // If no sample qualifies, the loop leaves endIndex at cursorBMax + 1; the clamp at
                // the end keeps that value inside the trace.
                for (endIndex = physicalEvent.CursorBIndex; endIndex <= cursorBMax; endIndex++)
                {
                    v1 = Math.Abs(this.lsa.ValueFit(endIndex - indexStart, attDeltaT, this.eventAnalysisSettings.SlopeErrorMax) - this.trc.Samples[endIndex]);
                    if (v1 < maxStdError)
                    {
                        break;
                    }
                }

                physicalEvent.CursorBIndex = endIndex;
            }
            else
            {
                physicalEvent.CursorBIndex = cursorBMax;
            }

            // Keeps CursorB at or before the last sample whichever branch was taken.
            physicalEvent.CursorBIndex = Math.Min(physicalEvent.CursorBIndex, this.trc.Samples.Length - 1);
        }

        /// <summary>
        /// El find left to right curve crossing.           
        /// </summary>
        internal void CursorA(int index)
        {
            // CursorA is moved back to where the rise leaves the backscatter. The previous event's
            // CursorB bounds the search, so index 0 is left untouched.
            var physicalEvent = this.trc.PhysicalEvents[index];
            PhysicalEvent psEventDefault;
            if (index > 0)
            {
                psEventDefault = this.trc.PhysicalEvents[index - 1];
            }
            else
            {
                return;
            }

            // An event within the delay tolerance of the pulse hit sample is snapped to it. The
            // hit sample is −round(PulseSamplingDelay / DeltaT), for example −(−20e-9 / 2e-9) =
            // 10; a 5e-9 tolerance gives ceil(2.5) = 3, so a CursorA of 12 becomes 10.
            double cursorRelativeDelay = EventAnalysis.ComputeEventDelayTolerance(this.trc.AcquisitionData);
            var nbrOfSampleForHitTime =
                -(int)Math.Round(this.trc.AcquisitionData.PulseSamplingDelay / this.trc.AcquisitionData.DeltaT);
            if (Math.Abs(physicalEvent.CursorAIndex - nbrOfSampleForHitTime) <= Math.Ceiling(cursorRelativeDelay / this.trc.AcquisitionData.DeltaT))
            {
                physicalEvent.CursorAIndex = nbrOfSampleForHitTime;
                return;
            }

            // Events starting past the end of analysis keep their CursorA.
            if (physicalEvent.CursorAIndex > this.trc.EndAnalysisPosition)
            {
                return;
            }

            var acqData =
                this.trc.Trace.FindAcquisitionDataForSampleIndex(physicalEvent.CursorAIndex);
            int gainMode = acqData.GainMode;
            // nbrSamples, the gap since the previous event's CursorB, chooses one of the three
            // strategies below: long gap, medium gap, or short gap.
            int nbrSamples = physicalEvent.CursorAIndex - psEventDefault.CursorBIndex;
            // minLSALength is the sum of the two filter ENBWs in samples, rounded; the long-gap
            // threshold is ten times that, at least 20. For example, 2.6 samples rounds to 3,
            // giving a threshold of 30 and lsaLength = max(6, Fresnel / 4).
            int minLSALength = (int)(0.5 + (TraceLayerForAnalysis.GetHighBandwidthFilterHzENBW(acqData) +
                TraceLayerForAnalysis.GetAnalogFilterENBW(acqData)) / acqData.DeltaT);
            int minLSALength2 = 10 * minLSALength;
            minLSALength2 = Math.Max(minLSALength2, 20);

            int lsaLength = Math.Max(2 * minLSALength, this.trc.GetNbrSamplesInFresnel(acqData) / 4);

            var adcPatch = acqData.AdcPatch;
            double reflectanceNoise = 0.05;
            if (adcPatch != null)
            {
                reflectanceNoise = adcPatch.HighSnrMaximumTraceDistortion;
            }

            // curveLevel is the rise from CursorA to the event maximum, and maxError is a quarter
            // of it with a floor of 1. For example, a rise of 8 gives 2, and a rise of 2 gives 1.
            double curveLevel = DspTools.Max(
                    this.trc.Samples, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex);
            curveLevel -= this.trc.Samples[physicalEvent.CursorAIndex];
            double maxError = Math.Max(1d, curveLevel / 4.0);
            // Long gap: a line is fitted on backscatter that ends at CursorA and spans at most the
            // minimum LSA section plus a Fresnel width, but never more than the gap.
            if (nbrSamples > minLSALength2)
            {
                int subLsaLength = (int)((this.eventAnalysisSettings.MinLSASectionSec + TraceLayerForAnalysis.GetFresnelWidthSec(acqData)) / acqData.DeltaT);
                int newLsaLength = Math.Min(nbrSamples, subLsaLength);
                int idx = physicalEvent.CursorAIndex - newLsaLength;

                this.lsa.Fit(idx, physicalEvent.CursorAIndex, this.trc.Samples);
                this.lsa.Errors(idx, physicalEvent.CursorAIndex, this.trc.Samples);

                var eventParams = (EventParamsForAnalysis)physicalEvent.Tag;
                // The offset newLsaLength evaluates the line at CursorA, so error is the peak
                // height above the extrapolated backscatter.
                double error = this.trc.Samples[eventParams.PositionMax] - this.lsa.ValueFit(newLsaLength);
                // Refinement only happens when the fit RMS is below that height plus 2, so a noisy
                // fit cannot move the cursor.
                if (this.lsa.RmsError < error + 2.0)
                {
                    // The backward search spans from a quarter Fresnel past CursorA, capped one
                    // sample before the peak, down to the fit start or four Fresnel rise times
                    // before CursorA, whichever is later. The tolerance narrows to 3·RMS.
                    int indexMin = idx;
                    indexMin = Math.Max(indexMin, physicalEvent.CursorAIndex - 4 * this.trc.GetNbrSamplesInFresnelRiseTime(acqData));
                    maxError = Math.Min(maxError, this.lsa.RmsError * 3);
                    int indexMax = physicalEvent.CursorAIndex + 1 + (this.trc.GetNbrSamplesInFresnel(acqData) / 4);
                    indexMax = Math.Min(indexMax, eventParams.PositionMax - 1);
                    // Walking backwards, the first sample whose excess over the line is under
                    // maxError becomes CursorA: the last point still on backscatter before the
                    // rise.
                    for (int i = indexMax; i > indexMin; i--)
                    {
                        error = this.trc.Samples[i] - this.lsa.ValueFit(i - idx);
                        if (error < maxError)
                        {
                            physicalEvent.CursorAIndex = i;
                            break;
                        }
                    }
                }
            }
            else if (nbrSamples > lsaLength)
            {
                // Medium gap: the fit window is a quarter Fresnel (at least 1) before CursorA, but
                // it starts no later than the previous event's CursorB.
                int subLSALength = Math.Max(1, this.trc.GetNbrSamplesInFresnel(acqData) / 4);
                int indexStart = physicalEvent.CursorAIndex + subLSALength;
                int indexEnd = Math.Max(0, physicalEvent.CursorAIndex - subLSALength);
                indexEnd = Math.Min(indexEnd, psEventDefault.CursorBIndex);
                this.lsa.Fit(indexEnd, physicalEvent.CursorAIndex, this.trc.Samples);
                this.lsa.Errors(indexEnd, physicalEvent.CursorAIndex, this.trc.Samples);
                maxError = Math.Min(maxError, this.lsa.RmsError * 3);

                // The index returned by MaxIndexSlopeRemoved, given the per-point attenuation as
                // its slope, is held in noise and is where the backward scan starts.
                int noise = DspTools.MaxIndexSlopeRemoved(this.trc.Samples, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex, -(float)this.trc.AttenuationPerPoint);
                // The parameter index is reused here as the running CursorA candidate; the event
                // itself was already read at the top.
                index = noise;
                bool startSearchBeginReflectance = false;
                int subCursor = 0;
                // The backward scan has two modes. In search mode the first sample within maxError
                // of the line sets index. In the following mode the scan goes at most subLSALength
                // samples further, and more than subLSALength consecutive off-line samples switch
                // it back to searching for an earlier crossing.
                for (int i = noise; i >= indexEnd; i--)
                {
                    double error = Math.Abs(this.trc.Samples[i] - this.lsa.ValueFit(i - indexEnd));

                    if (startSearchBeginReflectance)
                    {
                        if (index - i > subLSALength)
                        {
                            break;
                        }

                        if (error > maxError)
                        {
                            subCursor++;
                        }
                        else
                        {
                            subCursor = 0;
                        }

                        if (subCursor > subLSALength)
                        {
                            startSearchBeginReflectance = false; // End new reflectance
                        }

                        continue;
                    }

                    if (error < maxError)
                    {
                        index = i;
                        // slopeRise is the average rise per sample from the crossing to the peak.
                        // For example, 8 at 40 and 12 at 50 give 0.4.
                        double slopeRise = (this.trc.Samples[noise] - this.trc.Samples[index]) / (noise - index);

                        // The start moves further back while the local step stays rising and above
                        // a quarter of slopeRise; with 0.4 that means steps above 0.1.
                        for (int j = i; j >= indexEnd; j--)
                        {
                            double slopeLocal = this.trc.Samples[j] - this.trc.Samples[j - 1];

                            if (slopeLocal <= 0)
                            {
                                break;
                            }

                            if (slopeLocal / slopeRise <= 0.25)
                            {
                                break;
                            }

                            index = j;
                        }

                        startSearchBeginReflectance = true; // Start new reflectance
                    }
                }

                physicalEvent.CursorAIndex = index;
            }
            else
            {
                // Short gap: the minimum sample within a quarter Fresnel on either side of CursorA
                // becomes the fallback start.
                int subLsaLength = Math.Max(1, this.trc.GetNbrSamplesInFresnel(acqData) / 4);
                int tmpindex = Math.Max(0, physicalEvent.CursorAIndex - subLsaLength);
                index = DspTools.MinIndex(this.trc.Samples, tmpindex, tmpindex + 2 * subLsaLength);
                double curveMin = DspTools.Min(this.trc.Samples, tmpindex, tmpindex + 2 * subLsaLength);
                // A sample counts as being at the floor when it is within half the local noise
                // plus the speckle of that minimum.
                double noise = this.trc.GetNoiseLevelAtIndex(index) / 2.0 + this.trc.NoiseSpeckle;
                // The backward walk runs from the slope-removed maximum down to the minimum; the
                // first sample near the floor becomes CursorA.
                int realEnd = DspTools.MaxIndexSlopeRemoved(this.trc.Samples, physicalEvent.CursorAIndex, index + 2 * subLsaLength, -(float)this.trc.AttenuationPerPoint);
                for (int i = realEnd; i >= index; i--)
                {
                    double curveValue = this.trc.Samples[i] - curveMin;

                    if (curveValue < noise)
                    {
                        index = i;
                        break;
                    }
                }

                physicalEvent.CursorAIndex = index;
            }

            // Keeps CursorB after CursorA when the new start has passed it.
            if (physicalEvent.CursorAIndex > physicalEvent.CursorBIndex)
            {
                physicalEvent.CursorBIndex = physicalEvent.CursorAIndex + 1;
            }
        }

        /// <summary>
        /// El get lsa length for find end reflectance.      
        /// </summary>
        internal int GetPositionForLSAAtCursorB(int index)
        {
            // Returns the sample index where the post-event fit window ends, not a length.
            var physicalEvent = this.trc.PhysicalEvents[index];
            var acqData =
                this.trc.Trace.FindAcquisitionDataForSampleIndex(physicalEvent.CursorBIndex);
            int gainMode = acqData.GainMode;
            // The window is the minimum LSA section plus three Fresnel widths, capped at the
            // maximum section and converted to samples. For example, 100 ns + 3·20 ns = 160 ns,
            // which is 80 samples at 2 ns.
            double maxLsa = this.eventAnalysisSettings.MinLSASectionSec + (3.0 * TraceLayerForAnalysis.GetFresnelWidthSec(acqData));
            maxLsa = Math.Min(maxLsa, this.eventAnalysisSettings.MaxLSASectionSec);
            int lsaLength = (int)(maxLsa / acqData.DeltaT);

            int endIndex = Math.Min(this.trc.Samples.Length - 1, physicalEvent.CursorBIndex + lsaLength);
            // For any event but the last, the window ends at the next event's CursorA, but never
            // before this event's own CursorB.
            if (index < (this.trc.PhysicalEvents.Count - 1))
            {
                endIndex = Math.Min(endIndex, this.trc.PhysicalEvents[index + 1].CursorAIndex);
                endIndex = Math.Max(endIndex, physicalEvent.CursorBIndex);
            }

            return endIndex;
        }

        /// <summary>
        /// El verify if an event can be a merged event.   
        /// </summary>
        internal void VerifyMerged(int index, bool verifyMergedAfterEof)
        {
            // Scans an event between its cursors for valleys or bends that split it into
            // sub-events. Each accepted boundary closes a section from the previous boundary
            // (indexMax), which is typed and may be added to SubEvents.
            var physicalEvent = this.trc.PhysicalEvents[index];

            // Detecting splice on start of Reflection 
            if (physicalEvent.Type == EventType.NegativeSplice || physicalEvent.Type == EventType.PositiveSplice)
            {
                if (Math.Abs(this.trc.Samples[physicalEvent.CursorAIndex] - this.trc.RmsNoiseDbOtdr) < 6.0)
                {
                    return;
                }
            }

            var eventParams = (EventParamsForAnalysis)physicalEvent.Tag;
            var acqData = this.trc.Trace.FindAcquisitionDataForSampleIndex(physicalEvent.CursorAIndex);
            int gainMode = acqData.GainMode;

            // For pulses under 50 ns, the Fresnel width is replaced by the pulse length in samples
            // plus 5 ns worth of samples.
            var nbrSamplesInFresnel = this.trc.GetNbrSamplesInFresnel(acqData);
            if (this.trc.GetPulseWidthSec(physicalEvent.CursorAIndex) < 50.0e-9)
            {
                nbrSamplesInFresnel = this.trc.GetNbrSamplesInpulse(acqData) + (int)(5e-9 / acqData.DeltaT);
            }

            int nbrSamples = physicalEvent.CursorBIndex - physicalEvent.CursorAIndex;

            // Not sufficient number of sample. Will not verify
            if (nbrSamples < 1.2 * nbrSamplesInFresnel)
            {
                return;
            }

            int recoveryMinFlatLevelSamples = (int)(0.5 + this.eventAnalysisSettings.RecoveryMinFlatLevelSec / acqData.DeltaT);
            // Each angle test uses two segments of a third of the Fresnel width, rounded up
            // through (n + 2) / 3, so 10 gives 4; widths of 4 or less use single-sample segments.
            int cursorAfterLen = Math.Max(1, (nbrSamplesInFresnel + 2) / 3);
            int cursorBeforeLen = Math.Max(1, (nbrSamplesInFresnel + 2) / 3);
            if (nbrSamplesInFresnel <= 4)
            {
                cursorAfterLen = 1;
                cursorBeforeLen = 1;
            }

            float[] memTrace = this.trc.Samples;
            // attDeltaT, scaled by a segment length, is subtracted from each two-point difference
            // below so that plain attenuation does not read as a bend.
            double attDeltaT = this.trc.AttenuationSec * acqData.DeltaT;

            // Measure the attenuation befor reflectance. Dont take the falling part of Fresnel into account.
            double curveLevel = this.trc.RmsNoiseDbOtdr;
            if (index == 0)
            {
                curveLevel = Math.Max(curveLevel, memTrace[physicalEvent.CursorBIndex]);
            }
            else
            {
                int pos = DetectEvents.GetPositionForLSAAtCursorA(this.trc, index);
                this.lsa.Fit(pos, physicalEvent.CursorAIndex, memTrace);
                double maxCurve = this.lsa.ValueFit(physicalEvent.CursorAIndex - pos);
                curveLevel = Math.Max(maxCurve, curveLevel);
                curveLevel = Math.Max(curveLevel, memTrace[physicalEvent.CursorBIndex]);
            }

            int idxMaxFirst = physicalEvent.CursorAIndex;
            int idxMaxLast = physicalEvent.CursorAIndex;
            int indexMax = physicalEvent.CursorAIndex;
            double firstMax = curveLevel;
            double lastMax = 0;
            // These minimum segment lengths are replaced on the first pass of the loop, because
            // reachedVariableLenMax starts true.
            int cursorAfterMin = Math.Max(3, Math.Max(cursorAfterLen, nbrSamplesInFresnel / 4));
            int cursorBeforeMin = Math.Max(2, nbrSamplesInFresnel / 9);
            // noiseRiffle is the level that both segment ends must exceed; snr scales the noise
            // allowance for the angle tests; riseAngleREF is 20 degrees in radians.
            double noiseRiffle = this.trc.RmsNoiseDbOtdr + 6.0;
            double snr = 8.0;
            double riseAngleREF = Constant.Deg2rad * 20;

            // An event starting within 4 of the noise floor disables the splice branches through
            // beforeNoEventAllowed; within 3, the floor and snr are lowered so weak bends can
            // still be seen.
            bool beforeNoEventAllowed = true;
            if ((memTrace[physicalEvent.CursorAIndex] < this.trc.RmsNoiseDbOtdr + 4.0 || memTrace[Math.Max(0, physicalEvent.CursorAIndex - 1)] < this.trc.RmsNoiseDbOtdr + 4.0))
            {
                beforeNoEventAllowed = false;
                if (memTrace[physicalEvent.CursorAIndex] < this.trc.RmsNoiseDbOtdr + 3.0)
                {
                    noiseRiffle = this.trc.RmsNoiseDbOtdr + 4.0;
                    snr = 1.5;
                }
            }

            // idxEnd is the last scan start that leaves room for both segments before the trace
            // end and before the next event's CursorA.
            int idxEnd = Math.Min(physicalEvent.CursorBIndex, memTrace.Length - (cursorAfterLen + cursorBeforeLen));
            if (index + 1 < this.trc.PhysicalEvents.Count)
            {
                var nextEvent = this.trc.PhysicalEvents[index + 1];
                idxEnd = Math.Min(idxEnd, nextEvent.CursorAIndex - (cursorAfterLen + cursorBeforeLen));
                idxEnd = Math.Max(0, idxEnd);
            }

            double maxFallingError = 0;
            double curveErrorMax = 0;
            bool firstFallingScan = false;
            bool firstRisingScan = true;
            int firstRisingStopIdx = 0;
            // lSADelay is a line fitted from CursorB to SubCursorB; valleys and bends are compared
            // against it at the acceptance tests below.
            var lSADelay = new Lsa();

            // Fit for samples between cursorbegin and cursorend
            var cursorBIdx = physicalEvent.CursorBIndex;
            lSADelay.Fit(cursorBIdx, physicalEvent.SubCursorBIndex, memTrace);
            lSADelay.Errors(cursorBIdx, physicalEvent.SubCursorBIndex, memTrace);

            var indexOffset = acqData.ConvertTraceTimeToSampleIndex(acqData.RangeStart);

            double riseCurveTolAngle = 1.3;

            // reachedVariableLenMax true means the segments are at their base lengths and may
            // still be doubled.
            int startCursorAfterLen = cursorAfterLen;
            int startCursorBeforeLen = cursorBeforeLen;
            bool reachedVariableLenMax = true;

            // Scan while respecting the different conditions.
            double minCurveLevel = Math.Pow(10, curveLevel / 5.0) / acqData.NormalizationFactor;
            // i also jumps forward after each accepted boundary, so the scan never reuses a
            // section.
            for (int i = physicalEvent.CursorAIndex; i <= idxEnd; i++)
            {
                bool startSearchBeginReflectance = false;

                if (reachedVariableLenMax)
                {
                    cursorAfterMin = startCursorAfterLen;
                    cursorBeforeMin = startCursorBeforeLen;
                }

                // Angle tests need both segments inside the trace; the last position, i == idxEnd,
                // only closes the final section.
                if (i < idxEnd)
                {
                    if (reachedVariableLenMax)
                    {
                        var cursorAfterLenMin = 2 * cursorAfterMin;
                        var cursorbeforeLenMin = 2 * cursorBeforeMin;
                        // When the sample two base segments ahead is already under noiseRiffle,
                        // the segments are doubled to average more noise, and idxEnd is recomputed
                        // for the longer reach.
                        if (i + cursorAfterLenMin < idxEnd && memTrace[i + cursorAfterLenMin] < noiseRiffle
                                           && i + cursorAfterLenMin + cursorbeforeLenMin < memTrace.Length)
                        {
                            cursorAfterMin = cursorAfterLenMin;
                            cursorBeforeMin = cursorbeforeLenMin;
                            // reachedVariableLenMax is never set back to true in this method, so
                            // once doubled the segments stay doubled for the rest of the scan.
                            reachedVariableLenMax = false;

                            // Update end of Second data fit
                            idxEnd = Math.Min(physicalEvent.CursorBIndex, memTrace.Length - (cursorAfterMin + cursorBeforeMin));
                            if (index + 1 < this.trc.PhysicalEvents.Count)
                            {
                                var nextEvent = this.trc.PhysicalEvents[index + 1];
                                idxEnd = Math.Min(idxEnd, nextEvent.CursorAIndex - (cursorAfterMin + cursorBeforeMin));
                                idxEnd = Math.Max(0, idxEnd);
                            }
                        }
                    }

                    // Each value is the drop over a segment minus its attenuation share, so a
                    // positive value means falling and a negative one rising.
                    var angleBeforeRef = memTrace[i] - memTrace[i + cursorAfterMin]
                                         - (attDeltaT * cursorAfterMin);
                    var angleAfterRef = memTrace[i + cursorAfterMin] - memTrace[i + cursorAfterMin + cursorBeforeMin]
                                        - (attDeltaT * cursorBeforeMin);

                    // Calcul the external angle between the two line
                    var angleBeforeRadian = Math.Atan(Math.Abs(angleBeforeRef));
                    var angleAfterRadian = Math.Atan(Math.Abs(angleAfterRef));

                    var externalAngleDegree = Constant.Pi;

                    if (Math.Sign(angleBeforeRef) == Math.Sign(angleAfterRef))
                    {
                        externalAngleDegree = Constant.Pi - angleBeforeRadian + angleAfterRadian;
                    }
                    else
                    {
                        externalAngleDegree = Constant.Pi - angleBeforeRadian - angleAfterRadian;
                    }

                    // curveErrorMax is the noise at the two segment ends with factor 2·snr, or
                    // 3·snr when the 10 ns pulse speckle exceeds 0.051; a segment must differ by
                    // more than this to count.
                    curveErrorMax = Math.Max(
                            this.trc.GetNoiseLevelAtIndex(i + cursorAfterMin, 2.0 * snr),
                            this.trc.GetNoiseLevelAtIndex(i + cursorAfterMin + cursorBeforeMin, 2.0 * snr));
                    if (this.trc.AcquisitionData.SpeckleNoiseFor10nsPulse > 0.051)		
                    {
                        curveErrorMax = Math.Max(
                            this.trc.GetNoiseLevelAtIndex(i + cursorAfterMin, 3 * snr), 
                            this.trc.GetNoiseLevelAtIndex(i + cursorAfterMin + cursorBeforeMin, 3 * snr));
                    }

                    // Validate curve saturationLevel for not exceedding patch curve
                    float cursorAfterMaxCurveValue = 0.0f;
                    var cursorAfterMaxCurveFound = false;
                    float maxCurveError = float.MaxValue;

                    // The flag is set where a nonzero AdcPatchError scaled by
                    // cursorAfterMaxCurveValue exceeds the summed sample, and cleared where a
                    // later sample with no patch error exceeds twice that product.
                    for (int k = i + cursorAfterMin; k <= i + cursorAfterMin + cursorBeforeMin; k++)
                    {
                        if (this.trc.AdcPatchError[k] != 0 && cursorAfterMaxCurveValue * this.trc.AdcPatchError[k]  >
                                       acqData.SummedSamples[indexOffset + k])
                        {
                            cursorAfterMaxCurveFound = true;
                            maxCurveError = this.trc.AdcPatchError[k];
                        }
                        else if (cursorAfterMaxCurveFound && this.trc.AdcPatchError[k] == 0 &&
                                 2.0f * cursorAfterMaxCurveValue * maxCurveError < acqData.SummedSamples[indexOffset + k])
                        {
                            cursorAfterMaxCurveFound = false;
                        }
                    }

                    // A flag still set at a second-segment end with no patch error is re-checked
                    // forward while the trace keeps rising; summed samples above twice the product
                    // clear it.
                    if (cursorAfterMaxCurveFound && this.trc.AdcPatchError[i + cursorAfterMin + cursorBeforeMin] == 0)
                    {
                        for (int k = i + cursorAfterMin + cursorBeforeMin; k < idxEnd; k++)
                        {
                            if (memTrace[k + 1] < memTrace[k])
                            {
                                break; ////Must be declining. Stop test
                            }

                            if (2.0f * cursorAfterMaxCurveValue * maxCurveError < acqData.SummedSamples[indexOffset + k])
                            {
                                cursorAfterMaxCurveFound = false;
                                break;
                            }
                        }
                    }

                    // Verify if angled treshold is validate and curve is higher than
                    // the reflectance threshold converted in dB with a min of 4xNoiseLevel induced by Speckle.
                    // Noise speckle uses normally a factor a 10 but for OTDR, it can use less because
                    // A)averaging is better and B)16 test points averages
                    if (Math.Abs(Constant.Pi - externalAngleDegree) > riseAngleREF
                        && ((Math.Abs(angleBeforeRef) > curveErrorMax || Math.Abs(angleAfterRef) > curveErrorMax))
                        && ((memTrace[i] > noiseRiffle)
                        && (memTrace[i + cursorAfterMin + cursorBeforeMin] > noiseRiffle)
                        && (!cursorAfterMaxCurveFound)
                        && (acqData.SummedSamples[indexOffset + i + cursorAfterMin + cursorBeforeMin]) > (riseCurveTolAngle * this.trc.TailingError[indexOffset + i + cursorAfterMin + cursorBeforeMin]) + Math.Pow(10, this.trc.GetNoiseLevelAtIndex(i + cursorAfterMin + cursorBeforeMin) / 5.0))
                        && (!this.trc.ApdProtection[indexOffset + i + cursorAfterMin + cursorBeforeMin] || (-angleAfterRef) > angleBeforeRef)
                        && memTrace[i + cursorAfterMin] < this.trc.Trace.FresnelSaturationLevel)
                    {
                        // Reached only when the bend exceeds 20°, a segment exceeds curveErrorMax,
                        // both ends are above noiseRiffle, no patch flag is set, the tail test
                        // passes, APD protection allows it and the middle is below Fresnel
                        // saturation. This branch takes a fall followed by a rise: a valley before
                        // a new reflection.
                        if (Math.Sign(angleBeforeRef + this.trc.GetNoiseLevelAtIndex(i + cursorAfterMin))
                            > Math.Sign(angleAfterRef)
                            && ((Math.Abs(angleBeforeRef) > curveErrorMax && Math.Abs(angleAfterRef) > curveErrorMax)
                                || -angleAfterRef > (10.0 * curveErrorMax)))
                        {
                            // MinIndex is used, so localMaxIndex holds the lowest sample of the
                            // two segments, the bottom of the valley.
                            var localMaxIndex = DspTools.MinIndex(memTrace, i, i + cursorAfterMin + cursorBeforeMin);

                            // The valley is considered when it is above the after-event line plus
                            // its RMS, lies near the noise floor, or CursorB sits in a tail.
                            if (memTrace[localMaxIndex] > (lSADelay.ValueFit(localMaxIndex - cursorBIdx) + lSADelay.RmsError)
                                || memTrace[localMaxIndex] < this.trc.RmsNoiseDbOtdr + 3
                                || trc.TailingError[indexOffset + cursorBIdx] != 0d)
                            {
                                var negativeSlopeIdx = i + cursorAfterMin + cursorBeforeMin;
                                double maxValue = double.MinValue;

                                // The scan goes forward from the second segment's end toward
                                // CursorB while tracking the maximum. It stops where the trace
                                // falls below the valley, where it is more than two Fresnel widths
                                // past the valley, or where the slope pattern turns over.
                                for (int j = Math.Min(cursorBIdx, memTrace.Length - 1 - cursorAfterMin - cursorBeforeMin), k = i + cursorAfterMin + cursorBeforeMin; k < j; k++)
                                {
                                    if (memTrace[k] > maxValue)
                                    {
                                        maxValue = memTrace[k];
                                    }

                                    if (memTrace[k] < memTrace[localMaxIndex] || k - localMaxIndex > 2 * nbrSamplesInFresnel
                                        || Math.Sign(memTrace[k] - memTrace[k + cursorAfterMin] - (attDeltaT * cursorAfterMin))
                                        > Math.Sign(memTrace[k + cursorAfterMin] - memTrace[k + cursorAfterMin + cursorBeforeMin]
                                                                 - (attDeltaT * cursorBeforeMin)))
                                    {
                                        negativeSlopeIdx = k;
                                        break;
                                    }
                                }

                                var validEvent = true;
                                // A rise spanning two or more Fresnel widths that gains no more
                                // than 3 over the valley is not a reflection start.
                                if (negativeSlopeIdx - localMaxIndex >= 2 * nbrSamplesInFresnel
                                    && !((maxValue - memTrace[localMaxIndex]) > 3.0d))
                                {
                                    validEvent = false;
                                }

                                // A valley inside a tail is rejected unless its summed sample
                                // clears the tail criterion or the far segment end is more than
                                // five times that tailing error.
                                if (this.trc.TailingError[indexOffset + localMaxIndex] != 0d
                                    && !((acqData.SummedSamples[indexOffset + localMaxIndex]) >
                                         ((riseCurveTolAngle * this.trc.TailingError[indexOffset + localMaxIndex])
                                          + Math.Pow(10, this.trc.GetNoiseLevelAtIndex(localMaxIndex) / 5)))
                                    && !((acqData.SummedSamples[indexOffset + i + cursorAfterMin + cursorBeforeMin]) >
                                         5.0f * this.trc.TailingError[indexOffset + localMaxIndex]))
                                {
                                    validEvent = false;
                                }

                                if (validEvent)
                                {
                                    // The valley becomes the new boundary, and its level, lastMax,
                                    // closes the current section.
                                    idxMaxLast = localMaxIndex;
                                    idxMaxFirst = localMaxIndex;
                                    lastMax = memTrace[idxMaxLast];
                                    startSearchBeginReflectance = true;

                                    maxFallingError = memTrace[localMaxIndex];
                                    firstFallingScan = false;
                                }
                            }
                        }
                        else if (beforeNoEventAllowed && Math.Abs(angleBeforeRef) > Math.Abs(angleAfterRef))
                        {
                            if (Math.Sign(angleBeforeRef) > 0)
                            {
                                firstRisingScan = false;
                            }
                            else
                            {
                                firstRisingScan = true;
                            }

                            firstFallingScan = true;
                            firstRisingStopIdx = i + cursorAfterMin;
                        }
                        else if (beforeNoEventAllowed && firstFallingScan && Math.Abs(angleBeforeRef) < Math.Abs(angleAfterRef))
                        {
                            bool exitTest = false;
                            var tmpEndIdx = i + cursorAfterMin;

                            if (firstRisingScan && Math.Sign(angleAfterRef) < 0)
                            {
                                exitTest = true;
                            }
                            else if (!firstRisingScan && Math.Sign(angleAfterRef) > 0)
                            {
                                exitTest = true;
                            }
                            else
                            {
                                firstFallingScan = false;
                            }

                            // The bend is accepted only above the after-event line plus 2·RMS and
                            // where the ratio of tailing error to summed sample stays under the
                            // fixed bound.
                            if (exitTest
                                && memTrace[tmpEndIdx] > (lSADelay.ValueFit(tmpEndIdx - cursorBIdx) + 2.0 * lSADelay.RmsError)
                                && ((this.trc.TailingError[indexOffset + tmpEndIdx] / acqData.SummedSamples[indexOffset + tmpEndIdx])
                                    < (Math.Pow(10, 0.024) - 1)))
                            {
                                idxMaxLast = tmpEndIdx;
                                idxMaxFirst = tmpEndIdx;
                                lastMax = memTrace[idxMaxLast];
                                startSearchBeginReflectance = true;

                                maxFallingError = memTrace[tmpEndIdx];
                                firstFallingScan = false;
                            }
                        }
                    }
                }
                else
                {
                    // At the end of the scan, an event that already has sub-events gets its last
                    // section closed at CursorB.
                    if (physicalEvent.SubEvents.Count > 0)
                    {
                        startSearchBeginReflectance = true;
                        idxMaxLast = physicalEvent.CursorBIndex;
                        idxMaxFirst = physicalEvent.CursorBIndex;
                        lastMax = memTrace[idxMaxLast];
                    }
                }

                // at this point we validate the new reflectance
                // Test for adding a subreflectance
                if (startSearchBeginReflectance)
                {
                    // The section runs from the previous boundary, indexMax, to the new one,
                    // capped at CursorB.
                    idxMaxLast = Math.Min(idxMaxLast, physicalEvent.CursorBIndex);
                    int reflectiveSectionLength = idxMaxLast - indexMax;

                    // util/2 to make sure it's not 0 in special cases;
                    if (reflectiveSectionLength > Math.Max(1, nbrSamplesInFresnel / 10))
                    {
                        // The section peak is compared with the level of the previous section and
                        // the level of this boundary, each carried along the attenuation slope to
                        // the peak position.
                        var maxSecondReflectionIdx = DspTools.MaxIndex(memTrace, indexMax, idxMaxLast);
                        var maxSecondReflectionValue = memTrace[maxSecondReflectionIdx];
                        var firstReflectionValueClosingSecond = firstMax - attDeltaT * (maxSecondReflectionIdx - indexMax);
                        var secondReflectionValueClosingFirst = lastMax - attDeltaT * (maxSecondReflectionIdx - idxMaxLast);

                        // absoluteNoiseLevel is the reflectance sigma setting times the noise at
                        // the peak; the baseline curveLevel is carried from CursorA to the peak.
                        var absoluteNoiseLevel = eventAnalysisSettings.SigmaNoiseRMSRefl * this.trc.GetNoiseLevelAtIndex(maxSecondReflectionIdx);
                        var eventLevelOverFirstReflection = curveLevel - attDeltaT * (maxSecondReflectionIdx - physicalEvent.CursorAIndex);

                        // estimated reflectant1 value at reflectant values max crossing
                        var reflectance1Level = maxSecondReflectionValue - eventLevelOverFirstReflection;
                        // A negative height means the baseline is above the peak, so the height is
                        // taken over the section minimum instead.
                        if (reflectance1Level < 0.0)
                        {
                            // Not a peak.  Another section with a lower level was found
                            int minValueIdx = DspTools.MinIndex(memTrace, indexMax, idxMaxLast);
                            reflectance1Level = maxSecondReflectionValue - memTrace[minValueIdx];
                        }

                        var reflectance1LevelMinimal = 0.0;
                        // reflectance1LevelMinimal is zero, so the limit is 0.075, raised to 0.1
                        // when the peak is within 6 of the noise floor.
                        var reflectance1Limit = Math.Max(reflectance1LevelMinimal, 0.075);
                        if (maxSecondReflectionValue < this.trc.RmsNoiseDbOtdr + 6.0)
                        {
                            reflectance1Limit = 0.1;
                        }

                        var nextSubEventType = EventType.Ignored;
                        // A peak that clears both neighbouring levels plus the margins, clears the
                        // merged-event threshold and exceeds the limit makes a reflection. A
                        // boundary higher than the previous section, or a raised start section,
                        // also gives a reflection; anything else is a negative splice.
                        if (maxSecondReflectionValue > firstReflectionValueClosingSecond + absoluteNoiseLevel + reflectance1Limit
                            && maxSecondReflectionValue > secondReflectionValueClosingFirst + absoluteNoiseLevel + reflectance1Limit
                            && maxSecondReflectionValue > this.trc.RmsNoiseDbOtdr + eventAnalysisSettings.EndofAnalysisReflectanceThresholdForMergedB // SDR 2298
                            && (reflectance1Level > reflectance1Limit || maxSecondReflectionValue - firstReflectionValueClosingSecond > reflectance1Limit))
                        {
                            nextSubEventType = EventType.Reflection;
                        }
                        else if (secondReflectionValueClosingFirst > firstReflectionValueClosingSecond + absoluteNoiseLevel)
                        {
                            nextSubEventType = EventType.Reflection;
                        }
                        else if (indexMax > physicalEvent.CursorAIndex && firstMax > memTrace[physicalEvent.CursorAIndex] + absoluteNoiseLevel)
                        {
                            nextSubEventType = EventType.Reflection;
                        }
                        else
                        {
                            nextSubEventType = EventType.NegativeSplice;
                        }

                        // Between event sample verify
                        bool addSubEvent = true;
                        SubEvent backupSubEvent = null;
                        // For a negative splice following earlier sub-events, a trailing
                        // PositiveSplice more than half a Fresnel width back blocks the addition,
                        // and a peak clearly above the trailing sub-event's level turns the new
                        // one back into a reflection.
                        if (nextSubEventType == EventType.NegativeSplice && physicalEvent.SubEvents.Count > 0)
                        {
                            backupSubEvent = physicalEvent.SubEvents[physicalEvent.SubEvents.Count - 1];

                            if (backupSubEvent.Type == EventType.PositiveSplice && idxMaxLast - backupSubEvent.PositionIndex > nbrSamplesInFresnel / 2)
                            {
                                addSubEvent = false;
                            }

                            if (maxSecondReflectionValue > memTrace[backupSubEvent.PositionIndex] + absoluteNoiseLevel + reflectance1Limit && memTrace[backupSubEvent.PositionIndex]
                                > this.trc.RmsNoiseDbOtdr)
                            {
                                nextSubEventType = EventType.Reflection;
                            }
                        }

                        if (addSubEvent)
                        {
                            // The sub-event starts at the section start, and its peak is the
                            // section maximum; positions are converted from sample indices.
                            var subEvent = new SubEvent();
                            subEvent.PeakPositionIndex = DspTools.MaxIndex(memTrace, indexMax, idxMaxLast);
                            subEvent.PeakPosition = this.trc.Trace.ConvertSampleIndexToPosition(subEvent.PeakPositionIndex);
                            subEvent.PositionIndex = indexMax;
                            subEvent.Position = this.trc.Trace.ConvertSampleIndexToPosition(indexMax);

                            var subEventParams = new EventParamsForAnalysis();
                            subEventParams.AmplitudeMaxFromFloor = reflectance1Level;
                            subEventParams.SubSpliceBeginPosition = idxMaxFirst;
                            subEvent.Tag = subEventParams;
                            subEvent.Type = nextSubEventType;

                            var validPhysicalEvent = true;

                            // Reflections are checked for pulse overlap only when 4/(2π·Bandwidth)
                            // is shorter than the nominal pulse. For example, 100 MHz gives about
                            // 6.4 ns, below a 10 ns pulse.
                            if (nextSubEventType == EventType.Reflection)
                            {
                                // verify if a pulse is needed to generate this kind of reflectance description (multi pulse verification)
                                if (4.0 / (2.0 * Constant.Pi * this.trc.AcquisitionData.Bandwidth) < this.trc.AcquisitionData.NominalPulseWidth)
                                {
                                    validPhysicalEvent = this.CheckPulseOverlap(
                                        physicalEvent, subEvent, indexMax, idxMaxLast, eventLevelOverFirstReflection);
                                }
                            }

                            // Splice sub-events are rejected when the event starts near the noise
                            // floor.
                            if (subEvent.Type == EventType.NegativeSplice || subEvent.Type == EventType.PositiveSplice)
                            {
                                if (!beforeNoEventAllowed)
                                {
                                    validPhysicalEvent = false;
                                }
                            }

                            // Min slope verification
                            if (nextSubEventType == EventType.Reflection && reflectance1Level < (3 * this.trc.GetNoiseLevelAtIndex(subEvent.PeakPositionIndex)))
                            {
                                validPhysicalEvent = false;
                            }

                            if (validPhysicalEvent)
                            {
                                physicalEvent.SubEvents.Add(subEvent);

                                int lastSubEventIndex = physicalEvent.SubEvents.Count - 1;
                                // From the second sub-event on, each newly added one is
                                // repositioned onto its sharpest bend.
                                if (lastSubEventIndex > 0)
                                {
                                    this.CheckSubEventPosition(lastSubEventIndex, physicalEvent);
                                }
                            }
                        }
                        else
                        {
                            // addSubEvent is false only after backupSubEvent was set, so here the
                            // trailing positive splice is turned into a reflection and its peak,
                            // amplitude and position are recomputed over the span up to this
                            // boundary.
                            nextSubEventType = EventType.Reflection;
                            int localMinIdx = backupSubEvent.PositionIndex;

                            indexMax = localMinIdx;

                            maxSecondReflectionIdx = DspTools.MaxIndex(memTrace, indexMax, idxMaxLast);
                            firstReflectionValueClosingSecond = memTrace[indexMax] - attDeltaT * (maxSecondReflectionIdx - indexMax);
                            secondReflectionValueClosingFirst = lastMax - attDeltaT * (maxSecondReflectionIdx - idxMaxLast);
                            absoluteNoiseLevel = eventAnalysisSettings.SigmaNoiseRMSRefl * this.trc.GetNoiseLevelAtIndex(maxSecondReflectionIdx);
                            eventLevelOverFirstReflection = curveLevel - attDeltaT * (maxSecondReflectionIdx - physicalEvent.CursorAIndex);
                            reflectance1Level = maxSecondReflectionValue - eventLevelOverFirstReflection;
                            backupSubEvent.PeakPositionIndex = DspTools.MaxIndex(memTrace, indexMax, idxMaxLast);
                            backupSubEvent.PeakPosition = this.trc.Trace.ConvertSampleIndexToPosition(backupSubEvent.PeakPositionIndex);
                            backupSubEvent.Position = this.trc.Trace.ConvertSampleIndexToPosition(indexMax);

                            var subEventParams = new EventParamsForAnalysis();
                            subEventParams.AmplitudeMaxFromFloor = reflectance1Level;
                            subEventParams.SubSpliceBeginPosition = idxMaxFirst;
                            backupSubEvent.Tag = subEventParams;
                            backupSubEvent.Type = nextSubEventType;
                        }

                        // The scan jumps past the boundary: to at least cursorBeforeMin + 1 ahead
                        // or to idxMaxLast, and the loop then adds one. For example, i = 100,
                        // cursorBeforeMin = 4 and idxMaxLast = 103 give i = 105, so the next test
                        // starts at 106.
                        i = Math.Max(i + 1 + cursorBeforeMin, idxMaxLast);

                        // The closed boundary becomes the start of the next section, and its level
                        // becomes the next section's first level.
                        indexMax = idxMaxLast;
                        firstMax = lastMax;
                    }
                }
            }

            // if no subdivision
            if (physicalEvent.SubEvents.Count == 1)
            {
                physicalEvent.SubEvents.Clear();
            }
        }

        /// <summary>
        /// The get merge lsa length for merge.
        /// </summary>
        /// <param name="acqData">
        /// The acq data.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        internal int GetMergeLSALengthForMerge(AcquisitionData acqData)
        {
            // The merge window is the minimum merge distance or the Fresnel width divided by
            // MergePulseRatio, whichever is larger, capped by the maximum distance. For example,
            // 10, 15 and 50 samples give 15; the cap is applied last, so it wins over the minimum.
            var lsaLength = Math.Max(1, (int)(0.5 + (this.eventAnalysisSettings.MergeDistMinSec / acqData.DeltaT)));
            lsaLength = Math.Max(lsaLength, (int)(0.5 + (this.trc.GetNbrSamplesInFresnel(acqData) / this.eventAnalysisSettings.MergePulseRatio)));
            lsaLength = Math.Min(lsaLength, (int)(0.5 + (this.eventAnalysisSettings.MergeDistMaxSec / acqData.DeltaT)));
            return lsaLength;
        }

        /// <summary>
        /// Function UnMergedEvents.               
        /// </summary>
        internal void UnMergedEvents(int index)
        {
            // Splits an event at a reflective sub-event when the trace before the sub-event has
            // fallen back below the backscatter line in front of the event.
            var physicalEvent = this.trc.PhysicalEvents[index];
            var acqData = this.trc.Trace.FindAcquisitionDataForSampleIndex(physicalEvent.CursorAIndex);

            if (physicalEvent.SubEvents.Count > 0)
            {
                float[] memTrace = this.trc.Samples;
                var pos = DetectEvents.GetPositionForLSAAtCursorA(this.trc, index);
                // The pre-event line is fitted once and reused for every sub-event of this event.
                this.lsa.Fit(pos, physicalEvent.CursorAIndex, memTrace);
                var attDeltaT = -this.trc.AttenuationSec * acqData.DeltaT;

                // Sub-event 0 is the event's own start, so splitting starts at 1, and only
                // reflective sub-events are tested.
                for (int i = 1; i < physicalEvent.SubEvents.Count; i++)
                {
                    var subEvent = physicalEvent.SubEvents[i];

                    if (subEvent.Type != EventType.Reflection)
                    {
                        continue;
                    }

                    // The window is mergeLen samples before the sub-event, shortened near the
                    // trace start so the mean never reaches below sample 0.
                    var mergeLen = Math.Min(subEvent.PositionIndex, this.GetMergeLSALengthForMerge(acqData));
                    var curveValue = this.lsa.ValueFit(subEvent.PositionIndex - pos - mergeLen, attDeltaT, 20.0);
                    var meanCurveValue = DspTools.Mean(memTrace, subEvent.PositionIndex - mergeLen, subEvent.PositionIndex);

                    // The split is considered only when the extended pre-event line is above the
                    // window mean by more than the merge tolerance.
                    if (curveValue > meanCurveValue + this.eventAnalysisSettings.MergeTolerance_dB)
                    {
                        var maxBeforeSubEvent = DspTools.Max(memTrace, physicalEvent.SubEvents[i - 1].PositionIndex, subEvent.PositionIndex);
                        double maxAfterSubEvent;

                        if (i + 1 < physicalEvent.SubEvents.Count - 1)
                        {
                            maxAfterSubEvent = DspTools.Max(memTrace, subEvent.PositionIndex, physicalEvent.SubEvents[i + 1].PositionIndex);
                        }
                        else
                        {
                            maxAfterSubEvent = DspTools.Max(memTrace, subEvent.PositionIndex, physicalEvent.CursorBIndex);
                        }

                        // The split goes ahead unless the peak before the sub-event exceeds the
                        // peak after it by the merge peak difference or more.
                        if (maxBeforeSubEvent - maxAfterSubEvent < this.eventAnalysisSettings.MergePeakDifference_dB)
                        {
                            // Continue the rest of the scan
                            var physEvent = new PhysicalEvent();
                            // The new event runs from the sub-event to the old CursorB, the old
                            // event now ends at the sub-event, and the new one is inserted right
                            // after so the outer loop visits it next.
                            physEvent.CursorAIndex = physicalEvent.SubEvents[i].PositionIndex;
                            physEvent.CursorBIndex = physicalEvent.CursorBIndex;
                            physEvent.Type = physicalEvent.SubEvents[i].Type;
                            physEvent.Tag = physicalEvent.SubEvents[i].Tag;
                            physicalEvent.CursorBIndex = physEvent.CursorAIndex;
                            this.trc.PhysicalEvents.Insert(index + 1, physEvent);

                            if (physicalEvent.SubEvents.Count - i > 0)
                            {
                                // Sub-events from i on move to the new event, in order, and are
                                // then removed from the old one. A side left with a single
                                // sub-event is cleared, and the old event's shortened list ends
                                // this loop.
                                for (int a = 0; a < physicalEvent.SubEvents.Count - i; a++)
                                {
                                    physEvent.SubEvents.Insert(a, physicalEvent.SubEvents[i + a]);
                                }

                                if (physEvent.SubEvents.Count == 1)
                                {
                                    physEvent.SubEvents.Clear();
                                }

                                for (int a = physicalEvent.SubEvents.Count - 1; a >= i; a--)
                                {
                                    physicalEvent.SubEvents.RemoveAt(a);
                                }

                                if (physicalEvent.SubEvents.Count == 1)
                                {
                                    physicalEvent.SubEvents.Clear();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Function UnMergedEvents.               
        /// </summary>
        internal void UnMergedEvents()
        {
            // Count is read again on each pass, so events inserted by a split are also visited and
            // can be split further.
            for (int i = 1; i < this.trc.PhysicalEvents.Count; i++)
            {
                this.UnMergedEvents(i);
            }
        }

        /// <summary>
        /// Function ErrorLsa.               
        /// </summary>
        internal double ErrorLsa(int start, int end, int cursorA, int projection)
        {
            // Estimates the uncertainty of a line fitted over [start, end) and projected past its
            // end. Too short a span falls back to noise plus speckle.
            var acqData = this.trc.Trace.FindAcquisitionDataForSampleIndex(start);
            double error = 0;

            // Insufficient data, a default minimum is needed.
            if (end - start < 5)
            {
                error = this.trc.GetNoiseLevelAtIndex(cursorA) + this.trc.NoiseSpeckle;
                return error;
            }

            // The fit uses the raw samples with their scale factor, not the processed Samples
            // array.
            this.lsa.Fit(start, end, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
            this.lsa.Errors(start, end, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);

            int nbrSamples = (end - start);
            double filterANalogENBW = TraceLayerForAnalysis.GetAnalogFilterENBW(acqData);
            double filterHighENBW = TraceLayerForAnalysis.GetLowBandwidthFilterHzENBW(acqData);
            // filteredENBW is the combined filter response length in samples, at least 1, so
            // nearby samples are not counted as independent.
            double filteredENBW = (filterANalogENBW + filterHighENBW) / acqData.DeltaT;
            filteredENBW = Math.Max(1.0, filteredENBW);

            // Effective independent samples are nbrSamples / ENBW, capped by the fit's crossing
            // count (at least 1). For example, 100 samples with an ENBW of 4 give 25, cut to 10 if
            // there were 10 crossings.
            double nbrSampleEfectif = nbrSamples / filteredENBW;
            nbrSampleEfectif = Math.Min(Math.Max(1.0, lsa.NumberOfCrossing), nbrSampleEfectif);
            // fresnelNoSample counts whole Fresnel widths in the window, at least 1; each one
            // contributes an independent speckle value.
            double fresnelNoSample = Math.Max(1.0, (int)(nbrSamples / this.trc.GetNbrSamplesInFresnel(acqData)));

            double lsaSDError = lsa.RmsError / Math.Sqrt(nbrSampleEfectif);
            double speckleSDError = this.trc.NoiseSpeckle / Math.Sqrt(fresnelNoSample);

            // With fewer than 20 effective samples the level error is raised to at least the local
            // noise and then tripled, and projection is dropped.
            if (nbrSampleEfectif < 20)
            {
                lsaSDError = Math.Max(lsaSDError, this.trc.GetNoiseLevelAtIndex(cursorA));
                lsaSDError = lsaSDError * 3;
                projection = 0;
            }

            // n/√12 is the standard deviation of positions spread evenly over n samples, which
            // turns a level error into a slope error.
            var span = nbrSamples / Math.Sqrt(12.0);
            var lsaSlopeError = (lsaSDError) / span;
            var speckleSlopeError = speckleSDError / span;
            // Slope error grows with distance from the window centre: the projection plus half the
            // window, using integer division.
            var lsaError = lsaSlopeError * (projection + (nbrSamples / 2));
            var speckleError = speckleSlopeError * (projection + (nbrSamples / 2));

            // Calc a new total error
            error = Math.Sqrt(lsaSDError * lsaSDError + speckleSDError * speckleSDError + lsaError * lsaError + speckleError * speckleError);
            return error;
        }

        /// <summary>
        /// Function MergeCloseEvents.               
        /// </summary>
        internal void MergeCloseEvents()
        {
            // if there is an event adjacent the current reflectance, we merge and create subevent automatically
            for (int i = this.trc.PhysicalEvents.Count - 1; i > 0; i--)
            {
                var physicalEvent = this.trc.PhysicalEvents[i];
                var eventBefPhysicalEvent = this.trc.PhysicalEvents[i - 1];
                // Stops once the earlier event lies before the output connector.
                if (eventBefPhysicalEvent.CursorAIndex < (this.trc.AcquisitionData.TimeToOutputConnector / this.trc.AcquisitionData.DeltaT))
                {
                    break;
                }

                // blind marks an earlier event that ends more than MaxGainer above its start and
                // is followed within one pulse width.
                bool blind = false;
                if (this.trc.Samples[eventBefPhysicalEvent.CursorBIndex] > this.trc.Samples[eventBefPhysicalEvent.CursorAIndex] + this.trc.Settings.MaxGainer
                               && physicalEvent.CursorAIndex - eventBefPhysicalEvent.CursorBIndex < (this.trc.GetNbrSamplesInpulse(this.trc.AcquisitionData)))
                {
                    blind = true;
                }

                // Only touching events (a gap of 1 or less) or blind ones are merged; others are
                // skipped.
                if (physicalEvent.CursorAIndex - eventBefPhysicalEvent.CursorBIndex > 1 && (blind == false))
                {
                    continue;
                }

                // Do not merged valid Gain event.
                bool mergeEvent = true;

                bool saturation = false;

                EventParamsForAnalysis eventParams = (EventParamsForAnalysis)eventBefPhysicalEvent.Tag;

                // A saturated earlier peak followed by a negative splice with NaN loss, a loss
                // under 1, or multimode fibre keeps the splice out of the sub-events; positive
                // splices are never added.
                if (this.trc.Samples[eventParams.PositionMax] >= this.trc.AcquisitionData.FresnelSaturationLevel)
                {
                    saturation = true;
                }

                if (saturation && physicalEvent.Type == EventType.NegativeSplice)
                {
                    if (double.IsNaN(physicalEvent.Loss) || physicalEvent.Loss < 1 || trc.Trace.PhysicalFiberCharacteristics[0].IsMultiMode)
                    {
                        mergeEvent = false;
                    }
                }

                if (physicalEvent.Type == EventType.PositiveSplice)
                {
                    mergeEvent = false;
                }

                if (mergeEvent)
                {
                    // An earlier event without sub-events first gets one for itself, so the merged
                    // result lists both parts.
                    if (eventBefPhysicalEvent.SubEvents.Count == 0)
                    {
                        var subEvent = new SubEvent();
                        subEvent.PositionIndex = eventBefPhysicalEvent.CursorAIndex;
                        subEvent.Position = eventBefPhysicalEvent.Position;
                        subEvent.PeakPositionIndex = eventParams.PositionMax;
                        subEvent.PeakPosition = this.trc.Trace.ConvertSampleIndexToPosition(subEvent.PeakPositionIndex);
                        subEvent.Reflectance = eventBefPhysicalEvent.Reflectance;

                        EventParamsForAnalysis suBEventParams = new EventParamsForAnalysis();
                        suBEventParams.AmplitudeMaxFromFloor = eventParams.AmplitudeMaxFromFloor;

                        subEvent.Tag = suBEventParams;
                        subEvent.Type = eventBefPhysicalEvent.Type;

                        eventBefPhysicalEvent.SubEvents.Add(subEvent);
                    }


                    // A current event without sub-events is added as one; under blind it is
                    // recorded as a reflection.
                    if (physicalEvent.SubEvents.Count == 0)
                    {
                        // Both event have no subpulse marker, simply extend the event to this one
                        SubEvent subEvent = new SubEvent();
                        subEvent.PositionIndex = physicalEvent.CursorAIndex;
                        subEvent.Position = this.trc.Trace.ConvertSampleIndexToPosition(subEvent.PositionIndex);
                        EventParamsForAnalysis subEventParams = (EventParamsForAnalysis)physicalEvent.Tag;
                        subEvent.PeakPositionIndex = subEventParams.PositionMax;
                        subEvent.PeakPosition = this.trc.Trace.ConvertSampleIndexToPosition(subEvent.PeakPositionIndex);
                        subEvent.Reflectance = physicalEvent.Reflectance;

                        EventParamsForAnalysis suBEventParams = new EventParamsForAnalysis();
                        suBEventParams.AmplitudeMaxFromFloor = subEventParams.AmplitudeMaxFromFloor;

                        subEvent.Tag = suBEventParams;
                        subEvent.Type = physicalEvent.Type;

                        if (blind)
                        {
                            subEvent.Type = EventType.Reflection;
                        }

                        eventBefPhysicalEvent.SubEvents.Add(subEvent);
                    }
                    else
                    {
                        // Existing sub-events are appended in order, the first being made a
                        // reflection under blind.
                        if (blind)
                        {
                            physicalEvent.SubEvents[0].Type = EventType.Reflection;
                        }

                        for (int j = 0; j < physicalEvent.SubEvents.Count; j++)
                        {
                            eventBefPhysicalEvent.SubEvents.Add(physicalEvent.SubEvents[j]);
                        }
                    }
                }

                // adjust cursorB
                eventBefPhysicalEvent.CursorBIndex = physicalEvent.CursorBIndex;

                this.trc.PhysicalEvents.Remove(physicalEvent);
            }
        }

        /// <summary>
        /// Function CheckSubEventPosition.               
        /// </summary>
        internal void CheckSubEventPosition()
        {
            // Sub-event 0 is skipped in every event; only the later ones are repositioned.
            foreach (var phyEvent in this.trc.PhysicalEvents)
            {
                for (var j = 1; j < phyEvent.SubEvents.Count; j++)
                {
                    this.CheckSubEventPosition(j, phyEvent);
                }
            }
        }

        /// <summary>
        /// Description.                      
        /// </summary>
        internal void CheckSubEventPosition(int subIdx, PhysicalEvent physicalEvent)
        {
            // Moves one sub-event onto its sharpest bend: reflections move to where the rise
            // starts, and negative splices move to a steep fall.
            var subEvent = physicalEvent.SubEvents[subIdx];
            var nbrSamplesInFresnel = this.trc.GetNbrSamplesInFresnel(this.trc.AcquisitionData);
            var nbrSamplesInFresnelRiseTime = this.trc.GetNbrSamplesInFresnelRiseTime(this.trc.AcquisitionData);
            var angleBestRef = Constant.Pi;
            var bestIdx = subEvent.PositionIndex;
            var offsetIdx = 1;
            var memTrace = this.trc.Samples;

            // For a reflection, the scan goes back from the peak with single-sample steps, keeping
            // the bend with the smallest angle where the later step rises more than the earlier
            // one. The position ends one sample before that bend, or stays unchanged if none
            // qualifies.
            if (subEvent.Type == EventType.Reflection)
            {
                for (var i = subEvent.PeakPositionIndex; i >= subEvent.PositionIndex; i--)
                {
                    // Two samples are needed behind i, so the scan stops near the trace start.
                    if ((i - offsetIdx - offsetIdx) < 0)
                    {
                        break;
                    }

                    var angleBeforeRef = memTrace[i] - memTrace[i - offsetIdx];
                    var angleAfterRef = memTrace[i - offsetIdx] - memTrace[i - offsetIdx - offsetIdx];
                    var angleBeforeRadian = Math.Atan(Math.Abs(angleBeforeRef) / offsetIdx);
                    var angleAfterRadian = Math.Atan(Math.Abs(angleAfterRef) / offsetIdx);
                    var angleSubEventDegree = Constant.Pi;

                    if (Math.Sign(angleBeforeRef) == Math.Sign(angleAfterRef))
                    {
                        angleSubEventDegree = Constant.Pi - angleBeforeRadian + angleAfterRadian;
                    }
                    else
                    {
                        angleSubEventDegree = Constant.Pi - angleBeforeRadian - angleAfterRadian;
                    }

                    if (angleSubEventDegree < angleBestRef && angleBeforeRef > angleAfterRef)
                    {
                        angleBestRef = angleSubEventDegree;
                        bestIdx = i - offsetIdx;
                    }
                }

                subEvent.PositionIndex = bestIdx;
            }

            var deltaIdx = (int)Math.Round(
                this.trc.Trace.PhysicalFiberCharacteristics[0].ConvertDistanceToTimeOfFlight(10.0) / this.trc.AcquisitionData.DeltaT);

            if (subEvent.Type == EventType.NegativeSplice)
            {
                // For a negative splice the steps are half a Fresnel width, rounded up, and the
                // scan ends at the next sub-event or at CursorB.
                offsetIdx = (int)Math.Ceiling(nbrSamplesInFresnel / 2.0);

                int end = physicalEvent.CursorBIndex;

                if (subIdx + 1 < physicalEvent.SubEvents.Count)
                {
                    end = physicalEvent.SubEvents[subIdx + 1].PositionIndex;
                }

                double bestSlopeRatio = 0.0;
                int bestLossPeakIdx = subEvent.PositionIndex;
                double curveLevelForPeakIdx = 0;

                for (int j = Math.Max(0, subEvent.PeakPositionIndex - offsetIdx); j + offsetIdx + offsetIdx < end; j++)
                {
                    var cur = memTrace[j];
                    var next1 = memTrace[j + offsetIdx];
                    var next2 = memTrace[j + offsetIdx + offsetIdx];

                    var rise3sample = cur - next1;
                    var fall3sample = next1 - next2;

                    // A candidate must fall over its second step by more than over its first; it
                    // replaces the best only if both its ratio and its fall are larger. For
                    // example, 0.02 then 1.0 gives a ratio of 50.
                    if (fall3sample > 0 && fall3sample > rise3sample && rise3sample != 0 && (Math.Abs(fall3sample / rise3sample) > bestSlopeRatio) && (fall3sample > curveLevelForPeakIdx))
                    {
                        bestSlopeRatio = Math.Abs(fall3sample / rise3sample);
                        curveLevelForPeakIdx = fall3sample;
                        bestLossPeakIdx = j + offsetIdx;
                    }

                    // The scan stops once the middle sample drops below the sub-event's current
                    // level.
                    if (memTrace[(j + offsetIdx)] < memTrace[subEvent.PositionIndex])
                    {
                        break;
                    }
                }

                // Maximum slope can be minimal only on a event, if its left and right value is at the noise level
                if (bestSlopeRatio > 30.0 && curveLevelForPeakIdx > 0)
                {
                    subEvent.PositionIndex = bestLossPeakIdx;
                    subEvent.Type = EventType.NegativeSplice;
                }
            }
        }

        /// <summary>
        /// El remove events in mask documentation.           
        /// </summary>
        internal void RemoveEventsInMask()
        {
            // iStart shifts trace indices into MaskVector, which starts at the acquisition's first
            // sample.
            int iStart = this.trc.AcquisitionData.ConvertTraceTimeToSampleIndex(this.trc.AcquisitionData.RangeStart);

            for (int i = 0; i < this.trc.PhysicalEvents.Count; i++)
            {
                var physicalEvent = this.trc.PhysicalEvents[i];
                // Sub-events whose start lies inside the mask are removed, from last to first so
                // the indices stay valid.
                for (int j = physicalEvent.SubEvents.Count - 1; j >= 0; j--)
                {
                    if (this.trc.MaskVector[physicalEvent.SubEvents[j].PositionIndex + iStart])
                    {
                        physicalEvent.SubEvents.RemoveAt(j);
                    }
                }

                // A masked CursorB is pushed to the first unmasked sample after it, then clamped
                // to the trace.
                if (this.trc.MaskVector[physicalEvent.CursorBIndex + iStart])
                {
                    for (int k = physicalEvent.CursorBIndex; k + iStart < this.trc.MaskVector.Length; k++)
                    {
                        if (!this.trc.MaskVector[k + iStart])
                        {
                            break;
                        }

                        physicalEvent.CursorBIndex++;
                    }

                    physicalEvent.CursorBIndex = Math.Min(physicalEvent.CursorBIndex, this.trc.Samples.Length - 1);

                    // Events that start inside the widened span, and after this event's CursorA,
                    // are absorbed: their CursorB extends this one, and they are removed.
                    for (int j = this.trc.PhysicalEvents.Count - 1; j >= 0; j--)
                    {
                        if (physicalEvent.CursorBIndex > this.trc.PhysicalEvents[j].CursorAIndex && physicalEvent.CursorAIndex < this.trc.PhysicalEvents[j].CursorAIndex)
                        {
                            physicalEvent.CursorBIndex = Math.Max(physicalEvent.CursorBIndex, this.trc.PhysicalEvents[j].CursorBIndex);
                            this.trc.PhysicalEvents.RemoveAt(j);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// El remove sub event after saturation.             
        /// </summary>
        internal void RemoveSubEventsAfterSaturation()
        {
            // Applies only to pulses no longer than 3.1e-9; longer pulses return at once.
            if (this.trc.Trace.Pulse > 3.1e-9)
            {
                return;
            }

            // distAfterSaturation is the sample count for the time of flight of a distance of 1.0
            // along the fibre.
            var distAfterSaturation = (int)(
                this.trc.Trace.PhysicalFiberCharacteristics[0].ConvertDistanceToTimeOfFlight(1.0) / this.trc.AcquisitionData.DeltaT);

            for (int i = 0; i < this.trc.PhysicalEvents.Count; i++)
            {
                var physicalEvent = this.trc.PhysicalEvents[i];
                // The search starts at SubCursorA and then scans the cursor span; the >=
                // comparison keeps the last of equal maxima.
                int maxIdx = physicalEvent.SubCursorAIndex;
                for (int j = physicalEvent.CursorAIndex; j <= physicalEvent.CursorBIndex; j++)
                {
                    if (this.trc.Samples[j] >= this.trc.Samples[maxIdx])
                    {
                        maxIdx = j;
                    }
                }

                // In a saturated event, sub-events peaking up to distAfterSaturation after the
                // maximum are removed, and fewer than two remaining means no split is kept.
                if (this.trc.Samples[maxIdx] >= this.trc.AcquisitionData.FresnelSaturationLevel)
                {
                    for (int j = physicalEvent.SubEvents.Count - 1; j >= 0; j--)
                    {
                        var curIdx = physicalEvent.SubEvents[j].PeakPositionIndex;
                        if (curIdx > maxIdx && curIdx <= maxIdx + distAfterSaturation)
                        {
                            physicalEvent.SubEvents.RemoveAt(j);
                        }
                    }

                    if (physicalEvent.SubEvents.Count < 2)
                    {
                        physicalEvent.SubEvents.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// The validate events after saturation.       
        /// </summary>
        internal void ValidateEventsAfterSaturation()
        {
            int iStart = this.trc.AcquisitionData.ConvertTraceTimeToSampleIndex(this.trc.AcquisitionData.RangeStart);

            for (int i = 0; i < this.trc.PhysicalEvents.Count; i++)
            {
                var physicalEvent = this.trc.PhysicalEvents[i];

                // Events not flagged Saturated are processed, and so is every event when
                // PulseSamplingDelay is not negative.
                if ((physicalEvent.Status & EventStatus.Saturated) != EventStatus.Saturated
                    || !(this.trc.AcquisitionData.PulseSamplingDelay < 0.0))
                {
                    // Erase event in saturation
                    for (int j = physicalEvent.SubEvents.Count - 1; j >= 0; j--)
                    {
                        var noisePos = physicalEvent.SubEvents[j].PeakPositionIndex + iStart;
                        if (this.trc.AcquisitionData.SummedSamples[noisePos]
                            < (this.trc.SaturationMaskThresholdVector[noisePos]))
                        {
                            physicalEvent.SubEvents.RemoveAt(j);
                        }
                    }

                    int cursorBIndex = physicalEvent.CursorBIndex;
                    var validCursorB = false;

                    // With a nonzero mask threshold at CursorB, CursorB moves to the first sample
                    // where the threshold is zero, provided some sample on the way fell under five
                    // times the threshold; otherwise it stays.
                    if (trc.SaturationMaskThresholdVector[physicalEvent.CursorBIndex] != 0.0f)
                    {
                        for (int j = physicalEvent.CursorBIndex; j < this.trc.SaturationMaskThresholdVector.Length; j++)
                        {
                            if (trc.AcquisitionData.SummedSamples[j] < 5.0 * trc.SaturationMaskThresholdVector[j])
                            {
                                validCursorB = true;
                            }

                            if (trc.SaturationMaskThresholdVector[j] == 0.0f)
                            {
                                if (!validCursorB)
                                {
                                    break;
                                }

                                cursorBIndex = j;
                                break;
                            }
                        }

                        cursorBIndex = Math.Min(cursorBIndex, this.trc.Samples.Length - 1);
                        physicalEvent.CursorBIndex = cursorBIndex;
                        // Events starting inside the widened span are removed when their summed
                        // maximum stays below the threshold at their start; on monomode fibre
                        // their CursorB also extends this one. Otherwise this event's CursorB is
                        // cut back to their CursorA.
                        for (int j = this.trc.PhysicalEvents.Count - 1; j >= 0; j--)
                        {
                            if (cursorBIndex > this.trc.PhysicalEvents[j].CursorAIndex
                                && physicalEvent.CursorAIndex < this.trc.PhysicalEvents[j].CursorAIndex)
                            {
                                var startCursor = this.trc.PhysicalEvents[j].CursorAIndex;
                                var endCursor = this.trc.PhysicalEvents[j].CursorBIndex;
                                var maxSummedSamples = DspTools.Max(this.trc.AcquisitionData.SummedSamples, iStart + startCursor, iStart + endCursor);
                                if (maxSummedSamples < this.trc.SaturationMaskThresholdVector[startCursor])
                                {
                                    if (this.trc.Trace.PhysicalFiberCharacteristics[0].IsMonoMode)
                                    {
                                        physicalEvent.CursorBIndex = Math.Max(cursorBIndex, this.trc.PhysicalEvents[j].CursorBIndex);
                                    }

                                    this.trc.PhysicalEvents.RemoveAt(j);
                                }
                                else
                                {
                                    // Reduce cursorBIndex. So further validation will be compute on lesser sample and noise...
                                    physicalEvent.CursorBIndex = this.trc.PhysicalEvents[j].CursorAIndex;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The validate events after reflectance.   
        /// </summary>
        internal void ValidateEventsAfterReflectance()
        {
            int iStart = this.trc.AcquisitionData.ConvertTraceTimeToSampleIndex(this.trc.AcquisitionData.RangeStart);

            for (int i = 0; i < this.trc.PhysicalEvents.Count; i++)
            {
                var physicalEvent = this.trc.PhysicalEvents[i];

                // Erase event in saturation
                for (int j = physicalEvent.SubEvents.Count - 1; j >= 0; j--)
                {
                    var noisPos = physicalEvent.SubEvents[j].PeakPositionIndex;
                    if (this.trc.AcquisitionData.SummedSamples[noisPos + iStart] < this.trc.ReflectanceOscillationMaskThresholdVector[noisPos])
                    {
                        physicalEvent.SubEvents.RemoveAt(j);
                    }
                }

                int cursorBIndex = physicalEvent.CursorBIndex;
                var validCursorB = true;
                if (this.trc.ReflectanceOscillationMaskThresholdVector[physicalEvent.CursorBIndex] != 0.0f)
                {
                    // When there is a next event, CursorB is extended only if some sample up to
                    // the next event's CursorA drops under the mask; the last event is always
                    // extended.
                    if (i + 1 < this.trc.PhysicalEvents.Count)
                    {
                        validCursorB = false;
                        for (int j = physicalEvent.CursorBIndex; j <= this.trc.PhysicalEvents[i + 1].CursorAIndex; j++)
                        {
                            if (this.trc.AcquisitionData.SummedSamples[j + iStart] < this.trc.ReflectanceOscillationMaskThresholdVector[j])
                            {
                                validCursorB = true;
                                break;
                            }
                        }
                    }

                    if (validCursorB)
                    {
                        // CursorB advances by one for each consecutive nonzero mask sample from
                        // CursorB.
                        for (int j = physicalEvent.CursorBIndex; j < this.trc.ReflectanceOscillationMaskThresholdVector.Length; j++)
                        {
                            if (this.trc.ReflectanceOscillationMaskThresholdVector[j] == 0.0)
                            {
                                break;
                            }

                            cursorBIndex++;
                        }

                        cursorBIndex = Math.Min(cursorBIndex, this.trc.Samples.Length - 1);
                        physicalEvent.CursorBIndex = cursorBIndex;
                        // Events inside the widened span are absorbed and removed when their
                        // summed maximum is under the mask at their start; otherwise CursorB is
                        // cut back to their CursorA.
                        for (int j = this.trc.PhysicalEvents.Count - 1; j >= 0; j--)
                        {
                            if (cursorBIndex > this.trc.PhysicalEvents[j].CursorAIndex
                                     && physicalEvent.CursorAIndex < this.trc.PhysicalEvents[j].CursorAIndex)
                            {
                                var startCursor = this.trc.PhysicalEvents[j].CursorAIndex;
                                var endCursor = this.trc.PhysicalEvents[j].CursorBIndex;
                                var maxSummedSamples = DspTools.Max(
                                    this.trc.AcquisitionData.SummedSamples, iStart + startCursor, iStart + endCursor);
                                if (maxSummedSamples < this.trc.ReflectanceOscillationMaskThresholdVector[startCursor])
                                {
                                    physicalEvent.CursorBIndex = Math.Max(cursorBIndex, this.trc.PhysicalEvents[j].CursorBIndex);
                                    this.trc.PhysicalEvents.RemoveAt(j);
                                }
                                else
                                {
                                    // Reduce cursorBIndex. So further validation will be compute on lesser sample and noise...
                                    physicalEvent.CursorBIndex = this.trc.PhysicalEvents[j].CursorAIndex;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Function CheckPulseOverlap               
        /// </summary>
        private bool CheckPulseOverlap(
            PhysicalEvent physicalEvent, SubEvent subEvent, int subCursorA, int subCursorB, double curveLevel)
        {
            // Moves a new reflective sub-event back to where its own pulse starts when its rise
            // overlaps the previous section's fall. It returns false only when no reference window
            // remains before it.
            int beginLeftApproximationIndex = subCursorA;
            if (physicalEvent.SubEvents.Count > 0)
            {
                float[] memTrace = this.trc.Samples;
                // A sub-event starting below the noise floor is accepted unchanged.
                if (memTrace[subCursorA] < this.trc.RmsNoiseDbOtdr)
                {
                    return true;
                }

                int fallingScanThres = 1;
                double fallingBandwidthDuration = 1.0 / (2.0 * Constant.Pi * this.trc.AcquisitionData.Bandwidth);
                // fallingThresholdBandwidth is the samples in 1/(2π·Bandwidth). For example, 100
                // MHz gives about 1.59 ns, which is round(3.18) = 3 samples at 0.5 ns.
                int fallingThresholdBandwidth = (int)Math.Round(fallingBandwidthDuration / this.trc.AcquisitionData.DeltaT);

                int startSearchLeftEvent = subCursorA;
                int endSearchLeftEvent = subCursorB;
                int backupBeginLeftApproximationIndex = startSearchLeftEvent;

                int nbrSamplesInFresnel = this.trc.GetNbrSamplesInFresnel(this.trc.AcquisitionData);
                int nbrSamplesInpulse = this.trc.GetNbrSamplesInpulse(this.trc.AcquisitionData);

                double lossMax = double.MinValue;
                bool fallingScan = false;
                // Each step compares a one-sample drop with the drop over the bandwidth window;
                // the window must fit before subCursorB.
                for (int i = startSearchLeftEvent; i < (endSearchLeftEvent - fallingScanThres - fallingThresholdBandwidth); i++)
                {
                    double angleBeforeRef = memTrace[i] - memTrace[i + fallingScanThres];
                    double angleAfterRef = memTrace[i + fallingScanThres] - memTrace[i + fallingScanThres + fallingThresholdBandwidth];

                    // Both parts falling, with the longer one falling by more than 1, marks the
                    // next event's start and ends the scan.
                    if (i > startSearchLeftEvent && Math.Sign(angleBeforeRef) == 1 &&
                        Math.Sign(angleAfterRef) == 1 && angleAfterRef > 1.0 && (angleBeforeRef / angleAfterRef > fallingScanThres / fallingThresholdBandwidth))
                    {
                        break; ////Second event begining detected. Nothing more to do
                    }

                    // Where the longer window falls by more than the single step, the angle
                    // between the two slopes is measured; the largest angle sets the candidate
                    // start.
                    if (angleAfterRef > 0 && angleBeforeRef < angleAfterRef && angleBeforeRef != 0.0)
                    {
                        double beforeRefAngleDegree = Math.Atan2(Math.Abs(angleBeforeRef), fallingScanThres) * 180 / Math.PI;
                        double afterRefAngleDegree = Math.Atan2(angleAfterRef, fallingThresholdBandwidth) * 180 / Math.PI;
                        double internalAngleDegree = 0.0;
                        if (angleBeforeRef > 0.0)
                        {
                            internalAngleDegree = afterRefAngleDegree - beforeRefAngleDegree;
                        }
                        else
                        {
                            internalAngleDegree = afterRefAngleDegree + beforeRefAngleDegree;
                        }

                        if (internalAngleDegree > lossMax)
                        {
                            lossMax = internalAngleDegree;
                            beginLeftApproximationIndex = i + fallingScanThres;
                            fallingScan = true;
                        }
                    }
                }

                // Without any such bend the sub-event is kept as it was.
                if (!fallingScan)
                {
                    return true;
                }

                // Refinement applies only when the bend lies within 0.75 Fresnel of subCursorA.
                if ((beginLeftApproximationIndex - subCursorA) < 0.75 * nbrSamplesInFresnel)
                {
                    // The reference window lies one Fresnel before the sub-event, inside the
                    // event, and starts no earlier than the last sub-event; it begins at that
                    // sub-event when its level is within 1 of the window end.
                    int leftCursorB = Math.Max(physicalEvent.CursorAIndex, beginLeftApproximationIndex - nbrSamplesInFresnel);
                    int leftCursorA = Math.Max(physicalEvent.CursorAIndex, subCursorA - nbrSamplesInFresnel);
                    if (physicalEvent.SubEvents.Count > 1)
                    {
                        leftCursorA = Math.Max(leftCursorA, physicalEvent.SubEvents[physicalEvent.SubEvents.Count - 1].PositionIndex);
                        if (Math.Abs(memTrace[physicalEvent.SubEvents[physicalEvent.SubEvents.Count - 1].PositionIndex] - memTrace[leftCursorB]) < 1.0)
                        {
                            leftCursorA = physicalEvent.SubEvents[physicalEvent.SubEvents.Count - 1].PositionIndex;
                        }
                    }

                    if (leftCursorB <= leftCursorA)
                    {
                        return false;
                    }

                    // The two levels are combined in linear form and converted back. For example,
                    // 10 and 10 give 5·log10(200), about 11.5.
                    double leftCurveLevel = DspTools.Mean(memTrace, subCursorA, beginLeftApproximationIndex);
                    double rightCurveLevel = DspTools.Mean(memTrace, leftCursorA, leftCursorB);
                    double combinedCurveLevel = 5.0 * Math.Log10(Math.Pow(10.0, leftCurveLevel / 5.0) + Math.Pow(10.0, rightCurveLevel / 5.0));
                    int maxIndex = DspTools.MaxIndex(memTrace, leftCursorB, subCursorA);
                    double maxValue = memTrace[maxIndex];
                    // A maximum within 1.5 of that combined level is treated as the sum of the two
                    // pulses.
                    if (Math.Abs(maxValue - combinedCurveLevel) < 1.5)
                    {
                        // The tolerance is the window's standard deviation, or the endpoint
                        // difference when that is NaN.
                        double maxError = DspTools.StandardDeviation(memTrace, leftCursorA, leftCursorB);
                        if (double.IsNaN(maxError))
                        {
                            maxError = Math.Abs(memTrace[leftCursorA] - memTrace[leftCursorB]);
                        }

                        int fallingThreshold = (int)Math.Max(1, Math.Round((leftCursorB - leftCursorA) / 3.0));
                        // Walking back from the maximum with steps of a third of the window, the
                        // first sample below the halfway level whose drop is under the tolerance
                        // becomes the new start.
                        for (int i = maxIndex; (i - fallingThreshold) > leftCursorA; i--)
                        {
                            double diff = maxValue - Math.Max(leftCurveLevel, rightCurveLevel);
                            if (memTrace[i] < maxValue - (diff / 2.0))
                            {
                                double lossLocal = memTrace[i] - memTrace[i - fallingThreshold];
                                if (lossLocal < maxError)
                                {
                                    beginLeftApproximationIndex = i;
                                    break;
                                }
                            }
                        }
                    }
                }

                // The sub-event's position, peak and amplitude over curveLevel are rewritten from
                // the chosen start.
                subEvent.PositionIndex = beginLeftApproximationIndex;
                subEvent.PeakPositionIndex = DspTools.MaxIndex(memTrace, beginLeftApproximationIndex, subCursorB);
                subEvent.PeakPosition = this.trc.Trace.ConvertSampleIndexToPosition(subEvent.PeakPositionIndex);
                subEvent.Position = this.trc.Trace.ConvertSampleIndexToPosition(beginLeftApproximationIndex);

                var eventParams = (EventParamsForAnalysis)subEvent.Tag;
                eventParams.AmplitudeMaxFromFloor = memTrace[subEvent.PeakPositionIndex] - curveLevel;

                // The previous last sub-event's peak is recomputed only up to the new start, so
                // the two peaks do not overlap.
                int idx = Math.Min(subCursorA, beginLeftApproximationIndex);
                var secondEvent = physicalEvent.SubEvents[physicalEvent.SubEvents.Count - 1];
                secondEvent.PeakPositionIndex = DspTools.MaxIndex(memTrace, secondEvent.PositionIndex, idx);
                secondEvent.PeakPosition = this.trc.Trace.ConvertSampleIndexToPosition(secondEvent.PeakPositionIndex);
                var secondParams = (EventParamsForAnalysis)secondEvent.Tag;
                secondParams.AmplitudeMaxFromFloor = memTrace[secondEvent.PeakPositionIndex] - curveLevel;
            }

            return true;
        }

        #endregion Fonctions Internes
    }
}
