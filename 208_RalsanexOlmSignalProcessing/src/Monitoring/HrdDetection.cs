/*
 * Detects high-reflectance devices (HRDs) on a fiber link by comparing an "on" trace acquired at
 * the HRD's reflective wavelength with an "off" trace at another wavelength, then computes each
 * HRD's loss from its peak level. DetectHrds drives the main path:
 * FilldetectedLinkElementsCollection picks the two traces and turns the on trace's events into
 * link elements, the off trace's events are merged into those elements, and splitter elements
 * whose peak drops enough between on and off get an Hrd. Later passes flag echoes and conflicts,
 * match detections against previously known HRDs, and detect new HRDs hidden behind known ones by
 * a peak increase. These passes share detectedLinkElements, detectedHrdElements, the selected
 * traces and onReferenceEvent, which is the baseline for every loss. MeasureEventPeakOnTrace reads
 * minDeltaPeak, so EvaluateMinDeltaPeakOnRefEvent must run before any peak is measured.
 * FindFirstHrdPosition is static and works independently on raw summed acquisition samples.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Olm.LinkReports;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    /// <summary>
    /// Class that centralize all methods asscociated to the HRD detection
    /// </summary>
    public class HrdDetection
    {
        /// <summary>
        /// Position tolerance between a link element and an hrd.
        /// </summary>
        public static double PositionTolerance = 0.5;

        /// <summary>
        /// Resolution tolerance. To respect acquisition resolution (1.5ns)
        /// </summary>
        public const double ResolutionTolerance = .140;

        /// <summary>
        /// Minimum pic increase for considering a new reflectance event at the same position 
        /// </summary>
        public const double PeakIncreaseThreshold = .900;

        /// <summary>
        /// Only traces for which IsTraceHrdDetection returns true are used, both when GetHrdTraces
        /// picks the on and off traces and when minDeltaPeak is filled.
        /// </summary>
        SinglePulseTraceCollection detectionTraces;
        /// <summary>
        /// ComputeMinDeltaPeak reads its Position for every event it scans, so it must be set
        /// before EvaluateMinDeltaPeakOnRefEvent runs.
        /// </summary>
        PhysicalEvent referenceElement;

        #region Trace reference element
        /// <summary>
        /// Its PeakLevel and Reflectance are the baseline that SetHrdValuesFromLinkElement measures
        /// every HRD loss from. DetectHrds sets it from the on trace's internal reference event,
        /// and SetReference can set it directly.
        /// </summary>
        PhysicalEvent onReferenceEvent;
        PhysicalEvent offReferenceEvent;
        #endregion

        /// <summary>
        /// One element per event, or per sub-event, of the on trace, kept in that trace's event
        /// order. Neighbour comparisons in DetectHrds, ProcessNewConflicts and
        /// FindPositionToMoveHrdInConflict rely on this order matching increasing position.
        /// </summary>
        LinkElementCollection detectedLinkElements;
        /// <summary>
        /// Holds the same LinkElement objects as detectedLinkElements rather than copies, so a flag
        /// or report set on an Hrd through one collection is seen through the other.
        /// RemovePossibleEcho filters both for this reason.
        /// </summary>
        LinkElementCollection detectedHrdElements;

        /// <summary>
        /// Subtracted from TotalLoss when it is the smaller term in SetHrdValuesFromLinkElement. It
        /// is also the bar for the low-loss test in DetectHrds and the offset used when a known HRD
        /// takes over a conflicting loss.
        /// </summary>
        double injectionLossAtLinkStart;
        double injectionLossAtLinkStartOnRef;
        /// <summary>
        /// Set by GetHrdTraces, and null when no HRD-detection trace matches the reflective
        /// wavelength. FilldetectedLinkElementsCollection dereferences it, so such a trace must be
        /// present.
        /// </summary>
        private SinglePulseTrace onTrace;
        /// <summary>
        /// Null when every HRD-detection trace is at the reflective wavelength. DetectHrds then
        /// stops after building the link elements.
        /// </summary>
        private SinglePulseTrace offTrace;

        /// <summary>
        /// Keyed by trace wavelength. MeasureEventPeakOnTrace reads it through the indexer, so
        /// every trace measured there needs an entry, or the dictionary throws
        /// KeyNotFoundException.
        /// </summary>
        Dictionary<double, double> minDeltaPeak;
        /// <summary>
        /// Serves as the lower bound on PeakReflectionToRbs for a reliable loss in
        /// SetHrdLossAccuracy, and as the 5·log10 scale in the overlap formula of
        /// DetectNewHrdByPeakIncrease.
        /// </summary>
        private const double UnderestimateHrdThreshold = 5.0;

        /// <summary>
        /// Creates a new instance of the HrdDetection class
        /// </summary>
        public HrdDetection() { }

        /// <summary>
        /// Gets the detected link element
        /// </summary>
        public LinkElementCollection DetectedLinkElements
        {
            get { return detectedLinkElements; }
        }

        /// <summary>
        /// Gets the detected Hrd element
        /// </summary>
        public LinkElementCollection DetectedHrdElements
        {
            get { return detectedHrdElements; }
        }

        /// <summary>
        /// Sets the detection traces that will be used during the analysis
        /// </summary>
        public SinglePulseTraceCollection DetectionTraces
        {
            set { detectionTraces = value; }
        }

        /// <summary>
        /// Sets the reference link element that will be used for evaluation
        /// </summary>
        public PhysicalEvent ReferenceElement
        {
            // Must be assigned before EvaluateMinDeltaPeakOnRefEvent, because ComputeMinDeltaPeak
            // compares each trace event with its position.
            set { referenceElement = value; }
        }

        /// <summary>
        /// Gets and sets the expaceted injection loss at the beginning of the line
        /// </summary>
        public double InjectionLossAtLinkStart
        {
            // Used directly, without the reference comparison, in the three-stage splitter test of
            // DetectHrds and in the takeover loss of ProcessNewConflicts.
            get { return injectionLossAtLinkStart; }
            set { injectionLossAtLinkStart = value; }
        }

        /// <summary>
        /// Gets and sets the expaceted injection loss at the beginning of the line for the reference set
        /// </summary>
        public double InjectionLossAtLinkStartOnRef
        {
            // Plus OlmLineAnalysis.MaximumInjectionLossCompensation, this caps the injection loss
            // removed from TotalLoss. SetHrdLossAccuracy marks the loss NotAvailable when
            // injectionLossAtLinkStart exceeds that cap.
            get { return injectionLossAtLinkStartOnRef; }
            set { injectionLossAtLinkStartOnRef = value; }
        }

        /// <summary>
        /// Function that will compute the minimum delta peak between peaks
        /// </summary>
        internal void EvaluateMinDeltaPeakOnRefEvent()
        {
            // A new dictionary on each call discards earlier values. Only the first HRD-detection
            // trace of each wavelength is measured, and the wavelength list skips repeats that
            // Dictionary.Add would otherwise reject with an exception.
            minDeltaPeak = new Dictionary<double, double>();
            List<double> detectedWavelengthList = new List<double>();
            foreach (SinglePulseTrace trace in detectionTraces)
            {
                if (trace.IsTraceHrdDetection() && !detectedWavelengthList.Contains(trace.Wavelength))
                {
                    detectedWavelengthList.Add(trace.Wavelength);
                    double minValue = ComputeMinDeltaPeak(trace);
                    minDeltaPeak.Add(trace.Wavelength, minValue);
                }
            }
        }

        /// <summary>
        /// Finds the trace event within 1.0 of the reference element and locates the highest sample
        /// between its cursors. It then looks, in a window just before that maximum, for the pair
        /// of samples a fixed distance apart whose levels differ least. The result is the event's
        /// PeakLevel minus the mean of that pair, or 0.0 when no event is found.
        /// </summary>
        private double ComputeMinDeltaPeak(SinglePulseTrace trace)
        {
            PhysicalEvent refPhysicalEvent = null;

            // Search for physical event at same position as reference link element
            foreach (PhysicalEvent physicalEvent in trace.PhysicalEvents)
            {
                if (Math.Abs(physicalEvent.Position - referenceElement.Position) < 1.0)
                {
                    refPhysicalEvent = physicalEvent;
                    break;
                }
            }

            // if no physical event found return 0.0
            if (refPhysicalEvent != null)
            {
                PhysicalFiberCharacteristics pfc = trace.PhysicalFiberCharacteristics[0];
                double lightSpeed = 2.99792458e8;  // speed of light in m/s

                double distanceDelta =  280.0 / 1000.0;
                // Divides distanceDelta by the distance spanned by one sample, lightSpeed ×
                // SamplingPeriod × (1 − HelixFactor/100) / (2 × Ior). The 200 in the denominator
                // folds together the factor 2 and the percent scale of HelixFactor.
                double lenghtOf1DeltaTinSample = distanceDelta / (lightSpeed * trace.SamplingPeriod * (100.0 - pfc.HelixFactor) / (200.0 * pfc.Ior));
                // Rounds to the nearest whole sample, so 2.6 gives 3 and 2.4 gives 2. A result of
                // 0 leaves the loop below empty, and the method then returns PeakLevel −
                // Samples[maxIndex].
                int OneDeltaTinSample = (int)(lenghtOf1DeltaTinSample + 0.5);
                // The highest sample between the event's cursors anchors the search window.
                int maxIndex = trace.Samples.MaxIndex(refPhysicalEvent.CursorAIndex, refPhysicalEvent.CursorBIndex);

                double minDiff = double.PositiveInfinity;
                int indexMinDif = maxIndex - OneDeltaTinSample;
                // Compares each sample i with sample i + OneDeltaTinSample, starting
                // OneDeltaTinSample samples before the maximum. With a step of 3 and a maximum at
                // 100, the pairs are (97,100), (98,101) and (99,102). maxIndex must therefore be
                // at least the step from the start, and two steps from the end, of Samples.
                for (int i = maxIndex - OneDeltaTinSample; i < maxIndex; i++)
                {
                    if (minDiff > Math.Abs(trace.Samples[i + OneDeltaTinSample] - trace.Samples[i]))
                    {
                        minDiff = Math.Abs(trace.Samples[i + OneDeltaTinSample] - trace.Samples[i]);
                        indexMinDif = i;
                    }
                }
                // Returns the peak's height above the midpoint of the flattest pair. For example,
                // a PeakLevel of 20 with pair samples 12 and 14 gives 7.
                return refPhysicalEvent.PeakLevel - (trace.Samples[indexMinDif] + trace.Samples[indexMinDif + OneDeltaTinSample]) / 2.0;
            }
            // A 0.0 entry makes MeasureEventPeakOnTrace test the maximum against RmsNoise + 3.0
            // alone, and treat its window edges as plateau only when they are at least as high as
            // the maximum.
            return 0.0;
        }

        /// <summary>
        /// Fill and returns the detected link element, it must be same as the onReference link element.
        /// </summary>
        /// <param name="hrdType">the hrd that was used during analysis</param>
        public void FilldetectedLinkElementsCollection(Hrd hrdType)
        {
            detectedLinkElements = new LinkElementCollection();

            // Must run first, because the lines that follow read onTrace. It also resets offTrace,
            // which DetectHrds checks afterward.
            GetHrdTraces(hrdType.ReflectiveWavelength);

            ComputePositionTolerance(onTrace.AcquisitionDatas[0]);

            // Thins the on trace's own event collection in place, so later readers of
            // onTrace.PhysicalEvents see the reduced list. Sub-events inside one event are not
            // thinned.
            RemoveCloselyFittedEvents(onTrace.PhysicalEvents);

            // Every element built here holds exactly one OlmPhysicalEvent, at the on trace's
            // wavelength.
            detectedLinkElements = BuildLinkElementList(onTrace);
        }

        /// <summary>
        /// This method detect all HRD elements and fill detectedHrdElements with these elements
        /// </summary>
        /// <param name="hrdType"></param>
        /// <param name="firstSplitterPosition"></param>
        public void DetectHrds(Hrd hrdType, double firstSplitterPosition)
        {
            // Reset before anything else, so an early return for a missing off trace leaves an
            // empty HRD list rather than one from a previous run.
            detectedHrdElements = new LinkElementCollection();

            FilldetectedLinkElementsCollection(hrdType);
            // If there is no off reference trace we got nothing to look for
            if (offTrace == null)
                return;
            // The minimum on/off peak drop for a splitter to count as an HRD. For example, a
            // NominalOnReflectance of 30 gives (30 + 10) / 2 = 20.
            double deltaPeakMinimum = (hrdType.NominalOnReflectance + 10.0) / 2;

            // The off trace gets the same thinning as the on trace, so both lists are compared at
            // the same resolution.
            RemoveCloselyFittedEvents(offTrace.PhysicalEvents);

            LinkElementCollection peakElementCollection = BuildLinkElementList(offTrace);
            // Has to come before the merge below, because the merge can call
            // MeasureEventPeakOnTrace, which reads minDeltaPeak.
            EvaluateMinDeltaPeakOnRefEvent();
            // Afterward each detected element also carries an off-wavelength event. That event is
            // either the nearest off event within ResolutionTolerance or a peak measured on the
            // off trace at the element's position.
            AddLinkElementListToMultiWavelentList(peakElementCollection, offTrace.Wavelength, offTrace);

            // The on trace's internal reference event becomes the baseline for all loss
            // calculations that follow.
            onReferenceEvent = onTrace.InternalReferenceEvent;
            offReferenceEvent = offTrace.InternalReferenceEvent;

            PhysicalEvent startPhysicalEvent = null;
            foreach (PhysicalEvent physicalEvent in onTrace.PhysicalEvents)
            {
                if (Math.Abs(physicalEvent.Position) < 1.0)
                {
                    startPhysicalEvent = physicalEvent;
                    break;
                }
            }

            // Start of link reflectance evaluation
            for (int i = 1; i < detectedLinkElements.Count; i++)
            {
                LinkElement previousLinkElement = detectedLinkElements[i - 1];
                LinkElement linkElement = detectedLinkElements[i];

                // BuildLinkElementList marks every event type except FiberStart and EndOfFiber as
                // Splitter, so only those elements are HRD candidates.
                if (linkElement.Type == LinkElementType.Splitter)
                {
                    /*
                     * the link should always pass trough first splitter if not you should not have link on second splitter.
                     * By doing this little test we should be able to eliminate 37dB sharp echo (echo on back face of onsite)
                     */
                    if (firstSplitterPosition > 0.0 && linkElement.Position < firstSplitterPosition)
                    {
                        // The check only applies when firstSplitterPosition is positive. A value
                        // of 0 or NaN fails the comparison and lets every splitter through.
                        continue;
                    }

                    // Both lookups depend on the entries created by BuildLinkElementList and
                    // AddLinkElementListToMultiWavelentList for the two trace wavelengths.
                    PhysicalEvent onPhysicalEvent = linkElement.PhysicalEvents.FindByWavelength(onTrace.Wavelength).PhysicalEvent;
                    PhysicalEvent offPhysicalEvent = linkElement.PhysicalEvents.FindByWavelength(offTrace.Wavelength).PhysicalEvent;
                    
                    // Difference between the two wavelengths' typical attenuation over the
                    // distance to the event, using the on event's position for both. For example,
                    // attenuations of 0.20 and 0.30 at position 10 give −1.0, which adds 1.0 to
                    // peakDrop.
                    double fiberAttenuationCompensation = onTrace.PhysicalFiberCharacteristics[0].TypicalFiberAttenuation * onPhysicalEvent.Position
                                                        - offTrace.PhysicalFiberCharacteristics[0].TypicalFiberAttenuation * onPhysicalEvent.Position;
                    
                    // Each peak is floored at its trace's RmsNoise + 2.0, so an off event lost in
                    // noise cannot inflate the drop. For example, on peak 25 with noise 5 stays
                    // 25, and off peak 3 with noise 5 becomes 7, giving 18 before compensation.
                    double peakDrop = Math.Max(onTrace.RmsNoise + 2.0, onPhysicalEvent.PeakLevel) - 
                        Math.Max(offTrace.RmsNoise + 2.0, offPhysicalEvent.PeakLevel) - fiberAttenuationCompensation;

                    if (peakDrop > deltaPeakMinimum)
                    {
                        // A NaN firstSplitterPosition brings in an extra test, and a splitter is
                        // accepted only when the loss up to it is high enough.
                        if (double.IsNaN(firstSplitterPosition))
                        {
                            // We might be in the case of an HRD on a 3 stage splitter
                            PhysicalEvent hrdPhysicalEvent = linkElement.PhysicalEvents.FindByWavelength(hrdType.ReflectiveWavelength).PhysicalEvent;

                            // Uses the same formula as TotalLoss in SetHrdValuesFromLinkElement. A
                            // reference peak of 30 with reflectance −40 gives 30 + 20 = 50; an HRD
                            // peak of 20 with nominal 30 gives 20 − 15 = 5; so dPeakMax is 45.
                            double dPeakMax = onReferenceEvent.PeakLevel + -onReferenceEvent.Reflectance / 2 - 
                                (hrdPhysicalEvent.PeakLevel + -hrdType.NominalOnReflectance / 2);
                            double injectionLoss = injectionLossAtLinkStart;

                            // With an injection loss of 4 the bar is 5, and any splitter whose
                            // dPeakMax is below it is skipped.
                            if (dPeakMax < injectionLoss * 1.25)
                            {
                                // If the link to the splitter is of low loss we wouldn't want to detect an HRD on the splitter
                                continue;
                            }
                        }

                        // Each accepted element gets its own Hrd copy, so conflict flags, status
                        // and reports set later stay separate per element.
                        linkElement.Hrd = (Hrd)hrdType.Clone();
                        
                        // Computes loss and accuracy and sets Hrd.Position, but leaves Status,
                        // InitialLoss and ReferenceLoss unchanged, because newLinkElement is
                        // false.
                        SetHrdValuesFromLinkElement(linkElement, onReferenceEvent, false, true);
                        detectedHrdElements.Add(linkElement);

						// The test applies to any previous element, HRD or not. The previous
						// element's Hrd is flagged only when it has one, which happens when two
						// adjacent splitters are both accepted.
						if(linkElement.Position - previousLinkElement.Position < PositionTolerance)
                        {
							linkElement.Hrd.InConflict = true;
                            if (previousLinkElement.Hrd != null)
                            {
                                previousLinkElement.Hrd.InConflict = true;
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Re-flags every HRD lying within PositionTolerance of its predecessor, including HRDs
        /// assigned by FillHrdDetectedLinkElementCollection. It then resolves conflicts against the
        /// known HRDs without collecting new ones, and forwards the resulting reports to the
        /// matching known HRDs.
        /// </summary>
        public void ProcessHrdInConflict(LinkElementCollection knownHrdElementList)
        {
            for (int i = 1; i < detectedLinkElements.Count; i++)
            {
                LinkElement previousLinkElement = detectedLinkElements[i - 1];
                LinkElement linkElement = detectedLinkElements[i];

                if (linkElement.Hrd != null && linkElement.Position - previousLinkElement.Position < PositionTolerance)
                {
                    linkElement.Hrd.InConflict = true;
                    if (previousLinkElement.Hrd != null)
                    {
                        previousLinkElement.Hrd.InConflict = true;
                    }
                }
            }

            ProcessNewConflicts(knownHrdElementList, null);
            ApplyDiagnosticOnKnownHrd(knownHrdElementList, null);
        }

        /// <summary>
        /// For each HRD flagged InConflict, picks a partner element, prefers an adjacent HRD that
        /// is also in conflict, and otherwise takes the nearest neighbour within PositionTolerance.
        /// It then checks whether a known HRD accounts for the detection. An element with a partner
        /// that no known HRD explains gets a conflict report and, when newHrdElementList is given,
        /// is added to it.
        /// </summary>
        public void ProcessNewConflicts(LinkElementCollection knownHrdElementList, LinkElementCollection newHrdElementList)
        {
            for (int i = 0; i < detectedLinkElements.Count; i++)
            {
                LinkElement linkElement = detectedLinkElements[i];
                if (linkElement.Hrd != null && linkElement.Hrd.InConflict)
                {
                    LinkElement hrdInConflict = null;

                    // Try to validate next one
                    if (i < detectedLinkElements.Count - 1)
                    {
                        // The next element is tried first, so when both neighbours are conflicting
                        // HRDs the later one becomes the partner.
                        if (detectedLinkElements[i + 1].Hrd != null && detectedLinkElements[i + 1].Hrd.InConflict)
                        {
                            hrdInConflict = detectedLinkElements[i + 1];
                        }
                    }

                    // Sometime because of pos shift between trace who sharp in the hrd slop, the previous and next would
                    // became position echoes, so we tryed to validate our peak against those kind of echo.
                    if (hrdInConflict == null && i > 0)
                    {
                        if (detectedLinkElements[i - 1].Hrd != null && detectedLinkElements[i - 1].Hrd.InConflict)
                        {
                            hrdInConflict = detectedLinkElements[i - 1];
                        }
                    }

                    // if there is no near hrd, for sure there is an hrd conflict with the best hrd
                    if (hrdInConflict == null)
                    {
                        // Positive infinity stands for a missing neighbour, so the comparisons
                        // below never pick one.
                        double minimumNextDistance = double.PositiveInfinity;
                        double minimumPreviousDistance = double.PositiveInfinity;

                        // try to validate next one
                        if (i < detectedLinkElements.Count - 1)
                        {
                            minimumNextDistance = detectedLinkElements[i + 1].Position - detectedLinkElements[i].Position;
                            if (minimumNextDistance < PositionTolerance)
                            {
                                hrdInConflict = detectedLinkElements[i + 1];
                            }
                        }

                        // try to validate previous one
                        if (i > 0)
                        {
                            minimumPreviousDistance = detectedLinkElements[i].Position - detectedLinkElements[i - 1].Position;
                            // The previous element wins only when it is strictly closer. For
                            // example, next 0.3 and previous 0.2 picks the previous one, while 0.3
                            // and 0.3 keeps the next one.
                            if (minimumPreviousDistance < minimumNextDistance && minimumPreviousDistance < PositionTolerance)
                            {
                                hrdInConflict = detectedLinkElements[i - 1];
                            }
                        }
                    }

                    // Without a partner, the element keeps its flag but gets no report and is not
                    // added to the new list.
                    if (hrdInConflict != null)
                    {
                        bool isTrueHrd = true;
                        bool needToReportConflict = true;

                        for (int index = 0; index < knownHrdElementList.Count; index++)
                        {
                            LinkElement knowHrd = knownHrdElementList[index];

                            double currentDistance = Math.Abs(knowHrd.Position - linkElement.Position);
                            double hrdInConflictDistance = Math.Abs(knowHrd.Position - hrdInConflict.Position);

                            // Known HRDs farther than PositionTolerance from both the element and
                            // its partner are irrelevant to this pair.
                            if (Math.Min(currentDistance, hrdInConflictDistance) >= PositionTolerance)
                            {
                                continue;
                            }

                            // Don't use 'Removed' knownHrd even if they are closer
                            if (knowHrd.Hrd.Status != HrdStatus.Removed
                                && currentDistance <= ResolutionTolerance)
                            {
                                // The known HRD takes over the detected loss. Its Loss subtracts
                                // injectionLossAtLinkStart directly, unlike the capped subtraction
                                // in SetHrdValuesFromLinkElement.
                                knowHrd.Hrd.InConflict = true;
                                knowHrd.Hrd.TotalLoss = linkElement.Hrd.TotalLoss;
                                knowHrd.Hrd.Loss = knowHrd.Hrd.TotalLoss - injectionLossAtLinkStart;

                                double[] distances = FindPositionToMoveHrdInConflict(linkElement, detectedLinkElements);

                                // The report carries the backward and forward position ranges
                                // computed by FindPositionToMoveHrdInConflict, in the order of its
                                // result array.
                                linkElement.Hrd.LinkReports.Add(new HrdInConflictLinkReport(distances[0], distances[1], distances[2], distances[3]));
                                needToReportConflict = false;

                                // When the partner is at least as close to the known HRD and
                                // carries an HRD, the known HRD is taken to be the partner. The
                                // current element then stays a true HRD, and its report has
                                // already been added.
                                if (currentDistance >= hrdInConflictDistance && hrdInConflict.Hrd != null)
                                {
                                    break;
                                }
                                // Otherwise the known HRD is taken to be this element itself, and
                                // the element is not added to the new list.
                                isTrueHrd = false;
                                break;
                            }
                        }

                        if (isTrueHrd)
                        {
                            // Skipped when the known-HRD branch already attached a report, so each
                            // element receives at most one conflict report here.
                            if (needToReportConflict)
                            {
                                double[] distances = FindPositionToMoveHrdInConflict(linkElement, detectedLinkElements);
                                linkElement.Hrd.LinkReports.Add(new HrdInConflictLinkReport(distances[0], distances[1], distances[2], distances[3]));
                            }

                            // Some People complains about the fact that on ground HRD detection would show in conflict the on ground HRD
                            if (newHrdElementList != null)
                            {
                                newHrdElementList.Add(linkElement);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns four distances relative to hrdElement. Indices 0 and 1 bound a move backward,
        /// and indices 2 and 3 bound a move forward, each up to the first gap of more than 3 ×
        /// PositionTolerance between neighbouring elements. Entries stay 0 when no list element
        /// lies within PositionTolerance / 10 of hrdElement. When several elements match, the last
        /// one overwrites the result.
        /// </summary>
        private double[] FindPositionToMoveHrdInConflict(LinkElement hrdElement, LinkElementCollection elementList)
        {
            double[] res = new double[4];

            for (int index = 0; index < elementList.Count; index++)
            {
                if (Math.Abs(hrdElement.Position - elementList[index].Position) < PositionTolerance / 10.0)
                {
                    if (index < elementList.Count - 1)
                    {
                        for (int i = index; i < elementList.Count; i++)
                        {
                            if (i < elementList.Count - 1)
                            {
                                // Elements carrying an HRD marked as a possible echo are skipped
                                // as the near side of a forward gap.
                                if (elementList[i].Hrd != null && elementList[i].Hrd.PossibleEcho)
                                {
                                    continue;
                                }

                                LinkElement elemBefore = elementList[i];
                                LinkElement elemAfter = null;

                                // The far side of the gap is the next element that has no Hrd, or
                                // whose Hrd is not a possible echo.
                                for (int j = i + 1; j < elementList.Count; j++)
                                {
                                    if (elementList[j].Hrd == null || elementList[j].Hrd.PossibleEcho == false)
                                    {
                                        elemAfter = elementList[j];
                                        break;
                                    }
                                }

                                if (elemAfter == null)
                                {
                                    // When nothing qualifies after elemBefore, the forward range
                                    // is open-ended beyond elemBefore.
                                    res[2] = elemBefore.Position - hrdElement.Position + PositionTolerance;
                                    res[3] = double.PositiveInfinity;
                                    break;
                                }
                                else if (elemAfter.Position - elemBefore.Position > 3 * PositionTolerance)
                                {
                                    res[2] = elemBefore.Position - hrdElement.Position + PositionTolerance;
                                    res[3] = elemAfter.Position - hrdElement.Position - PositionTolerance;
                                    break;
                                }
                            }
                            else
                            {
                                // Reaching the last element without a wide gap makes the forward
                                // range open-ended past that element.
                                res[2] = elementList[i].Position - hrdElement.Position + PositionTolerance;
                                res[3] = double.PositiveInfinity;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // The matched element is last in the list, so the forward move starts at
                        // PositionTolerance and is unbounded.
                        res[2] = PositionTolerance;
                        res[3] = double.PositiveInfinity;
                    }

                    if (index > 0)
                    {
                        // Walks backward over consecutive pairs without skipping echoes, looking
                        // for the first gap wider than 3 × PositionTolerance.
                        for (int i = index; i >= 0; i--)
                        {
                            if (i > 0)
                            {
                                LinkElement elemBefore = elementList[i - 1];
                                LinkElement elemAfter = elementList[i];
                                if (elemAfter.Position - elemBefore.Position > 3 * PositionTolerance)
                                {
                                    // Mirrors the forward case. With the HRD at 10 and elements at
                                    // 9.8 and 8.0, the range is 0.2 + 0.5 = 0.7 to 2.0 − 0.5 =
                                    // 1.5.
                                    res[0] = hrdElement.Position - elemAfter.Position + PositionTolerance;
                                    res[1] = hrdElement.Position - elemBefore.Position - PositionTolerance;
                                    break;
                                }
                            }
                            else
                            {
                                // Reaching the first element without a wide gap leaves the
                                // backward range unbounded.
                                res[0] = hrdElement.Position - elementList[i].Position + PositionTolerance;
                                res[1] = double.PositiveInfinity;
                                break;
                            }
                        }
                    }
                    else
                    {
                        res[0] = PositionTolerance;
                        res[1] = double.PositiveInfinity;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Update the peak SNR using the new measurements from the off hrd reflective wavelength trace
        /// </summary>
        /// <param name="hrdElementList"></param>
        /// <param name="hrdElementInFault"></param>
        public void UpdateHrdPeakValues(LinkElementCollection hrdElementList, LinkElementCollection hrdElementInFault)
        {
            // Each known HRD element is matched against this run's detections and receives a fresh
            // peak event at its reflective wavelength. Its loss is then recomputed from the
            // current on-trace peak.
            foreach (LinkElement hrdElement in hrdElementList)
            {
                LinkElement currentLinkElement = FindMatchingHrd(hrdElement, detectedHrdElements);
                // Null when the known element has no event at its reflective wavelength yet.
                OlmPhysicalEvent currentOlmPhysicalEvent = hrdElement.PhysicalEvents.FindByWavelength(hrdElement.Hrd.ReflectiveWavelength);

                // The HRD was not seen on this run. A New HRD is flagged as faulty, and its
                // peak is measured directly at the known position so a loss can still be computed.
                if (currentLinkElement == null)
                {
                    // Only HRDs with status New are reported as faulty. The peak is still measured
                    // for every unmatched HRD.
                    if (hrdElementInFault != null)
                    {
                        if (hrdElement.Hrd.Status == HrdStatus.New)
                        {
                            hrdElementInFault.Add(hrdElement);
                        }
                    }

                    currentOlmPhysicalEvent = new OlmPhysicalEvent();
                    currentOlmPhysicalEvent.Wavelength = hrdElement.Hrd.ReflectiveWavelength;
                    currentOlmPhysicalEvent.PhysicalEvent = new PhysicalEvent();
                    currentOlmPhysicalEvent.PhysicalEvent.Position = hrdElement.Position;

                    // The new event is added alongside any existing ones on the known element.
                    hrdElement.PhysicalEvents.Add(currentOlmPhysicalEvent);

                    // Measures around the known position on the on trace, so minDeltaPeak needs an
                    // entry for the on trace's wavelength.
                    MeasureEventPeakOnTrace(hrdElement, onTrace);
                }
                else
                {
                    // A known HRD marked Removed that is still detected gets a report on the
                    // detected element's Hrd.
                    if (hrdElement.Hrd.Status == HrdStatus.Removed)
                    {
                        currentLinkElement.Hrd.LinkReports.Add(new HrdStillOnLineLinkReport());
                    }

                    // Without an existing entry, the detected element's OlmPhysicalEvent object is
                    // shared with the known element. Otherwise only its PhysicalEvent is copied
                    // into the known element's existing wrapper.
                    if (currentOlmPhysicalEvent == null)
                    {
                        currentOlmPhysicalEvent = currentLinkElement.PhysicalEvents.FindByWavelength(hrdElement.Hrd.ReflectiveWavelength);
                        hrdElement.PhysicalEvents.Add(currentOlmPhysicalEvent);
                    }
                    else
                    {
                        currentOlmPhysicalEvent.PhysicalEvent = currentLinkElement.PhysicalEvents.FindByWavelength(hrdElement.Hrd.ReflectiveWavelength).PhysicalEvent;
                    }
                }
                // Recomputes loss from the updated peak without changing Status or Hrd.Position.
                SetHrdValuesFromLinkElement(hrdElement, onReferenceEvent, false, false);
            }
        }

        #region Utility private funtion

        private void ComputePositionTolerance(AcquisitionData acqData)
        {
        }

        /// <summary>
        /// Removes in place every event lying less than ResolutionTolerance after the last kept
        /// event. The index stays put after a removal, so the next event is compared with the same
        /// kept predecessor. For example, 1.00, 1.10, 1.20, 1.50 becomes 1.00, 1.20, 1.50. An event
        /// placed before its predecessor also gives a difference below the tolerance and is
        /// removed.
        /// </summary>
        private void RemoveCloselyFittedEvents(PhysicalEventCollection phyEvents)
        {
            int i = 1;
            while (i < phyEvents.Count)
            {
                PhysicalEvent ev2 = phyEvents[i];
                if (ev2.Position - phyEvents[i - 1].Position < ResolutionTolerance)
                {
                    phyEvents.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Marks the hrds that are possibly echoes of a previous hrd as removed.
        /// </summary>
        /// <param name="hrdPrototype"></param>
        /// <param name="firstStageSplitterPosition"></param>
        public void DetectPossibleHrdEcho(Hrd hrdPrototype, double firstStageSplitterPosition)
        {
            // Echo detection compares pairs of HRDs, so with fewer than two there is nothing to
            // do.
            int hrdCount = detectedHrdElements.Count;
            if (hrdCount < 2)
            {
                return;
            }

            //Inaccuracy that need to be minimized (to void)
            double deltaPeakMinimum = (hrdPrototype.NominalOnReflectance + 10.0) / 2;
            // Elements before this position are not used as echo sources. A NaN fails every
            // comparison, so no element is excluded.
            double endSplitterPosition = firstStageSplitterPosition;

            if (double.IsNaN(endSplitterPosition))
            {
                firstStageSplitterPosition = 0;
            }

            for (int i = 0; i < detectedLinkElements.Count; i++)
            {
                LinkElement linkElement = detectedLinkElements[i];

                // Only elements whose HRD has the prototype's wavelength, and is not Removed, act
                // as the primary reflection.
                if (IsSameTypeHrdPresent(hrdPrototype, linkElement))
                {
                    PhysicalEvent physicalEvent = linkElement.PhysicalEvents.FindByWavelength(hrdPrototype.ReflectiveWavelength).PhysicalEvent;
                    Hrd hrd = linkElement.Hrd;
                    // An HRD already marked as an echo is not used to find further echoes.
                    if (!hrd.PossibleEcho)
                    {
                        // Each earlier element without a same-type HRD is treated as a second
                        // reflector at distance d before the HRD. Same-type HRDs at about
                        // multiplier × d beyond the HRD are then candidate echoes.
                        foreach (LinkElement inSpectionLinkElement in detectedLinkElements)
                        {
                            if (IsSameTypeHrdPresent(hrd, inSpectionLinkElement) || inSpectionLinkElement.Position < endSplitterPosition)
                            {
                                continue;
                            }

                            // Stops at the HRD's own position, since only reflectors before it are
                            // used.
                            if (inSpectionLinkElement.Position >= hrd.Position)
                            {
                                break;
                            }

                            PhysicalEvent secondEcho = inSpectionLinkElement.PhysicalEvents.FindByWavelength(hrd.ReflectiveWavelength).PhysicalEvent;

                            // Expected drop per echo order, at least deltaPeakMinimum. For
                            // example, with deltaPeakMinimum 20, a reflector peak of 10, an HRD
                            // peak of 25 and nominal 30, |10 − 25 − 15| gives 30.
                            double thisbvl = Math.Max(deltaPeakMinimum, 
                                Math.Abs(secondEcho.PeakLevel - physicalEvent.PeakLevel - linkElement.Hrd.NominalOnReflectance / 2));                            

                            // The predicted level of the first echo. An HRD peak of 40 with
                            // thisbvl 20 gives 20.
                            double currentSecondEchoValue = physicalEvent.PeakLevel - thisbvl;
                            double comparisonBase = physicalEvent.PeakLevel - thisbvl;

                            int linesTested = i + 1;
                            int multiplier = 1;
                            double usedComparisonPeak = physicalEvent.PeakLevel;
                            // Keeps searching higher echo orders while the predicted level stays
                            // above 3.0. Because comparisonBase is cleared at the start of each
                            // pass, a pass that finds no candidate ends the loop.
                            while (comparisonBase > 3.0)
                            {
                                comparisonBase = 0.0;
                                for (int j = linesTested; j < detectedLinkElements.Count; j++)
                                {
                                    LinkElement testedLinkElement = detectedLinkElements[j];
                                    if (IsSameTypeHrdPresent(hrd, testedLinkElement))
                                    {
                                        PhysicalEvent testedPhysicalEvent = testedLinkElement.PhysicalEvents.FindByWavelength(hrd.ReflectiveWavelength).PhysicalEvent;
                                        Hrd testedHrd = testedLinkElement.Hrd;

                                        double firstPeakDistance = hrd.Position - inSpectionLinkElement.Position;
                                        double secondPeakDistance = testedHrd.Position - hrd.Position;

                                        // With the reflector at 2.0 and the HRD at 5.0, d is 3.0.
                                        // For multiplier 2 a candidate must be 6 ± 1.2 beyond the
                                        // HRD, that is between 9.8 and 12.2.
                                        bool comparisonResult = Math.Abs(secondPeakDistance / multiplier - firstPeakDistance) < 0.6;

                                        if (comparisonResult)
                                        {
                                            double threshold;
                                            // A stricter margin of 0.7 applies when the
                                            // candidate's peak is 6 or more, and a looser 2 below
                                            // that.
                                            if (testedPhysicalEvent.PeakLevel < 6)
                                            {
                                                threshold = 2;
                                            }
                                            else
                                            {
                                                threshold = .7;
                                            }

                                            // A candidate no brighter than the predicted echo
                                            // level plus the margin is marked as an echo and
                                            // Removed, and the source HRD records the echo
                                            // distance.
                                            if (testedPhysicalEvent.PeakLevel < currentSecondEchoValue + threshold)
                                            {
                                                testedHrd.PossibleEcho = true;
                                                testedHrd.Status = HrdStatus.Removed;
                                                hrd.LinkReports.Add(new PossibleEchoOnHrdLinkReport(secondPeakDistance));
                                            }
                                            // The drop per order is updated from the observed
                                            // candidate, and the next search starts after it with
                                            // a lower predicted level.
                                            thisbvl = Math.Max(thisbvl, (physicalEvent.PeakLevel - testedPhysicalEvent.PeakLevel) / multiplier);
                                            currentSecondEchoValue = currentSecondEchoValue - thisbvl;
                                            comparisonBase = testedPhysicalEvent.PeakLevel - thisbvl;
                                            linesTested = j + 1;
                                            break;
                                        }
                                    }
                                }
                                multiplier++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computes the median loss of the hrd elements when there are more than five of them, otherwise returns 0.
        /// </summary>
        /// <param name="hrdElementWithLoss"></param>
        public double ComputeHrdMedianLoss(LinkElementCollection hrdElementWithLoss)
        {
            double mLoss = 0.0;
            if (hrdElementWithLoss.Count > 5) 
            {
                double[] lossList = new double[hrdElementWithLoss.Count];
                for (int i = 0; i < hrdElementWithLoss.Count; i++)
                {
                    // Every element passed in must carry an Hrd, since its Loss is read directly.
                    lossList[i] = hrdElementWithLoss[i].Hrd.Loss;
                }
                mLoss = lossList.Median();
            }
            return mLoss;
        }

        /// <summary>
        /// Peak increase use all know positions and try to find the nearest one, 
        /// if we find an increase we will created an HRD in conflict with the old one.
        /// 
        /// if we find any increase delete those elements as we use is for creating the lost hrd element, 
        /// overlap candidate in a new list, for later processing.
        /// </summary>
        /// <param name="hrdElement"></param>
        /// <param name="newHrdElements"></param>
        /// <param name="lossOffset"></param>
        public void DetectNewHrdByPeakIncrease(LinkElementCollection hrdElement, LinkElementCollection newHrdElements, double lossOffset)
        {
            for (int i = 0; i < hrdElement.Count; i++)
            {
                // How much lower the current loss is than the reference, beyond lossOffset. For
                // example, ReferenceLoss 12, Loss 10 and offset 0.5 give 1.5, which is above
                // PeakIncreaseThreshold.
                double boundary = hrdElement[i].Hrd.ReferenceLoss - hrdElement[i].Hrd.Loss - lossOffset;

                if (boundary > PeakIncreaseThreshold)
                {
                    // The known HRD's loss is reset to the reference value before cloning, so the
                    // clone starts from ReferenceLoss − lossOffset.
                    hrdElement[i].Hrd.Loss = hrdElement[i].Hrd.ReferenceLoss - lossOffset;
                    hrdElement[i].Hrd.InConflict = true;

                    LinkElement newHrdElement = (LinkElement)hrdElement[i].Clone();
                    // Clearing both IDs keeps the clone from matching the known HRD by ID in
                    // FindMatchingHrd or FindCorrespondingLinkElement.
                    newHrdElement.ID = string.Empty;
                    newHrdElement.Hrd.ID = string.Empty;
                    // Treats the peak increase as two reflectors adding on a 5·log10 scale and
                    // keeps the new one's share. With a base of 11.5 and boundary 0.9, 10^0.18 − 1
                    // ≈ 0.514, and 5 × log10 of that is about −1.45, giving about 12.95. boundary
                    // is always above 0.9, so the logarithm's argument stays positive.
                    newHrdElement.Hrd.Loss -= UnderestimateHrdThreshold * Math.Log10(Math.Pow(10.0, boundary / UnderestimateHrdThreshold) - 1.0);
                    newHrdElement.Hrd.TotalLoss = newHrdElement.Hrd.Loss + injectionLossAtLinkStart;
                    // The clone sits at the same position as hrdElement[i], so the search finds it
                    // in this list.
                    double[] distances = FindPositionToMoveHrdInConflict(newHrdElement, hrdElement);

                    newHrdElement.Hrd.LinkReports.Add(new PossibleOverlappingNewHrdLinkReport(distances[0], distances[1], distances[2], distances[3]));
                    hrdElement[i].Hrd.LinkReports.Add(new PossibleOverlappingNewHrdLinkReport(distances[0], distances[1], distances[2], distances[3]));

                    newHrdElements.Add(newHrdElement);
                }
            }
        }

        /// <summary>
        /// Fill the new detected Hrd Element collection using the link element collection found in reference
        /// </summary>
        /// <param name="knownHrdElement"></param>
        /// <param name="hrdType"></param>
        public void FillHrdDetectedLinkElementCollection(LinkElementCollection knownHrdElement, Hrd hrdType)
        {
            // Replaces any earlier HRD list. Each known HRD is placed on the nearest current link
            // element within ResolutionTolerance, and unmatched known HRDs are left out.
            detectedHrdElements = new LinkElementCollection();
            foreach (LinkElement oldLinkElement in knownHrdElement)
            {
                LinkElement newLinkElement = FindCorrespondingLinkElement(oldLinkElement, detectedLinkElements);
                if (newLinkElement != null)
                {
                    newLinkElement.Hrd = (Hrd)hrdType.Clone();
                    // Set here because SetHrdValuesFromLinkElement is called with updatePosition
                    // false.
                    newLinkElement.Hrd.Position = newLinkElement.Position;
                    SetHrdValuesFromLinkElement(newLinkElement, onReferenceEvent, false, false);
                    detectedHrdElements.Add(newLinkElement);
                }
            }
        }

        /// <summary>
        /// Add NonConflict Hrd Element in newHrdElements
        /// </summary>
        /// <param name="knownHrdElementWithCurrentLoss"></param>
        /// <param name="newHrdElements"></param>
        public void AddNonConflictHrdElement(LinkElementCollection knownHrdElementWithCurrentLoss,
                                             LinkElementCollection newHrdElements)
        {
            // Adds only HRDs that are not in conflict and have no match among the known ones.
            if (detectedHrdElements.Count == 0)
            {
                return;
            }
            foreach (LinkElement hrdElement in detectedHrdElements)
            {
                if (hrdElement.Hrd.InConflict == false)
                {
                    LinkElement linkElement = FindMatchingHrd(hrdElement, knownHrdElementWithCurrentLoss);
                    if (linkElement == null)
                    {
                        //hrdElement is not present in previous eval
                        SetHrdValuesFromLinkElement(hrdElement, onReferenceEvent, true, true);
                        newHrdElements.Add(hrdElement);
                    }
                }
            }
        }

        /// <summary>
        /// Determine if hrdType is the same as elementToTest
        /// </summary>
        /// <param name="hrdType"></param>
        /// <param name="elementToTest"></param>
        /// <returns></returns>
        private bool IsSameTypeHrdPresent(Hrd hrdType, LinkElement elementToTest)
        {
            // Matches on reflective wavelength within 1e-10. Removed HRDs count as the same type
            // only when hrdType itself is in conflict.
            bool isSameType = false;

            if (elementToTest.Hrd != null)
            {
                if (!hrdType.InConflict)
                {
                    if (Math.Abs(elementToTest.Hrd.ReflectiveWavelength - hrdType.ReflectiveWavelength) < 1.0e-10 
                        && elementToTest.Hrd.Status != HrdStatus.Removed)
                    {
                        isSameType = true;
                    }
                }
                else
                {
                    if (Math.Abs(elementToTest.Hrd.ReflectiveWavelength - hrdType.ReflectiveWavelength) < 1.0e-10)
                    {
                        isSameType = true;
                    }
                }
            }

            return isSameType;
        }

        /// <summary>
        /// Convert a physical event list into a link element list
        /// </summary>
        /// <param name="trace">The trace that contained the physical event list</param>
        /// <returns></returns>
        private LinkElementCollection BuildLinkElementList(SinglePulseTrace trace)
        {
            LinkElementCollection res = new LinkElementCollection();
            foreach (PhysicalEvent phyEvent in trace.PhysicalEvents)
            {
                // An event split into several sub-events yields one link element per sub-event,
                // each built from that sub-event's own values.
                if (phyEvent.SubEvents.Count > 1)
                {
                    foreach (SubEvent subEvent in phyEvent.SubEvents)
                    {
                        LinkElement linkElement = new LinkElement();
                        switch (subEvent.Type)
                        {
                            // FiberStart and EndOfFiber become connectors, and every other type,
                            // including NegativeSplice, becomes a splitter.
                            case EventType.FiberStart:
                                linkElement.Type = LinkElementType.Connector;
                                break;
                            case EventType.EndOfFiber:
                                linkElement.Type = LinkElementType.Connector;
                                break;
                            case EventType.NegativeSplice:
                                linkElement.Type = LinkElementType.Splitter;
                                break;
                            default:
                                linkElement.Type = LinkElementType.Splitter;
                                break;
                        }
                        linkElement.Position = subEvent.Position;

                        OlmPhysicalEvent olmPhysicalEvent = new OlmPhysicalEvent();
                        olmPhysicalEvent.Wavelength = trace.Wavelength;
                        olmPhysicalEvent.PhysicalEvent = new PhysicalEvent();
                        olmPhysicalEvent.PhysicalEvent.Position = subEvent.Position;
                        olmPhysicalEvent.PhysicalEvent.CursorA = subEvent.Position;
                        olmPhysicalEvent.PhysicalEvent.CursorAIndex = subEvent.PositionIndex;
                        olmPhysicalEvent.PhysicalEvent.PeakLevel = subEvent.PeakLevel;
                        // Offsets the parent's peak-to-backscatter value by the sub-event's level
                        // difference. A parent at 20 with peak 30 and a sub-event peak of 27 gives
                        // 17.
                        olmPhysicalEvent.PhysicalEvent.PeakReflectionToRbs = phyEvent.PeakReflectionToRbs - (phyEvent.PeakLevel - subEvent.PeakLevel);
                        olmPhysicalEvent.PhysicalEvent.Type = subEvent.Type;
                        olmPhysicalEvent.PhysicalEvent.Loss = subEvent.Loss;
                        olmPhysicalEvent.PhysicalEvent.Reflectance = subEvent.Reflectance;

                        olmPhysicalEvent.PhysicalEvent.Tag = subEvent.Tag;
                        linkElement.PhysicalEvents.Add(olmPhysicalEvent);
                        res.Add(linkElement);
                    }
                }
                else
                {
                    LinkElement linkElement = new LinkElement();
                    switch (phyEvent.Type)
                    {
                        case EventType.FiberStart:
                            linkElement.Type = LinkElementType.Connector;
                            break;
                        case EventType.EndOfFiber:
                            linkElement.Type = LinkElementType.Connector;
                            break;
                        case EventType.NegativeSplice:
                            linkElement.Type = LinkElementType.Splitter;
                            break;
                        default:
                            linkElement.Type = LinkElementType.Splitter;
                            break;
                    }
                    linkElement.Position = phyEvent.Position;

                    OlmPhysicalEvent olmPhysicalEvent = new OlmPhysicalEvent();
                    olmPhysicalEvent.Wavelength = trace.Wavelength;
                    // A clone, so SetHrdValuesFromLinkElement clearing Loss and Reflectance works
                    // on the link element's copy.
                    olmPhysicalEvent.PhysicalEvent = (PhysicalEvent)phyEvent.Clone();

                    linkElement.PhysicalEvents.Add(olmPhysicalEvent);
                    res.Add(linkElement);
                }
            }

            return res;
        }

        /// <summary>
        /// Add the link element collection in parameter into the multi wavelength list
        /// </summary>
        /// <param name="newList">The new link element list to insert</param>
        /// <param name="newWavelength">The wavelength of the newly inserted link element list</param>
        /// <param name="traceForInsert">The new value you get in parameter are of this trace</param>
        private void AddLinkElementListToMultiWavelentList(LinkElementCollection newList, double newWavelength, SinglePulseTrace traceForInsert)
        {
            // Gives every existing element an event at newWavelength, taken from the nearest
            // element of newList when one lies within ResolutionTolerance, or measured on
            // traceForInsert otherwise.
            foreach (LinkElement orignialLinkElement in detectedLinkElements)
            {
                // Search for the closest corresponding link element in the new list
                double differenceOnPosition = double.PositiveInfinity;
                LinkElement closestFoundElement = null;
                foreach (LinkElement newLinkElement in newList)
                {
                    // The strict comparison keeps the first of two equally close candidates.
                    if (Math.Abs(newLinkElement.Position - orignialLinkElement.Position) < differenceOnPosition)
                    {
                        differenceOnPosition = Math.Abs(newLinkElement.Position - orignialLinkElement.Position);
                        closestFoundElement = newLinkElement;
                    }
                }

                // An empty newList leaves closestFoundElement null, and each element then falls
                // back to measuring its peak.
                if (closestFoundElement == null || differenceOnPosition > ResolutionTolerance)
                {
                    // if not found add to missing value collection
                    OlmPhysicalEvent newOlmPhysicalEvent = (OlmPhysicalEvent)orignialLinkElement.PhysicalEvents[0].Clone();
                    // The copy of the element's first event is relabelled so that
                    // MeasureEventPeakOnTrace finds it by the trace's wavelength.
                    newOlmPhysicalEvent.Wavelength = newWavelength;
                    orignialLinkElement.PhysicalEvents.Add(newOlmPhysicalEvent);
                    MeasureEventPeakOnTrace(orignialLinkElement, traceForInsert);
                }
                else
                {
                    // if found modify missing value collection
                    orignialLinkElement.PhysicalEvents.Add(closestFoundElement.PhysicalEvents[0]);
                }
            }
        }

        private void MeasureEventPeakOnTrace(LinkElement linkElement, SinglePulseTrace trace)
        {
            // The element must already have an entry at the trace's wavelength.
            PhysicalEvent physicalEvent = linkElement.PhysicalEvents.FindByWavelength(trace.Wavelength).PhysicalEvent;
            MeasureEventPeakOnTrace(physicalEvent, trace);
        }

        /// <summary>
        /// Meausure the peak power level on the trace given in parameter, use the physical event position
        /// as a base position for the evaluation and save that point in the accepted negative tolerance
        /// position on the peak measurement.
        /// </summary>
        /// <param name="phyEvent">Phsycial event used as the peak base reference</param>
        /// <param name="trace">The trace on wich to do the peak measurement</param>
        private void MeasureEventPeakOnTrace(PhysicalEvent phyEvent, SinglePulseTrace trace)
        {
            // Edge samples lie ResolutionTolerance on each side of the position, and the maximum
            // is searched from the left edge up to 0.5 past it. An event at 10.0 uses samples at
            // 9.86 and 10.14 and searches 9.86 to 10.5.
            int firstSampleIndex = trace.ConvertPositionToSampleIndex(phyEvent.Position - ResolutionTolerance);
            int lastSampleIndex = trace.ConvertPositionToSampleIndex(phyEvent.Position + ResolutionTolerance);
            int maxIndex = trace.ConvertPositionToSampleIndex(phyEvent.Position + 0.5);
            int sampleMaxCount = trace.Samples.Length;
            
            // A window running past the end of the samples gives a NaN peak, which
            // SetHrdLossAccuracy reports as NotAvailable.
            if (Math.Max(maxIndex, lastSampleIndex) >= sampleMaxCount)
            {
                phyEvent.PeakLevel = double.NaN;
                return;
            }

            double dataMax = trace.Samples.Max(firstSampleIndex, maxIndex);

            double minDelta = minDeltaPeak[trace.Wavelength];
            // A flat-topped peak is averaged: the maximum must clear noise by minDelta + 3.0, and
            // both edge samples must lie within minDelta of it. With noise 5, minDelta 2 and
            // maximum 15, edges of 14 and 13.5 both exceed 13, so the mean is used.
            if ((dataMax > trace.RmsNoise + minDelta + 3.0) && 
                (dataMax - minDelta < trace.Samples[firstSampleIndex]) && 
                (dataMax - minDelta < trace.Samples[lastSampleIndex]))
            {
                phyEvent.PeakLevel = trace.Samples.Mean(firstSampleIndex, maxIndex);
                phyEvent.PeakReflectionToRbs = phyEvent.PeakLevel - trace.RmsNoise;
            }
            else
            {
				// Otherwise the maximum is kept, floored at RmsNoise + 1.5. With noise 5 and a
				// maximum of 4, the peak becomes 6.5.
				phyEvent.PeakLevel = dataMax;
				phyEvent.PeakLevel = Math.Max(phyEvent.PeakLevel, trace.RmsNoise + 1.5);
				phyEvent.PeakReflectionToRbs = phyEvent.PeakLevel - trace.RmsNoise;
            }
        }

        /// <summary>
        /// This method mesaure all the event peak power found in the given trace
        /// </summary>
        /// <param name="trace">the trace that contain the physical event</param>
        private void MeasureAllEventsPeakPowerOnTrace(SinglePulseTrace trace)
        {
            // Overwrites PeakLevel and PeakReflectionToRbs on the trace's own events.
            foreach (PhysicalEvent curEvent in trace.PhysicalEvents)
            {
                MeasureEventPeakOnTrace(curEvent, trace);
            }
        }

        private void GetHrdTraces(double hrdReflectiveWavelength)
        {
            // Both are cleared so a previous call's traces are not reused when no trace matches.
            onTrace = null;
            offTrace = null;

            foreach (SinglePulseTrace trace in detectionTraces)
            {
                if (trace.IsTraceHrdDetection())
                {
                    // The on trace must match the wavelength within the off test's tolerance, and the
                    // first match is kept.
                    if ((Math.Abs(trace.Wavelength - hrdReflectiveWavelength) <= .005 / 1000000) && (onTrace == null))
                    {
                        onTrace = trace;
                    }

                    // The off trace is the first HRD-detection trace whose wavelength differs by
                    // more than 5e-9, whichever wavelength that is.
                    if ((Math.Abs(trace.Wavelength - hrdReflectiveWavelength) > .005 / 1000000) && (offTrace == null))
                    {
                        offTrace = trace;
                    }
                }
            }
        }



        /// <summary>
        /// this function should only be used for valid new Hrd 
        /// if its not, set status as "possible new" and "inConflict" = True
        /// </summary>
        /// <param name="linkElements"></param>
        internal void SetNewDetectedHrdValuesFromLinkElement(LinkElementCollection linkElements)
        {
            foreach (LinkElement linkElement in linkElements)
            {
                // Each element is set to New with InitialLoss and ReferenceLoss equal to its
                // current loss, and its Hrd.Position follows the element.
                SetHrdValuesFromLinkElement(linkElement, onReferenceEvent, true, true);
            }
        }

        internal void SetHrdValuesFromLinkElement(LinkElement linkElement, PhysicalEvent referenceEvent,
                                                  bool newLinkElement, bool updatePosition)
        {
            // Elements without an Hrd are left untouched.
            if (linkElement.Hrd == null)
            {
                return;
            }

            // An event at the reflective wavelength must exist on the element.
            PhysicalEvent physicalEvent = linkElement.PhysicalEvents.FindByWavelength(linkElement.Hrd.ReflectiveWavelength).PhysicalEvent;

            //Clear all losses, SetHrdLossAccuracy eval loss for accuracy, and we might want to show only hrd wl eval.
            foreach (var olmPhyEvent in linkElement.PhysicalEvents)
            {
                olmPhyEvent.PhysicalEvent.Loss = Double.NaN;
                olmPhyEvent.PhysicalEvent.Reflectance = Double.NaN;
            }

            // Runs after the clearing loop and reads PeakReflectionToRbs and Status, which the
            // loop does not touch.
            SetHrdLossAccuracy(linkElement);

            // Reference peak minus half its reflectance, less HRD peak minus half its nominal
            // reflectance. For example, 30 + 20 − (20 − 15) gives 45.
            linkElement.Hrd.TotalLoss = referenceEvent.PeakLevel + -referenceEvent.Reflectance / 2 -
                (physicalEvent.PeakLevel + -linkElement.Hrd.NominalOnReflectance / 2);

            // Removes the smaller of the measured injection loss and the reference injection loss
            // plus the allowed compensation. With 6, 3 and 2, the smaller is 5, so a TotalLoss of
            // 45 gives a Loss of 40.
            linkElement.Hrd.Loss = linkElement.Hrd.TotalLoss - Math.Min(injectionLossAtLinkStart, injectionLossAtLinkStartOnRef
                                    + OlmLineAnalysis.MaximumInjectionLossCompensation);
            
            if (updatePosition)
            {
                linkElement.Hrd.Position = linkElement.Position;
            }

            if (newLinkElement)
            {
                // A new HRD's first loss also becomes its reference, and
                // DetectNewHrdByPeakIncrease later compares against that reference.
                linkElement.Hrd.InitialLoss = linkElement.Hrd.Loss;
                linkElement.Hrd.ReferenceLoss = linkElement.Hrd.Loss;
                linkElement.Hrd.Status = HrdStatus.New;
            }
        }

        public void SetHrdElementToReferenceValues(LinkElementCollection knownHrdElementsOnMeasure,
                                                   LinkElementCollection knownHrdElementsOnReference)
        {
            // Known HRDs with a counterpart in the reference set inherit its InitialLoss and
            // ReferenceLoss, and unmatched ones keep their own.
            foreach (LinkElement hrdElementOnMeasure in knownHrdElementsOnMeasure)
            {
                LinkElement hrdElementOnPrevious = LinkElementCollectionTools.
                    FindCorrespondingLinkElement(hrdElementOnMeasure, knownHrdElementsOnReference, true);
                if (hrdElementOnPrevious != null)
                {
                    hrdElementOnMeasure.Hrd.InitialLoss = hrdElementOnPrevious.Hrd.InitialLoss;
                    hrdElementOnMeasure.Hrd.ReferenceLoss = hrdElementOnPrevious.Hrd.ReferenceLoss;
                }
            }
        }

        public void SetReference(PhysicalEvent refLinkElement, Hrd hrdType)
        {
            // Becomes the baseline for every later loss computation in this instance.
            onReferenceEvent = refLinkElement;
        }

        public void RemovePossibleEcho()
        {
            // udpate hrdElements
            for (int i = 0; i < detectedHrdElements.Count; i++)
            {
                if (detectedHrdElements[i].Hrd != null && detectedHrdElements[i].Hrd.PossibleEcho)
                {
                    detectedHrdElements.RemoveAt(i);
                    i--;
                }
            }

            // detectedLinkElements shares these elements, so echoes are removed from it as well.
            for (int i = 0; i < detectedLinkElements.Count; i++)
            {
                if (detectedLinkElements[i].Hrd != null && detectedLinkElements[i].Hrd.PossibleEcho)
                {
                    detectedLinkElements.RemoveAt(i);
                    i--;
                }
            }
        }

        public void ApplyDiagnosticOnKnownHrd(LinkElementCollection knownHrdElements, LinkElementCollection newHrdElements)
        {
            // Copies the link reports of each detected HRD to its matching known HRD, except when
            // the detection appears in newHrdElements. A null newHrdElements forwards every
            // report.
            foreach (LinkElement linkElement in detectedHrdElements)
            {
                bool newHrd = false;
                if (newHrdElements != null)
                {
                    foreach (LinkElement newLinkElement in newHrdElements)
                    {
                        // Exact equality works because elements in the new list are the same
                        // objects as, or clones at the same position as, the detections.
                        if (newLinkElement.Position == linkElement.Position)
                        {
                            newHrd = true;
                            break;
                        }
                    }
                }

                if (linkElement.Hrd.LinkReports.Count > 0)
                {
                    LinkElement knownHrd = FindMatchingHrd(linkElement, knownHrdElements);
                    if (knownHrd != null && !newHrd)
                    {
                        foreach (LinkReport linkReport in linkElement.Hrd.LinkReports)
                        {
                            knownHrd.Hrd.LinkReports.Add(linkReport);
                        }
                    }
                }
            }
        }

        private void SetHrdLossAccuracy(LinkElement hrd)
        {
            // Starts at Normal. A negative peak under a connector gives Uncertain and takes
            // precedence over the NotAvailable conditions.
            hrd.Hrd.LossAccuracy = ValueAccuracy.Normal;

            OlmPhysicalEvent hrdFromLinkElement = hrd.PhysicalEvents.FindByWavelength(hrd.Hrd.ReflectiveWavelength);

            if (hrdFromLinkElement != null)
            {
                if ((hrdFromLinkElement.PhysicalEvent.Status & EventError.NegativePeakUnderConnector) == EventError.NegativePeakUnderConnector)
                {
                    hrd.Hrd.LossAccuracy = ValueAccuracy.Uncertain;
                }
                else if (hrdFromLinkElement.PhysicalEvent.PeakReflectionToRbs < UnderestimateHrdThreshold || 
                    double.IsNaN(hrdFromLinkElement.PhysicalEvent.PeakReflectionToRbs) ||
                    injectionLossAtLinkStartOnRef + OlmLineAnalysis.MaximumInjectionLossCompensation < injectionLossAtLinkStart)
                {
                    // A PeakReflectionToRbs below 5 or NaN, or an injection loss above the capped
                    // reference, gives NotAvailable. The last case is the one where
                    // SetHrdValuesFromLinkElement subtracts the cap instead of the measured
                    // injection loss.
                    hrd.Hrd.LossAccuracy = ValueAccuracy.NotAvailable;
                }
            }
        }

        internal LinkElement FindCorrespondingLinkElement(LinkElement hrd, LinkElementCollection linkElements)
        {
            LinkElement foundLinkElement = null;

            if (hrd == null)
            {
                return null;
            }

            double distanceOfPrededent = double.PositiveInfinity;
            foreach (LinkElement currentLinkElement in linkElements)
            {
                // Elements without a position are matched by ID. Any ID match replaces the current
                // result, even one found by position.
                if (double.IsNaN(currentLinkElement.Position))
                {
                    if (hrd.ID == currentLinkElement.ID)
                    {
                        foundLinkElement = currentLinkElement;
                    }
                }
                else
                {
                    double currentDist = Math.Abs(hrd.Position - currentLinkElement.Position);
                    // Among positioned elements, the closest within ResolutionTolerance wins, so
                    // the result is whichever assignment came last.
                    if (currentDist < ResolutionTolerance && distanceOfPrededent > currentDist)
                    {
                        foundLinkElement = currentLinkElement;
                        distanceOfPrededent = currentDist;
                    }
                }
            }

            return foundLinkElement;
        }

        /// <summary>
        /// Estimates the gain between the on and off acquisitions from samples where both are
        /// usable, and stores it as each acquisition's NormalizationGainAppliedForStitch. It then
        /// returns the trace time where the on samples first stay above the scaled off samples by
        /// deltaDb for a short run, or NaN when no such run exists.
        /// </summary>
        public static double FindFirstHrdPosition(AcquisitionData onHrdAcqData, AcquisitionData offHrdAcqData, 
            double deltaDb, double startingPosition)
        {
            double res = double.NaN;

            // Find bias
            int bias = onHrdAcqData.ConvertTraceTimeToSampleIndex(0.0e-9) -
                offHrdAcqData.ConvertTraceTimeToSampleIndex(0.0e-9);

            // Noise thresholds
            double deltaForNoiseThreshold = 5.0;

            // Saturation is the linear Fresnel saturation level scaled by averaging. The noise
            // threshold is raw RMS noise times 10^(5/5), that is ten times the noise.
            double onHrdSaturationThreshold = onHrdAcqData.FresnelSaturationLevelLinear * onHrdAcqData.TotalAveraging;
            double onHrdNoiseThreshold = onHrdAcqData.UnfilteredRawDataRmsNoise * Math.Pow(10.0, deltaForNoiseThreshold / 5);

            double offHrdSaturationThreshold = offHrdAcqData.FresnelSaturationLevelLinear * offHrdAcqData.TotalAveraging;
            double offHrdNoiseThreshold = offHrdAcqData.UnfilteredRawDataRmsNoise * Math.Pow(10.0, deltaForNoiseThreshold / 5);

            // Start point
            PhysicalFiberCharacteristics pfc = new PhysicalFiberCharacteristics(offHrdAcqData.NominalWavelength, Ralsanex.Kernos.Optical.FiberCode.G652d);
            // The starting distance is converted to time with a G652d fiber model at the off
            // wavelength.
            double offStartTime = pfc.ConvertDistanceToTimeOfFlight(startingPosition);
            int offStartIndex = offHrdAcqData.ConvertTraceTimeToSampleIndex(offStartTime);

            // The on start is shifted by the index bias and by one pulse width in samples. A pulse
            // of 10 × DeltaT adds 10 samples.
            int onStartIndex = offStartIndex + bias + (int)(onHrdAcqData.NominalPulseWidth / onHrdAcqData.DeltaT);

            // End point
            int endIndex = Math.Min(onHrdAcqData.SummedSamples.Length - 1, offHrdAcqData.SummedSamples.Length - 1 + bias);

            // Delta attenuation delta
            PhysicalFiberCharacteristics pfcOnHrd = new PhysicalFiberCharacteristics(onHrdAcqData.NominalWavelength, Ralsanex.Kernos.Optical.FiberCode.G652d);
            PhysicalFiberCharacteristics pfcOffHrd = new PhysicalFiberCharacteristics(offHrdAcqData.NominalWavelength, Ralsanex.Kernos.Optical.FiberCode.G652d);

            // Attenuation difference over one sample's distance. Multiplying factor by ldB once
            // per sample gives ldB^n = 10^(n·dB/5) after n samples, which follows the off trace's
            // extra loss along the fiber.
            double dB = pfcOnHrd.ConvertTimeOfFlightToDistance(onHrdAcqData.DeltaT) * 
                (pfcOffHrd.TypicalFiberAttenuation - pfcOnHrd.TypicalFiberAttenuation);
            double ldB = Math.Pow(10.0, dB / 5.0);

            // Maximum count
            int maxCount = (int)Math.Max(5e-6 / onHrdAcqData.DeltaT, 8 * onHrdAcqData.NominalPulseWidth / onHrdAcqData.DeltaT);

            // Injection delta
            double injectionDelta = (onHrdAcqData.ExpectedInjectionLinear / offHrdAcqData.ExpectedInjectionLinear) *
                (onHrdAcqData.TotalAveraging / offHrdAcqData.TotalAveraging);

            // Compute ratio
            List<double> ratioList = new List<double>();

            float[] onHrdSumedSamples = onHrdAcqData.SummedSamples;
            float[] offHrdSumedSamples = offHrdAcqData.SummedSamples;
            double factor = 1.0;
            // The first pass collects on/off ratios from samples where both traces are usable.
            for (int onIndex = onStartIndex; onIndex <= endIndex; onIndex++)
            {
                // This should answer at somepoint
                factor *= ldB;
                
                // On off full compare
                int offIndex = onIndex - bias;
                // Scales the off sample by the accumulated attenuation factor, so the ratio
                // compares the traces at the same distance.
                double maxValue = offHrdSumedSamples[offIndex] * factor;
                double ratio = onHrdSumedSamples[onIndex] / maxValue;

                // Make sure an hrd event is present
                if (onHrdSumedSamples[onIndex] > onHrdNoiseThreshold &&
                    onHrdSumedSamples[onIndex] < onHrdSaturationThreshold &&
                    offHrdSumedSamples[offIndex] > offHrdNoiseThreshold &&
                    offHrdSumedSamples[offIndex] < offHrdSaturationThreshold &&
                    Math.Abs(ratio / injectionDelta - 1.0) < .5)
                {
                    // Keeps only ratios within 50% of the expected injectionDelta, with both
                    // samples between noise and saturation, and stops once maxCount ratios are
                    // collected.
                    ratioList.Add(ratio);
                    if (ratioList.Count >= maxCount)
                    {
                        break;
                    }
                }
            }

            double estimatedRatio;

            // The median is trusted only with more than three pulse widths of samples. With a
            // pulse of 10 samples, at least 31 ratios are needed, and otherwise the expected ratio
            // is used.
            if (ratioList.Count > 3.0 * onHrdAcqData.NominalPulseWidth / onHrdAcqData.DeltaT)
            {
                estimatedRatio = ratioList.ToArray().Median();
            }
            else
            {
                estimatedRatio = injectionDelta;
            }

            onHrdAcqData.NormalizationGainAppliedForStitch = 1.0;
            // The off gain removes the averaging ratio from the estimate, leaving the on gain at
            // 1.0.
            offHrdAcqData.NormalizationGainAppliedForStitch = estimatedRatio /
                (onHrdAcqData.TotalAveraging / offHrdAcqData.TotalAveraging);

            // Set value
            int occurence = (int)Math.Max(2, Math.Ceiling(onHrdAcqData.NominalPulseWidth / onHrdAcqData.DeltaT * 0.4));
            // Counts consecutive qualifying samples. occurence requires at least 2, or 40% of a
            // pulse in samples rounded up, so a 10-sample pulse needs 4.
            int locCounter = 0;

            // The target ratio on a 5·log10 scale. A deltaDb of 3 gives 10^0.6, about 3.98.
            double ldBobjectif = Math.Pow(10.0, deltaDb / 5.0);

            // Reset so the second pass applies the same per-sample compensation as the first.
            factor = 1.0;

            // Find values
            for (int onIndex = onStartIndex; onIndex <= endIndex; onIndex++)
            {
                factor *= ldB;

                int offIndex = onIndex - bias;
                // Flooring the off sample at twice its RMS noise keeps a near-zero off sample from
                // making the ratio arbitrarily large.
                double maxValue = Math.Max(offHrdSumedSamples[offIndex], 2 * offHrdAcqData.UnfilteredRawDataRmsNoise) * estimatedRatio * factor;

                if (onHrdSumedSamples[onIndex] > onHrdNoiseThreshold &&
                    offHrdSumedSamples[offIndex] < offHrdSaturationThreshold &&
                    onHrdSumedSamples[onIndex] / maxValue >= ldBobjectif)
                {
                    locCounter++;
                }
                else
                {
                    // Any miss restarts the run.
                    locCounter = 0;
                }

                if (locCounter >= occurence)
                {
                    // Reports the first sample of the run. A run of 4 ending at index 250 starts
                    // at 247.
                    res = onHrdAcqData.ConvertSampleIndexToTraceTime(onIndex - locCounter + 1);
                    break;
                }
            }

            return res;
        }

        public static LinkElement FindMatchingHrd(LinkElement hrdElement, LinkElementCollection linkElements)
        {
            // hrdElement must not be null, since its Hrd is read before the null check in the
            // other overload.
            return FindMatchingHrd(hrdElement.Hrd, linkElements);
        }

        public static LinkElement FindMatchingHrd(Hrd hrd, LinkElementCollection linkElements)
        {
            LinkElement foundLinkElement = null;

            if (hrd == null)
            {
                return null;
            }

            double distanceOfPrededent = double.PositiveInfinity;
            
            // Only elements returned by GetHrdEnumeratorInLinkElements are considered, so each
            // candidate is expected to carry an Hrd.
            IEnumerable<LinkElement> hrdEnumerator = linkElements.GetHrdEnumeratorInLinkElements();
            foreach (LinkElement currentLinkElement in hrdEnumerator)
            {
                // ID matching is skipped once a candidate is found. Any later positional match
                // overrides it, and the closest match within tolerance wins.
                if (double.IsNaN(currentLinkElement.Position) && foundLinkElement == null)
                {
                    if (hrd.ID == currentLinkElement.Hrd.ID)
                    {
                        foundLinkElement = currentLinkElement;
                    }
                }
                else
                {
                    // Compares the Hrd positions on both sides, not the link elements' own
                    // positions.
                    double currentDist = Math.Abs(hrd.Position - currentLinkElement.Hrd.Position);
                    if (currentDist < ResolutionTolerance && currentDist < distanceOfPrededent)
                    {
                        foundLinkElement = currentLinkElement;
                        distanceOfPrededent = currentDist;
                    }
                }
            }

            return foundLinkElement;
        }
        #endregion
    }
}
