/*
 * Turns fiber-ranger single-pulse traces into link elements and link results on an OlmMeasurement,
 * one wavelength at a time. Analyse picks each used wavelength, filters its ranger traces, fills
 * missing samples from acquisition data, finds Fresnel reflections shared across traces, and
 * merges a new end-of-fiber estimate into the one kept from earlier calls. It then clears the
 * measurement's link elements and replays DoMeasurement for every wavelength already processed
 * before the current one. DoMeasurement builds connection, launch, link-end and cutoff events with
 * RBS fits, then computes loss, ORL and ratings. The instance keeps endOfFiber, the
 * processed-wavelength list and the full trace collection between calls, so OlmMeasurement must be
 * set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Common;
using Ralsanex.Otdr.Eventing;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Simulation;
using Ralsanex.Otdr.Value;
using Ralsanex.Kernos.SignalProcessing;
using Ralsanex.Kernos.Optical.Analysis;
using System.Reflection;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Holds state across Analyse calls: the merged end of fiber, the list of processed
    /// wavelengths, the Fresnel list of the latest wavelength and the full trace collection. Later
    /// wavelengths can therefore change the link length and the events used for earlier ones.
    /// </summary>
    public class RangerAnalysis
    {

        public RangerAnalysis()
        {
        }

        /// <summary>
        /// Receives every result. Analyse throws ArgumentNullException when it is null, before any
        /// other state is touched.
        /// </summary>
        public OlmMeasurement OlmMeasurement
        {
            get
            {
                return olmMeasurement;
            }
            set
            {
                olmMeasurement = value;
            }
        }
        OlmMeasurement olmMeasurement;

        /// <summary>
        /// Each wavelength whose DoMeasurement has run is stored once here. Analyse replays all of
        /// them after resetting LinkElements, so every processed wavelength is measured again
        /// against the end of fiber as it stands now.
        /// </summary>
        List<double> processedWavelengths = new List<double>();

        /// <summary>
        /// Null until the first LocateEndOfFiber; after that it is replaced only by
        /// LocateEndOfFiber's merge rule. DoMeasurement and BuildLinkElements dereference it
        /// without a null check, so they need a prior locate.
        /// </summary>
        RangerEndOfFiber endOfFiber;
        internal RangerEndOfFiber EndOfFiber
        {
            get { return endOfFiber; }
        }

        /// <summary>
        /// NaN before any wavelength has been analysed, otherwise the merged end-of-fiber position.
        /// </summary>
        public double EndOfFiberPosition
        {
            get
            {
                if (endOfFiber == null)
                    return double.NaN;
                else
                    return endOfFiber.Position;
            }
        }

        RbsLevelEstimation rbsLevelEstimation = new RbsLevelEstimation();

        /// <summary>
        /// Reflections found across all ranger traces of the wavelength being analysed, kept in
        /// ascending CursorA order. The list is rebuilt on each BuildFresnelList call and shared by
        /// the per-trace detection passes.
        /// </summary>
        PhysicalEventCollection fresnels;

        bool allowLocalErrorGeneration;

        /// <summary>
        /// Copied to every RangerEndOfFiber that LocateEndOfFiber creates.
        /// </summary>
        public bool AllowLocalErrorGeneration
        {
            get { return allowLocalErrorGeneration; }
            set { allowLocalErrorGeneration = value; }
        }

        public bool FaultConditionDetected()
        {
            return true;
        }

        public PhysicalEventCollection Fresnels
        {
            get { return fresnels; }
        }

        /// <summary>
        /// Static, so one value is shared by every instance; NaN by default. It is passed to each
        /// new RangerEndOfFiber as its minimum end-of-fiber distance.
        /// </summary>
        static double minimumEndOfFiberDistance = double.NaN;
        public static double MinimumEndOfFiberDistanceForProductionTest
        {
            get { return minimumEndOfFiberDistance; }
            set { minimumEndOfFiberDistance = value; }
        }

        /// <summary>
        /// Stored by Analyse so that DoMeasurement can give all wavelengths' traces to the ORL
        /// integration and the user RBS step, not just the ranger traces of one wavelength.
        /// </summary>
        SinglePulseTraceCollection allWavelengthSinglePulseTraces;
        /// <summary>
        /// Runs the per-wavelength analysis in the order GetUsedWavelengths returns. Each call
        /// resets and rebuilds LinkElements, so the last wavelength's call decides the final
        /// collection.
        /// </summary>
        public void Analyse(SinglePulseTraceCollection singlePulseTraces)
        {
            List<double> wavelengths = LinkAnalysis.GetUsedWavelengths(singlePulseTraces);
            foreach (double wavelength in wavelengths)
            {
                Analyse(singlePulseTraces, wavelength);
            }
        }
        public void Analyse(SinglePulseTraceCollection allWavelengthSinglePulseTraces, double wavelength)
        {
            if (OlmMeasurement == null)
                throw new ArgumentNullException("OlmMeasurement");

            this.allWavelengthSinglePulseTraces = allWavelengthSinglePulseTraces;

            // Records this assembly's information in the measurement's software versions before
            // any early return.
            olmMeasurement.SoftwareVersions.UpdateAssemblyInformation(OlmAnalysis.assemblyInformation);

            // Only traces within 1e-9 of the wavelength that are fiber-ranger traces take part. If
            // there are none, the method returns after storing the collection and updating
            // versions, and leaves link elements untouched.
            SinglePulseTraceCollection singlePulseTraces = GetFiberRangerSinglePulseTraces(allWavelengthSinglePulseTraces, wavelength);

            if (singlePulseTraces.Count == 0)
                return;

            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
            {
                // Fills samples from the first acquisition record only when the trace has none
                // yet. A trace with neither samples nor acquisition data is left as it is.
                if (singlePulseTrace.RawSamples == null && singlePulseTrace.AcquisitionDatas.Count > 0)
                {
                    OtdrAnalysisBridge.ConvertAcquisitionData(singlePulseTrace, singlePulseTrace.AcquisitionDatas[0]);
                }
            }

            // Order matters: the Fresnel passes write each trace's EventTable and PhysicalEvents,
            // and BuildLinkElements later reads PhysicalEvents through IdentifyValidRbsLsa. The
            // end of fiber must also exist before any DoMeasurement call.
            BuildFresnelList(singlePulseTraces);
            LocateEndOfFiber(singlePulseTraces);

            if (olmMeasurement.LinkElements == null || (olmMeasurement.LinkElements.Count == 1 && olmMeasurement.LinkElements[0].PhysicalEvents.Count == 0))
            {
                olmMeasurement.LinkElements = new LinkElementCollection();
            }

            // Link elements and results are cleared unconditionally, so every wavelength below is
            // measured again from an empty state.
            olmMeasurement.LinkElements = new LinkElementCollection();
            olmMeasurement.LinkResults.Clear();

            // Replays the wavelengths processed before. Their ranger traces are filtered again
            // from the stored full collection, so they pick up the end of fiber that may just have
            // moved.
            foreach (double wl in processedWavelengths)
            {
                SinglePulseTraceCollection rangerTraces = GetFiberRangerSinglePulseTraces(allWavelengthSinglePulseTraces, wl);
                DoMeasurement(rangerTraces, wl);
            }

            // The current wavelength runs last, so its link elements are the ones left on the
            // measurement.
            DoMeasurement(singlePulseTraces, wavelength);

            // The user index of refraction is applied once, after all wavelengths have been
            // measured.
            OlmAnalysis.ApplyUserIOR(singlePulseTraces, olmMeasurement);

            OlmAnalysis.StoreMultiPulseAttributeInData(this.OlmMeasurement.LinkElements, olmMeasurement.SinglePulseTraces);
        }
        /// <summary>
        /// Builds this wavelength's link elements and puts them on the measurement. It then lines
        /// up one end-of-link per wavelength of the first element's events, computes link loss, and
        /// runs ORL and ratings only when elements exist. Finally it records the wavelength and may
        /// loosen the link-length accuracy.
        /// </summary>
        private void DoMeasurement(SinglePulseTraceCollection singlePulseTraces, double wavelength)
        {
            LinkElementCollection linkElements = BuildLinkElements(singlePulseTraces);
            olmMeasurement.LinkElements = linkElements;
            OlmAnalysis.TagNotOnLinkElements(this.OlmMeasurement, linkElements);

            // The end-of-link list must line up by index with the first element's physical events,
            // one entry per wavelength, for the loss and ORL steps.
            EndOfLinkCollection lastLinkElements = new EndOfLinkCollection();

            lastLinkElements.Add(endOfFiber.EndOfLink);

            // For each event of the first element whose wavelength differs from the end of fiber's
            // by more than 1e-12, a clone with that wavelength is inserted at the same index.
            // Example: original at 1310, events [1550, 1310] gives the list [clone 1550, 1310];
            // events [1310, 1550] gives [1310, clone 1550].
            if (linkElements.Count > 0)
            {
                double lastLinkElementWavelength = endOfFiber.EndOfLink.Wavelength;
                for (int i = 0; i < linkElements[0].PhysicalEvents.Count; i++)
                {
                    if (Math.Abs(linkElements[0].PhysicalEvents[i].Wavelength - lastLinkElementWavelength) > 1E-12)
                    {
                        EndOfLink lastLinkElement = (EndOfLink)endOfFiber.EndOfLink.Clone();
                        lastLinkElement.Wavelength = linkElements[0].PhysicalEvents[i].Wavelength;
                        lastLinkElements.Insert(i, lastLinkElement);
                    }
                }
            }

            // Loss is computed with the end of link marked in range. The saved flag is restored
            // afterwards, so the stored end-of-fiber state does not change.
            bool tmpEndOfLinkOutOfRange = endOfFiber.EndOfLink.IsOutOfRange;
            endOfFiber.EndOfLink.IsOutOfRange = false;
            OlmAnalysis.ComputeLinkLoss(this.OlmMeasurement, linkElements, lastLinkElements, true, false);
            endOfFiber.EndOfLink.IsOutOfRange = tmpEndOfLinkOutOfRange;

            // BuildLinkElements returns an empty collection only when it gets no traces; ORL, user
            // RBS and ratings are skipped in that case.
            if (linkElements.Count > 0)
            {
                MultiPulseOrlIntegration orlProc = new MultiPulseOrlIntegration(olmMeasurement, lastLinkElements);
                orlProc.ComputeOrl(allWavelengthSinglePulseTraces, wavelength);
                OlmAnalysis.ApplyUserRbs(olmMeasurement, allWavelengthSinglePulseTraces, orlProc, wavelength);
                OlmAnalysis.ComputeAdvisorReturnLossRating(olmMeasurement, orlProc);
                OlmAnalysis.ComputeAdvisorGlobalRating(olmMeasurement);                
            }

            // Contains keeps the list free of duplicates, because Analyse replays the same
            // wavelengths on every call.
            if (!processedWavelengths.Contains(wavelength))
                processedWavelengths.Add(wavelength);

            // When the end was not found by a loss, a strong reflection was seen farther on, and
            // the link is longer than the position tolerance, the accuracy drops to 300 m. This
            // overrides the 10 m set in LocateEndOfFiber.
            if (endOfFiber.Trigger != RangerEndOfFiber.EndTrigger.Loss && endOfFiber.StrongReflectanceDetectedFartherOnTheLink && olmMeasurement.LinkLength > endOfFiber.PositionTolerance)
                olmMeasurement.LinkLengthAccuracy = ValueAccuracy._300Meter;
        }

        /// <summary>
        /// Runs a fresh end-of-fiber search on these traces, merges it with the kept estimate, and
        /// derives LinkLength and its accuracy from the merged position, the launch fiber length
        /// and the receive fiber length.
        /// </summary>
        void LocateEndOfFiber(SinglePulseTraceCollection singlePulseTraces)
        {
            RangerEndOfFiber proposed = new RangerEndOfFiber();
            proposed.AllowLocalErrorGeneration = allowLocalErrorGeneration;
            proposed.MinimumEndOfFiberDistance = MinimumEndOfFiberDistanceForProductionTest;
            proposed.FindEndOfFiber(singlePulseTraces);

            // Merge rule. If the relative difference is below 10 %, the estimate with the smaller
            // tolerance wins; otherwise the farther one wins. Example: kept at 1000 m and proposed
            // at 1050 m gives 0.05, so tolerance decides; proposed at 1200 m gives 0.2 and
            // replaces it; proposed at 800 m gives 0.2 but is shorter, so the kept one stays. A
            // kept position of 0 makes the ratio infinite or NaN, so only the farther test can
            // apply.
            if (endOfFiber == null)
            {
                endOfFiber = proposed;
            }
            else if (Math.Abs(proposed.Position - endOfFiber.Position) / endOfFiber.Position < 0.1)
            {
                // If the end of fiber is at nearly the same location, take the best detection of the location
                if (proposed.PositionTolerance < endOfFiber.PositionTolerance)
                {
                    endOfFiber = proposed;
                }
                // Else, do nothing  
            }
            else if (proposed.Position > endOfFiber.Position)
            {
                // If the end of fibers are different, take the greater one
                endOfFiber = proposed;
            }

            // Reset to 10 m on every call, so a 300 m value from an earlier wavelength does not
            // carry over unless it is set again below or in DoMeasurement.
            OlmMeasurement.LinkLengthAccuracy = ValueAccuracy._10Meter;

            // Tolerance is added before comparing, and Max(0, ...) clamps the result. Example:
            // launch 500, receive 300, end 2000 ± 5 gives a length of 1200. End 798 ± 5 passes the
            // test but clamps to 0. End 600 ± 5 only passes the launch test and gives 100. End 400
            // gives 0.
            if (endOfFiber.Position + endOfFiber.PositionTolerance > OlmMeasurement.LaunchFiberLength + OlmMeasurement.EffectiveReceiveFiberLength)
            {
                OlmMeasurement.LinkLength = Math.Max(0.0, endOfFiber.Position - OlmMeasurement.LaunchFiberLength - OlmMeasurement.EffectiveReceiveFiberLength);

                // If there is a return loss test that declares a fiber distance prior to the true trace end, update accuracy
                if (endOfFiber.Trigger == RangerEndOfFiber.EndTrigger.EndOfAcq
                      || endOfFiber.Trigger == RangerEndOfFiber.EndTrigger.OutOfRange)
                {
                    OlmMeasurement.LinkLengthAccuracy = ValueAccuracy._300Meter;
                }
            }
            else if (endOfFiber.Position + endOfFiber.PositionTolerance > OlmMeasurement.LaunchFiberLength)
            {
                OlmMeasurement.LinkLength = Math.Max(0.0, endOfFiber.Position - OlmMeasurement.LaunchFiberLength);
            }
            else
            {
                OlmMeasurement.LinkLength = 0.0;
            }
        }

        /// <summary>
        /// Two passes over the traces. The first lets every trace add or refine entries in the
        /// shared fresnels list. The second projects the finished list back onto each trace. The
        /// second pass must wait until all traces have contributed, so that each trace receives
        /// reflections found only on another trace.
        /// </summary>
        void BuildFresnelList(SinglePulseTraceCollection singlePulseTraces)
        {
            fresnels = new PhysicalEventCollection();

            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
            {
                BuildFresnelList(singlePulseTrace);
            }

            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
            {
                CopyFresnelsToEventTable(singlePulseTrace);
            }
        }

        /// <summary>
        /// Scans one trace's samples while tracking a running noise floor. A jump well above the
        /// floor starts a reflection: it either joins a nearby reflection found on another trace or
        /// creates a new one. The rising edge, falling end, peak and reflectance are then measured
        /// on this trace. The first acquisition record supplies the noise and pulse figures.
        /// </summary>
        void BuildFresnelList(SinglePulseTrace singlePulseTrace)
        {
            AcquisitionData acq = singlePulseTrace.AcquisitionDatas[0];
            // The floor starts high, at 60, so the first samples after the pulse pull it down to
            // the real level before any reflection can be declared.
            double sampleNoiseLevel = 60;
            const double minFresnelHeight = 2.0;
            const double minFresnelWidth = 1.0;
            // A reflection must also be at least 6 above the low-bandwidth filtered noise,
            // whatever the running floor is.
            double refFresnelLimit = acq.LowBandwidthFilteredRmsNoise + 6.0;

            double[] smp = singlePulseTrace.Samples;
            // EventTable is refilled below with clones of each reflection this trace detects.
            singlePulseTrace.EventTable.Clear();

            int len = smp.Length;
            double[] sampleNoise = new double[len];
            // pulseSamples is the sample index of position zero; effectivePulseSamples is the
            // pulse width in samples, floored.
            int pulseSamples = singlePulseTrace.ConvertPositionToSampleIndex(0.0);
            int effectivePulseSamples = (int)Math.Floor(acq.NominalPulseWidth / acq.DeltaT);

            // Compute physical level equivalent to RBS of 1
            double fresnelLevel = singlePulseTrace.FirstPhysicalFiberCharacteristics.Rbs + 10.0 * Math.Log10(acq.CalibratedPulseWidth * 1E9);

            // Skip pulse width at the beginning
            int sampleLen = Math.Max(pulseSamples + 3, effectivePulseSamples);
            // Scanning starts after the pulse: at Max(zero index + 3, pulse samples). Example:
            // zero at index 12 and a 100 ns pulse at 10 ns spacing gives Max(15, 10) = 15.
            for (int i = 0; i < sampleLen; i++)
                sampleNoise[i] = sampleNoiseLevel;

            // Three times the unfiltered RMS noise on the linear scale of a 5·log10 level. It is
            // added to each sample in linear terms before comparing, which keeps noisy samples
            // from driving the floor down. Example: noise 0 gives an offset of 3.
            double sigOffset = 3.0 * Math.Pow(10, acq.UnfilteredRmsNoise / 5.0);
            // Cursor into the sorted fresnels list. It only moves forward during one trace's scan,
            // so each search resumes where the previous one stopped, and it is the insertion point
            // for new reflections.
            int fresnelStartIndex = 0;
            // End sample of the last reflection; a new one may start only more than 3 samples
            // later.
            int fresnelEndSample = 0;

            double tolerance = EventAnalysis.ComputeEventPositionTolerance(singlePulseTrace);
            // Set in both branches below, so every detection adds a clone to this trace's
            // EventTable.
            bool isNewFresnel = false;

            for (; sampleLen < len; sampleLen++)
            {
                // Adjust noise for valid sigma calculation
                double noiseAdj = 5.0 * Math.Log10(Math.Pow(10, smp[sampleLen] / 5.0) + sigOffset);

                // Three cases per sample. At or below the floor, the floor follows the sample
                // down, but not below the unfiltered RMS noise. Within 1 above it, the floor may
                // rise only for a lone sample whose next two neighbours stay under floor + 1; the
                // index check keeps those reads in range. More than 2 above the floor and above
                // refFresnelLimit, more than 3 samples after the previous reflection, a reflection
                // is handled.
                if (noiseAdj <= sampleNoiseLevel)
                {
                    // Decrease sample noise to a minimum noise level
                    sampleNoiseLevel = Math.Max(noiseAdj, acq.UnfilteredRmsNoise);
                }
                else if (noiseAdj <= sampleNoiseLevel + minFresnelWidth)
                {
                    // Demand a minimum considered noise to avoid useless zooming regions over noise
                    if ((smp[sampleLen] >= 5.0 * Math.Log10(Math.Pow(10, sampleNoiseLevel / 5.0) + sigOffset))
                      && (sampleLen < smp.Length - 3) && (Math.Max(smp[sampleLen + 1], smp[sampleLen + 2]) < sampleNoiseLevel + minFresnelWidth))
                    {
                        // Decrease sample noise to a minimum noise level
                        sampleNoiseLevel = Math.Max(noiseAdj, acq.UnfilteredRmsNoise);
                    }
                }
                else if (noiseAdj > sampleNoiseLevel + minFresnelHeight
                  && noiseAdj > refFresnelLimit
                  && sampleLen > fresnelEndSample + 3)
                {
                    // Fresnel start index
                    PhysicalEvent crtFres = null;
                    // Sample index of the CursorB of the last reflection examined. The backward
                    // edge search below stops there so it cannot run into an earlier reflection.
                    int lastSearchedIndex = 0;
                    double fresnelEndPositionTolerance = double.NaN;
                    // Only reflections from the cursor onward are examined, because earlier ones
                    // lie behind the current sample.
                    if (fresnels.Count > fresnelStartIndex)
                    {
                        double startPosition = singlePulseTrace.ConvertSampleIndexToPosition(sampleLen);
                        // A reflection from another trace matches when the current position, minus
                        // this trace's tolerance, is not past its CursorB plus that trace's
                        // tolerance. The loop stops at the first reflection starting beyond the
                        // current position plus tolerance; because the list is sorted by CursorA,
                        // the cursor then rests at the insertion point. Among matches, the one
                        // whose CursorA is closest to the current position wins. Reflections from
                        // this same trace never match.
                        for (; fresnelStartIndex < fresnels.Count; fresnelStartIndex++)
                        {
                            PhysicalEvent fres = fresnels[fresnelStartIndex];
                            // Every entry in fresnels is created below with a
                            // MultiPulseEventAttribute tag, so the cast finds one.
                            MultiPulseEventAttribute attr = fres.Tag as MultiPulseEventAttribute;
                            fresnelEndPositionTolerance = EventAnalysis.ComputeEventPositionTolerance(attr.DetectionTrace);
                            if (startPosition - tolerance <= fres.CursorB + fresnelEndPositionTolerance
                              && attr.DetectionTrace != singlePulseTrace)
                            {
                                if (startPosition + tolerance <= fres.CursorA - fresnelEndPositionTolerance)
                                    break;

                                // Choose the closest one from start
                                if (crtFres == null || Math.Abs(startPosition - crtFres.CursorA) > Math.Abs(startPosition - fres.CursorA))
                                    crtFres = fres;
                            }
                            // Updated for every reflection passed over, matched or not.
                            lastSearchedIndex = singlePulseTrace.ConvertPositionToSampleIndex(fres.CursorB);
                        }
                    }

                    MultiPulseEventAttribute attribute = null;
                    bool resetFresnel = false;
                    // No match: a new reflection owned by this trace is inserted at the cursor,
                    // and its cursors will be set from this trace.
                    if (crtFres == null)
                    {
                        crtFres = new PhysicalEvent();
                        attribute = new MultiPulseEventAttribute();
                        crtFres.Tag = attribute;
                        attribute.PeakTrace = singlePulseTrace;
                        attribute.DetectionTrace = singlePulseTrace;
                        attribute.PeakPulseWidth = singlePulseTrace.PulseWidth;
                        fresnels.Insert(fresnelStartIndex, crtFres);
                        resetFresnel = true;

                        isNewFresnel = true;
                    }
                    else
                    {
                        // An existing reflection is redefined by this trace when the trace has a
                        // shorter pulse than the one that set the peak, or the same pulse and
                        // lower RMS noise than the detection trace. Example: a reflection from a 1
                        // µs trace seen again on a 100 ns trace takes its cursors from the 100 ns
                        // trace.
                        attribute = crtFres.Tag as MultiPulseEventAttribute;

                        // Try to keep only one fresnel per event
                        // If new fresnel is better
                        resetFresnel =
                          attribute.PeakPulseWidth > singlePulseTrace.PulseWidth
                        || (attribute.PeakPulseWidth == singlePulseTrace.PulseWidth && singlePulseTrace.RmsNoise < attribute.DetectionTrace.RmsNoise);

                        isNewFresnel = true;

                        // The shared cursor positions are converted to this trace's sample
                        // indices, because traces can sample at different spacings.
                        crtFres.CursorAIndex = singlePulseTrace.ConvertPositionToSampleIndex(crtFres.CursorA);
                        crtFres.CursorBIndex = singlePulseTrace.ConvertPositionToSampleIndex(crtFres.CursorB);
                    }

                    // Walks back from the trigger sample while samples stay above floor + 1,
                    // without passing lastSearchedIndex. Example: floor -30 and samples -31,
                    // -29.5, -25, -10 ending at the trigger: the walk stops on the -29.5 sample,
                    // two before the trigger.
                    int lastIndex = sampleLen;
                    for (; (lastIndex > lastSearchedIndex) && (smp[lastIndex] > sampleNoiseLevel + 1.0); lastIndex--)
                    {
                    }

                    // Only when this trace owns the reflection do its rising edge and detection
                    // trace replace the shared ones.
                    if (resetFresnel)
                    {
                        crtFres.CursorAIndex = lastIndex;
                        crtFres.CursorA = singlePulseTrace.ConvertSampleIndexToPosition(lastIndex);
                        attribute.DetectionTrace = singlePulseTrace;

                        resetFresnel = true;

                        // Insert at right place according to the fresnel position
                        int fresCurPos = fresnels.IndexOf(crtFres);
                        // A changed CursorA can break the list's order, so the entry bubbles left
                        // past larger CursorA values and then right past smaller ones until the
                        // list is sorted again.
                        while (fresCurPos > 0 && fresnels[fresCurPos - 1].CursorA > crtFres.CursorA)
                        {
                            fresCurPos--;
                            fresnels.Remove(crtFres);
                            fresnels.Insert(fresCurPos, crtFres);
                        }
                        while (fresCurPos < fresnels.Count - 1 && fresnels[fresCurPos + 1].CursorA < crtFres.CursorA)
                        {
                            fresCurPos++;
                            fresnels.Remove(crtFres);
                            fresnels.Insert(fresCurPos, crtFres);
                        }
                    }

                    // DspTools.Min combines this trace's floor with the reflection's stored curve
                    // level.
                    crtFres.CurveLevel = DspTools.Min(sampleNoiseLevel, crtFres.CurveLevel);

                    // Advances to the falling end: the first sample not above floor + 1, or the
                    // last sample. The outer scan resumes from there, so the reflection's samples
                    // are not tested again.
                    while (sampleLen < len - 1 && smp[sampleLen] > sampleNoiseLevel + minFresnelHeight - 1.0)
                    {
                        sampleNoise[sampleLen] = sampleNoiseLevel;
                        sampleLen++;
                    }

                    // Recorded even when another trace owns the cursors, so the next reflection
                    // still needs a gap of more than 3 samples on this trace.
                    fresnelEndSample = sampleLen;
                    if (resetFresnel)
                    {
                        crtFres.CursorBIndex = sampleLen;
                        crtFres.CursorB = singlePulseTrace.ConvertSampleIndexToPosition(sampleLen);
                    }

                    // Check peak level
                    double peak = DspTools.Max(smp, lastIndex, sampleLen + 1);

                    // The stored peak is replaced when this trace's peak is unsaturated while the
                    // stored one was above its own trace's saturation level, when this peak is
                    // higher, or when none is stored. Reflectance is 2 × (peak − floor) plus the
                    // level of RBS for the calibrated pulse (Rbs + 10·log10(width in ns)) minus
                    // the Fresnel correction. Example: peak -10, floor -30, Rbs -80, 100 ns pulse
                    // gives 40 − 60 = -20, minus the correction.
                    if (((peak < singlePulseTrace.FresnelSaturationLevel && crtFres.PeakLevel > attribute.PeakTrace.FresnelSaturationLevel)
                      || (peak > crtFres.PeakLevel || double.IsNaN(crtFres.PeakLevel))))
                    {
                        crtFres.PeakLevel = peak;
                        attribute.PeakPower = peak;
                        attribute.PeakTrace = singlePulseTrace;
                        crtFres.PeakReflectionToRbs = peak - sampleNoiseLevel;
                        crtFres.Reflectance = 2.0 * crtFres.PeakReflectionToRbs + fresnelLevel - acq.FresnelCorrection;
                        // A peak above this trace's saturation level marks the reflection
                        // saturated; otherwise its status is reset to unqualified.
                        if (peak > singlePulseTrace.FresnelSaturationLevel)
                            crtFres.Status = EventStatus.Reflective | EventStatus.Saturated;
                        else crtFres.Status = EventStatus.Unqualified;
                    }

                    if (isNewFresnel)
                    {
                        // A clone goes into this trace's table, so the shared entry can keep
                        // changing without editing the table's object.
                        singlePulseTrace.EventTable.Add((PhysicalEvent)crtFres.Clone());
                    }
                }
                sampleNoise[sampleLen] = sampleNoiseLevel;
            }
        }

        /// <summary>
        /// Replaces the trace's physical events with one reflective connector per shared
        /// reflection, refined on this trace's own samples. Each event starts at or before the
        /// shared CursorA, spans at least one pulse, and cannot overlap the previous event.
        /// </summary>
        void CopyFresnelsToEventTable(SinglePulseTrace singlePulseTrace)
        {
            singlePulseTrace.PhysicalEvents.Clear();
            double[] smp = singlePulseTrace.Samples;
            // Number of samples covered by one pulse width on this trace.
            int minDist = singlePulseTrace.ConvertPositionToSampleIndex(singlePulseTrace.PulseWidth) - singlePulseTrace.ConvertPositionToSampleIndex(0.0);
            int lastDetectedPosition = 0;
            for (int i = 0; i < fresnels.Count; i++)
            {
                PhysicalEvent fres = fresnels[i];
                int iIdxGlb = singlePulseTrace.ConvertPositionToSampleIndex(fres.CursorA);
                // Reflections that start inside the previous event or beyond the trace's last
                // sample are skipped.
                if (iIdxGlb >= lastDetectedPosition && iIdxGlb < smp.Length)
                {
                    // The peak is looked for within one pulse width after the shared start.
                    int maxIndex = DspTools.MaxIndex(smp, iIdxGlb, iIdxGlb + minDist);
                    int idx = maxIndex;
                    double thresholdLevel = DspTools.Max(fres.CurveLevel, singlePulseTrace.RmsNoise);
                    // From the peak, the walk goes back while samples stay above the threshold and
                    // keep rising, without passing the previous event's end. The result is then
                    // capped at the shared start index, so the event never starts later than the
                    // shared one.
                    for (; (idx > lastDetectedPosition) && (smp[idx] > thresholdLevel && smp[idx - 1] < smp[idx]); idx--) ;
                    idx = Math.Min(iIdxGlb, idx);

                    int lastIndex = maxIndex;
                    double lastThLevel = thresholdLevel;
                    // The end runs forward from the peak for at least one pulse width after the
                    // start, then while samples stay above the threshold, stopping at the last
                    // sample.
                    for (; (lastIndex < smp.Length - 1) && ((lastIndex < idx + minDist) || (smp[lastIndex] > lastThLevel)); lastIndex++) ;

                    PhysicalEvent crt = (PhysicalEvent)fres.Clone();
                    crt.CursorAIndex = idx;
                    crt.CursorA = singlePulseTrace.ConvertSampleIndexToPosition(idx);
                    crt.CursorBIndex = lastIndex;
                    crt.CursorB = singlePulseTrace.ConvertSampleIndexToPosition(lastIndex);
                    crt.Position = crt.CursorA;
                    crt.Type = EventType.ReflectiveConnector;
                    // The peak is measured again on this trace's samples between the refined
                    // cursors.
                    crt.PeakLevel = smp[DspTools.MaxIndex(smp, idx, lastIndex + 1)];
                    singlePulseTrace.PhysicalEvents.Add(crt);
                    // Later reflections must start at or after this end.
                    lastDetectedPosition = lastIndex;
                }
            }
        }

        internal bool IsAlreadyProcessed(double wavelength)
        {
            return processedWavelengths.Contains(wavelength);
        }

        /// <summary>
        /// Builds the events for one wavelength: the connection at 0, a launch-fiber end when a
        /// launch fiber is set, a link end, and a cutoff or not-on-link mark. Each event gets RBS
        /// fits before and after it. The events are then merged into a flattened copy of the
        /// measurement's link elements, missing wavelengths are padded with blanks, and unqualified
        /// events are grouped.
        /// </summary>
        LinkElementCollection BuildLinkElements(SinglePulseTraceCollection singlePulseTraces)
        {
            // No traces gives an empty collection, which DoMeasurement takes as the signal to skip
            // ORL and ratings.
            if (singlePulseTraces.Count == 0)
                return new LinkElementCollection();

            double wavelength = singlePulseTraces[0].Wavelength;
            OlmPhysicalEventCollection olmEvents = new OlmPhysicalEventCollection();

            // The connection is a reflective connector at position 0 with zero width; its CursorB
            // is widened below when a launch fiber exists.
            OlmPhysicalEvent connection = new OlmPhysicalEvent();
            olmEvents.Add(connection);
            connection.Wavelength = wavelength;
            connection.PhysicalEvent = new PhysicalEvent();

            connection.PhysicalEvent.CursorA = 0.0;
            connection.PhysicalEvent.CursorB = 0.0;
            connection.PhysicalEvent.Type = EventType.ReflectiveConnector;
            connection.PhysicalEvent.Status = EventStatus.Reflective;

            MultiPulseEventAttribute connAttribute = new MultiPulseEventAttribute();
            connection.PhysicalEvent.Tag = connAttribute;

            // Needs at least one connection-validation trace and uses the first one for every
            // connection and launch fit; otherwise measuring stops with UnableToMeasureException.
            SinglePulseTraceCollection connectionValidationSinglePulseTraces = OlmAnalysis.FilterConnectionValidationSinglePulseTraces(singlePulseTraces);
            if (connectionValidationSinglePulseTraces.Count == 0)
                throw new UnableToMeasureException("Missing connection trace");

            SinglePulseTrace connTrace = connectionValidationSinglePulseTraces[0];

            double connPosTol = EventAnalysis.ComputeEventPositionTolerance(connTrace);
            connection.PositionTolerance = connPosTol;

            // The fit gets the pulse-sampling delay converted to distance, not below -10, and a
            // fixed -0.5. Its value at 0 becomes the connection's estimated curve level.
            double connEndLvl = Math.Max(-10, connTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(connTrace.AcquisitionDatas[0].PulseSamplingDelay));

            double connEndSlope = -0.5;
            RbsLsa connLsa = new RbsLsa();
            connLsa.Fit(connEndLvl, connEndSlope, connTrace);

            connAttribute.PreviousRbs = new RbsAttribute(connTrace);
            connAttribute.PreviousRbs.Lsa = connLsa;
            connAttribute.EstimatedCurveLevel = connLsa.ValueFit(0);
            connection.PhysicalEvent.CursorAIndex = connTrace.ConvertPositionToSampleIndex(0.0);

            OlmPhysicalEvent launch;
            MultiPulseEventAttribute launchAttribute;
            // With a launch fiber, a separate launch event sits at the launch length, or at the
            // end of fiber plus tolerance when that is shorter. Example: launch 500 with the end
            // at 300 ± 10 puts it at 310. Without a launch fiber, the connection also serves as
            // the launch.
            if (this.OlmMeasurement.LaunchFiberLength > 0.0)
            {
                launch = new OlmPhysicalEvent();
                olmEvents.Add(launch);
                launch.Wavelength = wavelength;
                launch.PositionTolerance = connPosTol;

                launch.PhysicalEvent = new PhysicalEvent();

                double launchPosition = Math.Min(endOfFiber.Position + endOfFiber.PositionTolerance, OlmMeasurement.LaunchFiberLength);
                launch.PhysicalEvent.Position = launchPosition;
                launch.PhysicalEvent.CursorA = launchPosition;
                launch.PhysicalEvent.Type = EventType.ReflectiveConnector;
                launchAttribute = new MultiPulseEventAttribute();
                launch.PhysicalEvent.Tag = launchAttribute;
                // The connection's CursorB is launch − pulse/3, kept between 0 and one pulse
                // width. Example with a 100 m pulse: launch at 500 gives 100; launch at 60 gives
                // 26.7.
                double cursorBPosition = Math.Max(0.0, Math.Min(connTrace.PulseWidth, launchPosition - connTrace.PulseWidth / 3.0));
                double fitEndPosition = launchPosition;

                // The three positions go to SmartFit in the same slots as noiseEvalPosition,
                // fitStartPosition and fitEndPosition in IdentifyValidRbsLsa. Example with launch
                // at 500 and a 100 m pulse: 466.7, 100, 500.
                double fitStartPosition = Math.Max(cursorBPosition, launchPosition - connTrace.PulseWidth / 3.0);
                connection.PhysicalEvent.CursorB = cursorBPosition;
                RbsSmartLsa smartLaLauLsa = new RbsSmartLsa();
                smartLaLauLsa.AllowEchoGapIntoSection = false;
                smartLaLauLsa.SmartFit(fitStartPosition, cursorBPosition, fitEndPosition, connTrace);
                // A fit that starts after 0 moves the connection's CursorB to where the fit
                // begins.
                if (smartLaLauLsa.StartPosition > 0.0)
                    connection.PhysicalEvent.CursorB = smartLaLauLsa.StartPosition;
                launchAttribute.PreviousRbs.Trace = connTrace;
                // A valid slope makes the launch's previous RBS the fit, and the connection's next
                // RBS becomes the same RbsAttribute object. Without one, a launch shorter than 50
                // widens the connection up to the launch position, and the launch borrows the
                // connection's level.
                if (!double.IsNaN(smartLaLauLsa.Slope))
                {
                    launchAttribute.PreviousRbs.Lsa = smartLaLauLsa;
                    launchAttribute.EstimatedCurveLevel = smartLaLauLsa.ValueFit(launch.PhysicalEvent.Position);
                    connAttribute.NextRbs = launchAttribute.PreviousRbs;
                }
                else
                {
                    if (launchPosition < 50)
                        connection.PhysicalEvent.CursorB = Math.Max(connection.PhysicalEvent.CursorB, fitEndPosition);

                    launchAttribute.EstimatedCurveLevel = connAttribute.EstimatedCurveLevel;
                }

                // The connection's loss is its estimated level minus the launch-fiber fit
                // projected back to 0.
                connection.PhysicalEvent.Loss = connAttribute.EstimatedCurveLevel - smartLaLauLsa.ValueFit(0);

                // A peak found between the connection's cursors adds the reflective and saturated
                // flags.
                bool hasPeak = MultiPulseEventCharacterization.BuildPeakAttribute(connAttribute, connTrace, connection.PhysicalEvent.CursorA, connection.PhysicalEvent.CursorB, true);
                if (hasPeak)
                {
                    connection.PhysicalEvent.Status |= EventStatus.Reflective | EventStatus.Saturated;
                }
            }
            else
            {
                launch = connection;
                launchAttribute = connAttribute;
            }

            // FiberChange is what GetLinkElementFromEvent uses to place the launch event when the
            // event is not reflective.
            launch.PhysicalEvent.Status |= EventStatus.FiberChange;

            // The search for the level after the launch starts one pulse width after the launch,
            // and stops at the end-of-link sample or the trace end, whichever is first.
            int idx = connTrace.ConvertPositionToSampleIndex(launch.PhysicalEvent.CursorA + connTrace.PulseWidth);
            // The launch level and the RMS noise are summed on the linear scale. Example: both at
            // -30 gives about -28.5. Samples at or below this are treated as back on the fiber
            // after the launch reflection.
            double fresLevel = 5.0 * Math.Log10(Math.Pow(10, launchAttribute.EstimatedCurveLevel / 5.0) + Math.Pow(10, connTrace.RmsNoise / 5.0));
            double[] smps = connTrace.Samples;
            int sampleLen = Math.Min(smps.Length, connTrace.ConvertPositionToSampleIndex(endOfFiber.EndOfLink.Position));

            // Short links, longer than 0.5 and not longer than 25 or one pulse width (whichever is
            // larger), use a plateau search instead of a long fit. Example: with a 100 m pulse,
            // links up to 100 m take this path.
            if (this.OlmMeasurement.LinkLength <= Math.Max(25.0, connTrace.PulseWidth) && this.OlmMeasurement.LinkLength > 0.5)
            {
                double lastValue = double.NaN;
                double lastTresholdValue = double.NaN;
                int startPosition = Math.Max(0, connTrace.ConvertPositionToSampleIndex(launch.PhysicalEvent.CursorA + connTrace.PulseWidth / 4.0) - 1);
                idx = -1;
                int wifr = -1;
                // The start is the first sample at or below the level that is also above the lower
                // band of the previous sample. On the first sample the band is NaN, so nothing
                // starts there. The plateau ends at the sample before one that falls below the
                // lower band or rises above the upper band of its predecessor, or at the last
                // sample. The bands are six RMS-noise units below and above the previous sample in
                // linear terms.
                for (; startPosition < sampleLen; startPosition++)
                {
                    if ((smps[startPosition] <= fresLevel) &&
                          (smps[startPosition] > lastValue) &&
                          (idx == -1))
                    {
                        idx = startPosition;
                    }

                    if (idx > 0)
                    {
                        if (smps[startPosition] < lastValue || smps[startPosition] > lastTresholdValue || startPosition == sampleLen - 1)
                        {
                            wifr = startPosition - 1;
                            break;
                        }
                    }
                    lastValue = 5.0 * Math.Log10(Math.Max(connTrace.RmsNoise, Math.Pow(10, smps[startPosition] / 5.0) - 6 * Math.Pow(10, connTrace.RmsNoise / 5.0)));
                    lastTresholdValue = 5.0 * Math.Log10(Math.Pow(10, smps[startPosition] / 5.0) + 6 * Math.Pow(10, connTrace.RmsNoise / 5.0));
                }

                // The launch event's CursorB is the start of the plateau.
                double back = connTrace.ConvertSampleIndexToPosition(idx);
                launch.PhysicalEvent.CursorB = back;
                // A mean fit over the plateau becomes the launch's next RBS, and the end level at
                // the launch position is taken from it. A next-RBS record is created even when the
                // fit gives no slope error; it then holds no fit.
                if (idx < sampleLen && wifr > idx)
                {
                    connLsa = new RbsLsa();
                    double enLaLe = connTrace.ConvertSampleIndexToPosition(wifr);

                    connLsa.ForceMeanFit(back, enLaLe, connTrace);
                    launchAttribute.NextRbs = new RbsAttribute(connTrace);
                    if (!double.IsNaN(connLsa.SlopeError))
                    {
                        launchAttribute.NextRbs.Lsa = connLsa;
                        launchAttribute.EstimatedEndLevel = connLsa.ValueFit(launch.PhysicalEvent.Position);
                    }
                }
            }
            else
            {
                // Longer links look for the first run of 6 samples that stay at or below the level
                // and above the lower band of the run's first sample. A fit from there up to 50
                // pulse widths further is tried. A fit without a valid slope error makes the scan
                // continue after the run.
                const int width = 6;
                for (; idx < sampleLen; idx++)
                {
                    if (smps[idx] <= fresLevel)
                    {
                        double lastValue = 5.0 * Math.Log10(Math.Pow(10, smps[idx] / 5.0) - 6 * Math.Pow(10, connTrace.RmsNoise / 5.0));
                        int left = width;
                        for (; idx < smps.Length && smps[idx] <= fresLevel && smps[idx] > lastValue && left > 0; left--, idx++) ;
                        if (left == 0 && idx < sampleLen)
                        {
                            double crtZL = connTrace.ConvertSampleIndexToPosition(idx - width);
                            launch.PhysicalEvent.CursorB = crtZL;

                            RbsSmartLsa tmpLaLauLsa = new RbsSmartLsa();

                            tmpLaLauLsa.AllowEchoGapIntoSection = false;
                            tmpLaLauLsa.SmartFit(crtZL + 1, crtZL, crtZL + 50.0 * connTrace.PulseWidth, connTrace, launch.PhysicalEvent.CursorA, double.NaN);
                            launchAttribute.NextRbs = new RbsAttribute(connTrace);
                            if (!double.IsNaN(tmpLaLauLsa.SlopeError))
                            {
                                launchAttribute.NextRbs.Lsa = tmpLaLauLsa;
                                launchAttribute.EstimatedEndLevel = tmpLaLauLsa.ValueFit(launch.PhysicalEvent.Position);
                                break;
                            }
                        }
                    }
                }
            }

            // A link end exists only when the end of fiber, plus tolerance, reaches past the
            // receive fiber length.
            OlmPhysicalEvent linkEnd = null;
            if (endOfFiber.Position + endOfFiber.PositionTolerance > olmMeasurement.EffectiveReceiveFiberLength)
            {
                // Below 0.5 the link is taken as zero length: the launch event doubles as the end
                // of fiber.
                if (this.OlmMeasurement.LinkLength < 0.5)
                {
                    linkEnd = launch;
                    linkEnd.PhysicalEvent.Status |= EventStatus.EndOfFiber;
                    this.OlmMeasurement.LinkLength = 0;
                }
                else
                {
                    // The link end sits at the link length after the launch fiber, with CursorB
                    // one tolerance beyond it. Example: launch 500 and link 1200 put it at 1700.
                    linkEnd = new OlmPhysicalEvent();
                    olmEvents.Add(linkEnd);
                    linkEnd.Wavelength = wavelength;
                    linkEnd.PhysicalEvent = new PhysicalEvent();
                    linkEnd.PhysicalEvent.Position = this.OlmMeasurement.LinkLength + this.OlmMeasurement.LaunchFiberLength;
                    linkEnd.PositionTolerance = endOfFiber.PositionTolerance;
                    linkEnd.PhysicalEvent.CursorA = linkEnd.PhysicalEvent.Position;
                    linkEnd.PhysicalEvent.CursorB = linkEnd.PhysicalEvent.Position + endOfFiber.PositionTolerance;
                    linkEnd.PhysicalEvent.Type = EventType.ReflectiveConnector;
                    linkEnd.PhysicalEvent.Status = EventStatus.EndOfFiber;

                    MultiPulseEventAttribute endAttribute = new MultiPulseEventAttribute();
                    linkEnd.PhysicalEvent.Tag = endAttribute;

                    // For every trace, the fit before the end (PreviousRbs) and the fit into the
                    // receive fiber (NextRbs) are tried, and the better one is kept. The
                    // tolerance, local noise and end noise follow the trace of the fit chosen
                    // last.
                    foreach (SinglePulseTrace ttrace in singlePulseTraces)
                    {
                        RbsLsa lkEnEndLsa = null;
                        double p = linkEnd.PhysicalEvent.Position;

                        // Search the nearest LSA working buttom of the event, with priority to the token one
                        if (p > ttrace.PulseWidth)
                        {
                            // When the end lies within a pulse width of the launch end, only the
                            // launch's own next fit can be used, and only if it came from this
                            // trace and has a valid slope error. Otherwise a fit window is
                            // searched on this trace.
                            if (this.OlmMeasurement.LaunchFiberLength > p - ttrace.PulseWidth)
                            {
                                if (launchAttribute.NextRbs.Trace == ttrace
                                    && launchAttribute.NextRbs.Lsa != null && !double.IsNaN(launchAttribute.NextRbs.Lsa.SlopeError))
                                {
                                    lkEnEndLsa = launchAttribute.NextRbs.Lsa;
                                }
                            }
                            else
                            {
                                lkEnEndLsa = IdentifyValidRbsLsa(p, ttrace);

                            }

                            if (lkEnEndLsa != null && !double.IsNaN(lkEnEndLsa.Slope))
                            {
                                // The first valid fit is always taken; later fits must win by the
                                // rules below.
                                bool shouldReplace = endAttribute.PreviousRbs.Lsa == null;

                                if (!shouldReplace)
                                {
                                    bool prevValidForStitch = Olm.OlmMeasurement.IsTraceAbsoluteStitchGain(endAttribute.PreviousRbs.Trace);
                                    bool newValidForStitch = Olm.OlmMeasurement.IsTraceAbsoluteStitchGain(ttrace);

                                    RbsLsa previousLsaParamameter = endAttribute.PreviousRbs.Lsa;
                                    // When exactly one of the two traces is valid for absolute
                                    // stitch gain, a new fit replaces an unstitched old one if it
                                    // projects within 0.5 at the end, is not in noise, and has an
                                    // RMS error below Max(0.5, 2 × old). An unstitched new fit
                                    // replaces the old one only if the old projects worse than 0.5
                                    // while the new is within 0.5 with RMS below 2 × old, or the
                                    // old is in noise and the new is not. In both cases a new fit
                                    // also wins when it starts more than a pulse after the old fit
                                    // ends, sits 1.5 above its noise, and projects lower at the
                                    // end.
                                    if (prevValidForStitch ^ newValidForStitch)
                                    {
                                        // Estimation with different RBS
                                        shouldReplace =
                                             (!prevValidForStitch && lkEnEndLsa.GetProjectedLevelError(p) < 0.5 && !lkEnEndLsa.IsInNoise && lkEnEndLsa.RmsError < Math.Max(0.5, 2.0 * previousLsaParamameter.RmsError))
                                            || (!newValidForStitch && ((previousLsaParamameter.GetProjectedLevelError(p) > 0.5
                                                                    && lkEnEndLsa.GetProjectedLevelError(p) < 0.5 && lkEnEndLsa.RmsError < 2.0 * previousLsaParamameter.RmsError)
                                                                    || (previousLsaParamameter.IsInNoise && !lkEnEndLsa.IsInNoise)));

                                        // Hack related to lack of robustness of the current algorithm to missing pulse
                                        shouldReplace = shouldReplace
                                              || lkEnEndLsa.StartPosition > previousLsaParamameter.EndPosition + ttrace.PulseWidth
                                              && lkEnEndLsa.Offset > lkEnEndLsa.RmsNoiseLevel + 1.5
                                              && lkEnEndLsa.ValueFit(p) < previousLsaParamameter.ValueFit(p);
                                    }
                                    else
                                    {
                                        // Estimation with same RBS
                                        // Better estimation, even if slighty too far away, or slope is better then conditions on the RMS error can be loosen
                                        shouldReplace =
                                              lkEnEndLsa.EndPosition > previousLsaParamameter.StartPosition && lkEnEndLsa.RmsError < previousLsaParamameter.RmsError
                                              || lkEnEndLsa.StartPosition > previousLsaParamameter.EndPosition + ttrace.PulseWidth
                                              && lkEnEndLsa.Offset > lkEnEndLsa.RmsNoiseLevel + 1.5;
                                    }
                                }
                                // Update if better startPostion, because of some estimation, or end estimation requiring this particular trace
                                if (shouldReplace)
                                {
                                    // A new RbsAttribute is created rather than the old one being
                                    // edited, since the launch and the connection can share
                                    // attribute objects.
                                    endAttribute.PreviousRbs = new RbsAttribute(ttrace);
                                    endAttribute.PreviousRbs.Lsa = lkEnEndLsa;
                                    endAttribute.EstimatedCurveLevel = lkEnEndLsa.ValueFit(p);
                                    linkEnd.PositionTolerance = EventAnalysis.ComputeEventPositionTolerance(ttrace);
                                    linkEnd.PhysicalEvent.LocalNoise = ttrace.RmsNoise;
                                    endAttribute.EndNoiseLevel = ttrace.RmsNoise;
                                }
                            }
                        }

                        // With a receive fiber, the fit runs from a quarter pulse after the end to
                        // the end of the receive fiber. The first slot gets the later of that
                        // start and one pulse before the fiber's end. Example: end at 1700, 100 m
                        // pulse, receive 300: the slots get 1900, 1725, 2000.
                        if (olmMeasurement.EffectiveReceiveFiberLength > 0)
                        {
                            double fitStartPosition = p + ttrace.PulseWidth / 4.0;
                            double fitEndPosition = linkEnd.PhysicalEvent.Position + olmMeasurement.EffectiveReceiveFiberLength;

                            double _fitStartPosition = Math.Max(fitStartPosition, Math.Min(fitEndPosition - ttrace.PulseWidth, fitEndPosition));
                            lkEnEndLsa = new RbsSmartLsa();
                            ((RbsSmartLsa)lkEnEndLsa).AllowEchoGapIntoSection = true;
                            ((RbsSmartLsa)lkEnEndLsa).SmartFit(_fitStartPosition, fitStartPosition, fitEndPosition, ttrace, p, double.NaN);

                            if (!double.IsNaN(lkEnEndLsa.Slope))
                            {
                                // Among traces, the receive-fiber fit with the lowest RMS error is
                                // kept.
                                if (endAttribute.NextRbs.Lsa == null || endAttribute.NextRbs.Lsa.RmsError > lkEnEndLsa.RmsError)
                                {
                                    endAttribute.NextRbs = new RbsAttribute(ttrace);
                                    endAttribute.NextRbs.Lsa = lkEnEndLsa;
                                    endAttribute.EstimatedEndLevel = lkEnEndLsa.ValueFit(p);
                                    linkEnd.PositionTolerance = EventAnalysis.ComputeEventPositionTolerance(ttrace);
                                    linkEnd.PhysicalEvent.LocalNoise = ttrace.RmsNoise;
                                    endAttribute.EndNoiseLevel = ttrace.RmsNoise;
                                }
                            }
                        }
                        // When no fit has set the end noise, the trace's RMS noise is used if the
                        // end lies beyond two pulse widths and the end was found by loss or noise.
                        if (double.IsNaN(endAttribute.EndNoiseLevel))
                        {
                            if (p > ttrace.PulseWidth * 2)
                            {
                                if (endOfFiber.Trigger == RangerEndOfFiber.EndTrigger.Loss
                                    || endOfFiber.Trigger == RangerEndOfFiber.EndTrigger.Noise)
                                {
                                    endAttribute.EndNoiseLevel = ttrace.RmsNoise;
                                    linkEnd.PhysicalEvent.LocalNoise = ttrace.RmsNoise;
                                }
                            }
                        }
                    }
                }
            }

            // && binds tighter than ||. So this branch is taken when there is no receive fiber, or
            // when the end falls short of launch plus receive and a link end exists; that link end
            // is then marked not on the link. Otherwise a cutoff event is added at link + launch +
            // receive, moved back to the end of fiber when it would lie beyond the end plus
            // tolerance. Example: 1200 + 500 + 300 = 2000 with the end at 1990 ± 5 moves it to
            // 1990.
            if (olmMeasurement.EffectiveReceiveFiberLength == 0
                || endOfFiber.Position + endOfFiber.PositionTolerance < olmMeasurement.LaunchFiberLength + olmMeasurement.EffectiveReceiveFiberLength && linkEnd != null)
            {
                linkEnd.PhysicalEvent.Status |= EventStatus.NotOnTheLink;
            }
            else
            {
                OlmPhysicalEvent linkCutoff = new OlmPhysicalEvent();
                olmEvents.Add(linkCutoff);
                linkCutoff.Wavelength = wavelength;
                linkCutoff.PhysicalEvent = new PhysicalEvent();
                linkCutoff.PhysicalEvent.Status = EventStatus.NotOnTheLink;
                double position = this.OlmMeasurement.LinkLength + this.OlmMeasurement.LaunchFiberLength + olmMeasurement.EffectiveReceiveFiberLength;
                if (position > endOfFiber.Position + endOfFiber.PositionTolerance)
                    position = endOfFiber.Position;
                linkCutoff.PhysicalEvent.Position = position;
                linkCutoff.PositionTolerance = endOfFiber.PositionTolerance;
                linkCutoff.PhysicalEvent.CursorA = linkCutoff.PhysicalEvent.Position;
                linkCutoff.PhysicalEvent.CursorB = linkCutoff.PhysicalEvent.Position + endOfFiber.PositionTolerance;
                linkCutoff.PhysicalEvent.Type = EventType.ReflectiveConnector;
            }

            // Reflectance attributes are updated for each event with all traces and all events of
            // this wavelength available.
            foreach (OlmPhysicalEvent evt in olmEvents)
            {
                MultiPulseEventCharacterization.UpgradeReflectanceAttributes(evt, singlePulseTraces, olmEvents);
            }

            MultiPulseEventCharacterization.UpdateEventsMeasurement(olmEvents, (singlePulseTraces[0]).FirstPhysicalFiberCharacteristics);

            // Starts from a flattened copy of the measurement's link elements, so elements from
            // earlier wavelengths in this pass receive this wavelength's events.
            LinkElementCollection resLinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(olmMeasurement);

            // Each event goes into the element chosen from its status flags. If there is none, a
            // new element is added at the event position minus the launch fiber length. If there
            // is one, any event with the same wavelength is replaced and the status flags are
            // merged.
            foreach (OlmPhysicalEvent evt in olmEvents)
            {
                LinkElementPair linkElt = GetLinkElementFromEvent(evt, resLinkElements);
                if (linkElt.LinkElement == null)
                {
                    LinkElement lastElt = new LinkElement();
                    resLinkElements.Add(lastElt);
                    lastElt.Position = evt.PhysicalEvent.Position - olmMeasurement.LaunchFiberLength;

                    lastElt.Type = OlmAnalysis.ConvertOtdrEventType(evt.PhysicalEvent.Type);
                    lastElt.Status |= OlmAnalysis.ConvertOtdrEventStatus(evt.PhysicalEvent.Status);
                    linkElt.LinkElement = lastElt;
                    linkElt.GroupElement = lastElt;
                }
                else
                {
                    OlmPhysicalEvent other = linkElt.LinkElement.PhysicalEvents.FindByWavelength(evt.Wavelength);
                    if (other != null)
                        linkElt.LinkElement.PhysicalEvents.Remove(other);
                    linkElt.LinkElement.Status |= OlmAnalysis.ConvertOtdrEventStatus(evt.PhysicalEvent.Status);
                }

                linkElt.LinkElement.PhysicalEvents.Add(evt);

                if ((evt.PhysicalEvent.Status & EventStatus.NotOnTheLink) == EventStatus.NotOnTheLink)
                {
                    if (endOfFiber.Position + endOfFiber.PositionTolerance < this.OlmMeasurement.LaunchFiberLength + olmMeasurement.EffectiveReceiveFiberLength
                        && (linkElt.LinkElement.Status & LinkElementStatus.NotOnLink) == 0)
                    {
                        linkElt.LinkElement.Status &= ~LinkElementStatus.NotOnLink;
                    }
                    else
                    {
                        // The event's loss is set to NaN and its launch-level problem flag is
                        // cleared.
                        evt.PhysicalEvent.Loss = double.NaN;
                        evt.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
                    }
                }
            }

            // Runs after all events are placed, so every element can be compared with the first
            // element's final event count.
            FillMissingPhysicalWithBlankEvents(resLinkElements, wavelength);

            GroupElementManager groupManager = new GroupElementManager(resLinkElements);
            groupManager.GroupUnqualifiedEvents();

            return resLinkElements;
        }

        /// <summary>
        /// Fits RBS on the stretch just before the link end, up to 50 pulse widths long and
        /// starting no earlier than half a pulse after the launch fiber. If an event on the trace
        /// covers the end, the window stops before that event. Earlier events that sit close in
        /// front of it are skipped until a gap is found where a fit with a valid slope is possible.
        /// Returns null when the window closes up.
        /// </summary>
        RbsSmartLsa IdentifyValidRbsLsa(double linkEndPosition, SinglePulseTrace trace)
        {
            // Example: end at 1700, launch 500, 10 m pulse gives startPosition 505, a fit start of
            // 1200 and a noise position of 1695.
            double startPosition = Math.Min(linkEndPosition, OlmMeasurement.LaunchFiberLength + trace.PulseWidth / 2.0);
            double fitStartPosition = Math.Min(linkEndPosition, Math.Max(startPosition, linkEndPosition - 50.0 * trace.PulseWidth));
            double fitEndPosition = linkEndPosition;
            double noiseEvalPosition = Math.Max(OlmMeasurement.LaunchFiberLength, linkEndPosition - trace.PulseWidth / 2.0);

            PhysicalEvent eventBottom = null;
            PhysicalEvent eventAfter = null;
            // eventBottom becomes the first event, in trace order, whose span widened by its
            // tolerance contains the end position.
            foreach (PhysicalEvent evt in trace.PhysicalEvents)
            {
                double tolerance = MultiPulseAnalysis.ComputeEventPositionTolerance(trace, evt);
                MultiPulseEventAttribute mpAttribute = evt.Tag as MultiPulseEventAttribute;

                if (evt.CursorA - tolerance < linkEndPosition && evt.CursorB > linkEndPosition)
                {
                    eventBottom = evt;
                    break;
                }
                else if (evt.CursorA + tolerance < linkEndPosition)
                {
                    eventAfter = evt;
                }
            }

            RbsSmartLsa linkLsa = new RbsSmartLsa();
            linkLsa.AllowEchoGapIntoSection = false;

            if (eventBottom != null)
            {
                // The fit must end before the event that covers the link end.
                fitEndPosition = Math.Min(fitEndPosition, eventBottom.CursorA);

                int evtIndex = trace.PhysicalEvents.IndexOf(eventBottom) - 1;
                // Earlier events are tried back to front. If the gap between an event's end and
                // the covering event's start is more than 3 samples, a fit is tried from that
                // event's end; a valid slope ends the search. Otherwise the window end moves back
                // to that event's start. Gaps are always measured against the covering event, not
                // against the event tried just before.
                for (; evtIndex >= 0; evtIndex--)
                {
                    PhysicalEvent evts = trace.PhysicalEvents[evtIndex];

                    // Two events are contiguous and the upper one is a reflection, so it's likely the token was spread
                    if (eventBottom.CursorAIndex - evts.CursorBIndex > 3)
                    {
                        // The window has shrunk past its earliest allowed start, so no fit is
                        // possible.
                        if (fitEndPosition < startPosition)
                            return null;
                        fitStartPosition = Math.Max(startPosition, trace.PhysicalEvents[evtIndex].CursorB);
                        noiseEvalPosition = Math.Max(fitStartPosition + 1, fitEndPosition - trace.PulseWidth / 2.0);

                        linkLsa.SmartFit(noiseEvalPosition, fitStartPosition, fitEndPosition, trace, double.NaN, linkEndPosition);
                        if (!double.IsNaN(linkLsa.Slope))
                            break;
                    }
                    fitEndPosition = Math.Min(fitEndPosition, evts.CursorA);
                }

                // No earlier event gave a valid slope, so a plain window of up to 50 pulses before
                // the last window end is fitted. It is returned even if its slope is NaN; the
                // caller checks the slope.
                if (evtIndex < 0)
                {
                    fitStartPosition = Math.Max(startPosition, fitEndPosition - 50.0 * trace.PulseWidth);
                    noiseEvalPosition = Math.Min(fitEndPosition - 1, noiseEvalPosition);

                    linkLsa.SmartFit(noiseEvalPosition, fitStartPosition, fitEndPosition, trace, double.NaN, linkEndPosition);

                    return linkLsa;
                }
            }
            else
            {
                // No event covers the link end, so the default window ending at the link end is
                // used.
                linkLsa.SmartFit(noiseEvalPosition, fitStartPosition, fitEndPosition, trace, double.NaN, linkEndPosition);
            }

            return linkLsa;
        }

        /// <summary>
        /// Uses the first element's event count as the reference. Each element or sub-element with
        /// a different count gets one blank event for this wavelength, placed at the position of
        /// the element's first event. An element with no events at all stops measuring with
        /// UnableToMeasureException. Only one blank is added per element or sub-element, whatever
        /// the gap in counts.
        /// </summary>
        void FillMissingPhysicalWithBlankEvents(LinkElementCollection linkElements, double wavelength)
        {
            LinkElementPair lastElt = LinkElementPair.GetFirstElement(linkElements);
            foreach (LinkElement linkElt in linkElements)
            {
                if (lastElt.LinkElement.PhysicalEvents.Count != linkElt.PhysicalEvents.Count)
                {
                    if (linkElt.PhysicalEvents.Count == 0)
                        throw new UnableToMeasureException("Algorithm incoherence");

                    PhysicalEvent missingEvt = new PhysicalEvent();

                    OlmPhysicalEvent missingOlmEvt = new OlmPhysicalEvent();
                    missingOlmEvt.PhysicalEvent = missingEvt;
                    missingOlmEvt.Wavelength = wavelength;
                    linkElt.PhysicalEvents.Add(missingOlmEvt);
                    missingEvt.Position = linkElt.PhysicalEvents[0].PhysicalEvent.Position;
                }

                foreach (SubLinkElement subLinkElt in linkElt.SubLinkElements)
                {
                    if (lastElt.LinkElement.PhysicalEvents.Count != subLinkElt.PhysicalEvents.Count)
                    {
                        if (subLinkElt.PhysicalEvents.Count == 0)
                            throw new UnableToMeasureException("Algorithm incoherence");

                        PhysicalEvent missingEvt = new PhysicalEvent();

                        OlmPhysicalEvent missingOlmEvt = new OlmPhysicalEvent();
                        missingOlmEvt.PhysicalEvent = missingEvt;
                        missingOlmEvt.Wavelength = wavelength;
                        subLinkElt.PhysicalEvents.Add(missingOlmEvt);
                        missingEvt.Position = linkElt.PhysicalEvents[0].PhysicalEvent.Position;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only the four placement flags. Reflective events go to the first element; other
        /// events are looked up by their remaining flags. An event with none of the four flags
        /// throws ArgumentException.
        /// </summary>
        LinkElementPair GetLinkElementFromEvent(OlmPhysicalEvent olmEvent, LinkElementCollection linkElements)
        {
            EventStatus status = olmEvent.PhysicalEvent.Status & (EventStatus.NotOnTheLink | EventStatus.Reflective | EventStatus.FiberChange | EventStatus.EndOfFiber);
            if (status == EventStatus.Unqualified)
                throw new ArgumentException("Unexpected event status");
            if ((status & EventStatus.Reflective) == EventStatus.Reflective)
            {
                return LinkElementPair.GetFirstElement(linkElements);
            }
            else
            {
                return linkElements.GetElementByEventStatus(status);
            }
        }

        /// <summary>
        /// NaN as wavelength keeps ranger traces of every wavelength.
        /// </summary>
        public static SinglePulseTraceCollection GetFiberRangerSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces)
        {
            return GetFiberRangerSinglePulseTraces(singlePulseTraces, double.NaN);
        }

        /// <summary>
        /// Wavelengths match within 1e-9, a looser test than the 1e-12 DoMeasurement uses when
        /// lining up end-of-link clones. The input order of traces is kept.
        /// </summary>
        public static SinglePulseTraceCollection GetFiberRangerSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces, double wavelength)
        {

            SinglePulseTraceCollection result = new SinglePulseTraceCollection();
            foreach (SinglePulseTrace trace in singlePulseTraces)
            {
                if (double.IsNaN(wavelength) || Math.Abs(trace.Wavelength - wavelength) < 1.0e-9)
                {
                    if (OlmMeasurement.IsFiberRangerTrace(trace))
                    {
                        result.Add(trace);
                    }
                }
            }
            return result;
        }
    }
}
