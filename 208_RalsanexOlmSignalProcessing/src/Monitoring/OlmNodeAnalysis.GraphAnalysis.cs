namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.SignalProcessing;
    using Ralsanex.Olm.LinkReports;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This class is used to analyze each graph found in the MPAD measure for a single OLME device.
    /// It is basically a way to bring together the algorithms needed to analyze each of the graphs without
    /// having to duplicate code within the MPAD core class
    /// </summary>
    public partial class OlmNodeAnalysis
    {
        #region Internal Methods

        #region Graph Analysis
        /// <summary>
        /// This method ensures that each HRD component in the measurement has the peak power at the highest possible dynamic range and SNR
        /// </summary>
        /// <param name="measure">The measurement</param>
        private static void MaximizeReflectanceDiscriminationForF2(OlmMeasurement measure)
        {
            // All tap reflectances computed here are normalized to the splitter, so the following logic follows from the equation y = ax+b where
            // y = tap to splitter reflectance, b is the reflectance at the -6 dB point (known value) and x = 5*log10(tap/splitter) (known value), because of this 
            // we can use a smaller noise factor threshold to ensure more deep taps (down to RBS=-83 dBm/nm are computed in regular conditions).
            System.Boolean hrdGraphAtComputed = false;
            // Elements before the first splitter or sub-network are skipped. Once one is seen,
            // every following element is examined.
            for (System.Int32 i = 0; i < measure.LinkElements.Count; i++)
            {
                LinkElement linkElement = measure.LinkElements[i];
                if (linkElement.Type == LinkElementType.Splitter || linkElement.Type == LinkElementType.SUB_NETWORK)
                {
                    hrdGraphAtComputed = true;
                }
                if (hrdGraphAtComputed && 
                    (linkElement.Status & OlmLinkElementStatus.INVALID_REFLECTANCE) == OlmLinkElementStatus.INVALID_REFLECTANCE)
                {
                    // Looking for link elements with insufficient peak
                    foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
                    {
                        if (olmEvent != null
                            && olmEvent.MultiPulseData != null
                            && olmEvent.MultiPulseData.DetectionTrace != null)
                        {
                            // By default we use the detection trace
                            SinglePulseTrace desaturationTrace = olmEvent.MultiPulseData.DetectionTrace;
                            // Unless its a messy consequence of the splitter, then we use an HRD Detection trace instead
                            if (OlmMeasurement.IsTraceHrdDesaturation(desaturationTrace))
                            {
                                foreach (var otherTrace in measure.SinglePulseTraces)
                                {
                                    if (OlmMeasurement.IsTraceHrdDetection(otherTrace))
                                    {
                                        desaturationTrace = otherTrace;
                                        break;
                                    }
                                }
                            }
                            // Get the id of the reference trace
                            string refTraceId = OlmMeasurement.GetAttributeValue(desaturationTrace.TemplateComment, OlmMeasurement.TraceIdForCloning);
                            // If we have a reference ID
                            if (!string.IsNullOrEmpty(refTraceId))
                            {
                                // Force the peak power measurement for this component
                                ForcePeakPowerMeasurement(refTraceId, olmEvent, measure, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method ensures that the element located at the end of the fiber (eg. a sub-network) has the correct element type
        /// </summary>
        /// <param name="endOfFiberLinkElement">The link element containing the INVALID_END_OF_FIBER flag</param>
        private static void ResetEndOfFiberElementType(LinkElement endOfFiberLinkElement)
        {
            if ((endOfFiberLinkElement.Status & OlmLinkElementStatus.INVALID_END_OF_FIBER) == OlmLinkElementStatus.INVALID_END_OF_FIBER)
            {
                // Reset the link element to its previous type
                foreach (OlmPhysicalEvent olmEvent in endOfFiberLinkElement.PhysicalEvents)
                {
                    // A reflective event keeps the element's current type. Only an element with no
                    // reflective event is turned back into a section and has its reflectances
                    // cleared.
                    if (olmEvent.PhysicalEvent.Type == EventType.Reflection)
                    {
                        return;
                    }
                }
                endOfFiberLinkElement.Type = LinkElementType.SECTION;

                // Clear the reflectance value
                foreach (OlmPhysicalEvent olmEvent in endOfFiberLinkElement.PhysicalEvents)
                {
                    olmEvent.PhysicalEvent.ClearReflectance();
                }
            }
        }

        /// <summary>
        /// This method ensures that if the element located at the end of the fiber (eg. a sub-network) does not have a fresnel reflection
        /// down the line, then it is set to be a subnetwork for the purpose of reflectance evaluation
        /// </summary>
        /// <param name="endOfFiberLinkElement">the link element corresponding to the end of the fiber</param>
        private static void SetEndOfFiberElementType(LinkElement endOfFiberLinkElement)
        {
            // Splitters and sub-networks keep their type. Any other element flagged as an invalid
            // end of fibre becomes START_OF_LINK, and its losses are cleared.
            if ((endOfFiberLinkElement.Status & OlmLinkElementStatus.INVALID_END_OF_FIBER) == OlmLinkElementStatus.INVALID_END_OF_FIBER &&
                endOfFiberLinkElement.Type != LinkElementType.Splitter &&
                endOfFiberLinkElement.Type != LinkElementType.SUB_NETWORK)
            {
                // Set the link element to be a subnetwork
                endOfFiberLinkElement.Type = LinkElementType.START_OF_LINK;

                // Clear the loss
                foreach (OlmPhysicalEvent olmEvent in endOfFiberLinkElement.PhysicalEvents)
                {
                    olmEvent.PhysicalEvent.ClearLoss();
                }
            }
        }

        /// <summary>
        /// This method performs a forced measurement of the peak power for an OlmEvent at the event location.
        /// It replaces the traces contained by the olmEvent if the new traces contain a higher peak power
        /// </summary>
        /// <param name="refTraceId">The ID of the reference trace where the event was originally found</param>
        /// <param name="olmEvent">The olme event which should contain a more accurate peak power value</param>
        /// <param name="measure">The measurement being evaluated</param>
        /// <param name="useTraceEvents">Indicates whether the algorithm should use the traces metado related to this event location</param>
        private static void ForcePeakPowerMeasurement(string refTraceId, OlmPhysicalEvent olmEvent, OlmMeasurement measure, bool useTraceEvents)
        {
            // Collect all the traces found in the measure which correspond to the refTraceId
            // Prioritize pairs Hrd Detection - Hrd Desaturation
            // Prioritize Detection - Desaturation
            SinglePulseTraceCollection allTraces = new SinglePulseTraceCollection();
            // Only the first trace whose cloning id matches refTraceId is collected. When that
            // trace is HRD Detection, every HRD Desaturation trace is appended after it, so it is
            // tried before them.
            System.Boolean foundHrdDetectionPair = false;
            foreach (var otherTrace in measure.SinglePulseTraces)
            {
                var otherRefTraceId = OlmMeasurement.GetAttributeValue(otherTrace.TemplateComment, OlmMeasurement.TraceIdForCloning);
                if (String.Equals(otherRefTraceId, refTraceId))
                {
                    allTraces.Add(otherTrace);
                    if (!OlmMeasurement.IsTraceHrdDetection(otherTrace))
                    {
                        break;
                    }
                    else
                    {
                        foundHrdDetectionPair = true;
                        break;
                    }
                }
            }
            if (foundHrdDetectionPair)
            {
                // Make sure that in the rare cases the order matters, the desaturation brach is placed after the HRD Detection
                foreach (var otherTrace in measure.SinglePulseTraces)
                {
                    if (OlmMeasurement.IsTraceHrdDesaturation(otherTrace))
                    {
                        allTraces.Add(otherTrace);
                    }
                }
            }

            // Make sure a multi-pulse data element is present
            if (olmEvent.MultiPulseData == null) olmEvent.MultiPulseData = new OlmPhysicalEvent.MultiPulse();

            // Find the link element containing the event provided
            LinkElement containingElement = null;
            int containingElementIndex = 0;
            for (int i = 0; i < measure.LinkElements.Count; i++)
            {
                if (measure.LinkElements[i].PhysicalEvents.Contains(olmEvent))
                {
                    containingElement = measure.LinkElements[i];
                    containingElementIndex = i;
                    break;
                }
            }
            // The event must belong to a link element in this measurement; otherwise there are no
            // neighbours to bound the window, so the method throws.
            if (containingElement is null)
            {
                throw new System.Exception("Force peak measurement not possible because the containing element cannot be found");
            }

            // Find the previous and following elements in the collection
            LinkElement previousElement = null;
            if (containingElementIndex > 0)
            {
                previousElement = measure.LinkElements[containingElementIndex - 1];
            }
            LinkElement nextElement = null;
            if (containingElementIndex < measure.LinkElements.Count - 1)
            {
                nextElement = measure.LinkElements[containingElementIndex + 1];
            }

            // Process each reference trace
            double measureStart = olmEvent.PhysicalEvent.Position;
            double measureStop = olmEvent.PhysicalEvent.CursorB;
            for (int i = 0; i < allTraces.Count; i++)
            {
                // Find the highest power in all the traces belonging to the original graph which have not yet saturated yet
                SinglePulseTrace trace = allTraces[i];
                
                // The window spans at least one pulse width, so a short event still covers the
                // whole pulse. Example: with a 100 m pulse and an event at 1000 m, the window
                // becomes 985 m to 1100 m, since 0.15 of the pulse is taken before the event.
                if (measureStop - measureStart < trace.PulseWidth)
                {
                    // Here I use all the pulse to guarantee that weighted mean like computations will be well estimated
                    measureStart = olmEvent.PhysicalEvent.Position - 0.15 * trace.PulseWidth;
                    measureStop = olmEvent.PhysicalEvent.Position + trace.PulseWidth;
                }

                MultiPulseAnalysis localAnalyzer = new MultiPulseAnalysis();

                // Convert to an olm version of the table of events
                // We use the ConvertOtdrEventTableToOlmEventTable method because the one on the OtdrTemplate creates a new template for all events
                var trEvents = localAnalyzer.ConvertOtdrEventTableToOlmEventTable(trace);
                Int32 refinementScore = 0;
                for (int j = 0; j < measure.LinkElements.Count; j++)
                {
                    for (int k = 0; k < trEvents.Count; k++)
                    {
                        if (MultiPulseEventMatching.CheckEventPositionMatch(measure.LinkElements[j], trEvents[k]))
                        {
                            refinementScore++;
                        }
                    }
                }
                // Refinement from the trace's own events only happens when fewer than 50
                // element-to-event position matches are counted. If any other condition fails, the
                // pulse-width window above is used as it stands.
                if (trEvents.Count > 0 && useTraceEvents && refinementScore < 50)
                {
                    // First we classify the elements of the collection
                    MultiPulseEventMatching localMatcher = new MultiPulseEventMatching();
                    var localElements = localMatcher.IdentifyMatchingElements(measure.LinkElements, trEvents);

                    // We have to find the link element corresponding to our event
                    // Notice that the tap events might be grouped and not have their true position
                    OlmPhysicalEvent matchingEvent = null;
                    for (int j = 0; j < localElements.Count; j++)
                    {
                        // localElements is read by the same index as trEvents, which relies on
                        // IdentifyMatchingElements returning one entry per trace event in the same
                        // order. If several entries match, the last one wins.
                        if (localElements[j] == containingElement)
                        {
                            matchingEvent = trEvents[j];
                        }
                    }

                    // If after all that we have the matching event, we refine the lower bound of the reflectance computation
                    if (!(matchingEvent is null) &&
                        !(previousElement is null) && !MultiPulseEventMatching.CheckEventPositionMatch(previousElement, matchingEvent) &&
                        !(nextElement is null) && !MultiPulseEventMatching.CheckEventPositionMatch(nextElement, matchingEvent))
                    {
                        measureStart = matchingEvent.PhysicalEvent.Position;
                        measureStop = matchingEvent.PhysicalEvent.CursorB;
                    }
                }

                // Compute the sample start and stop indexes of the measurement
                Int32 startIndex = trace.ConvertPositionToSampleIndex(measureStart);
                Int32 stopIndex = trace.ConvertPositionToSampleIndex(measureStop);
                // The window is usable when it overlaps the sample range: it must not end before
                // sample 0 or start past the last sample. The first trace is always processed,
                // even when it does not overlap.
                Boolean descendingPower = (stopIndex >= 0 && startIndex < trace.Samples.Length);
                // The first trace is always processed so that the event gets a peak value. Later
                // traces only contribute when the window overlaps their samples.
                if (i <= 0 || descendingPower)
                {
                    // Clip the indices
                    startIndex = Math.Max(0, startIndex);
                    stopIndex = Math.Min(trace.Samples.Length - 1, stopIndex);

                    // Compute the noise floor of the measurement. We assume that the high frequency noise would not
                    // be as high if an appropriate pulse width is used
                    Double powerLimit = trace.RmsNoise + SNR_HrdNoiseFloor;
                    Double saturationLimit = trace.RmsNoise + 4d;

                    // If the values skip all sample indexes
                    Double maxValue;
                    Int32 maxIndex;
                    // A start index beyond the sample array means the trace holds no data for the
                    // event. The peak is then pinned to the noise-floor limit.
                    if (startIndex >= trace.Samples.Length)
                    {
                        // We assume that the peak can not be found in this trace because more than 50dB is there
                        maxValue = powerLimit;
                        maxIndex = startIndex; // This is so we do not perform any extra assignments later on
                    }
                    else
                    {
                        // Find the maximum value
                        maxValue = DspTools.Max(trace.Samples, startIndex, stopIndex);
                        maxIndex = DspTools.MaxIndex(trace.Samples, startIndex, stopIndex);

                        // Check signal power
                        if (maxValue < powerLimit)
                        {
                            // This is an approximation to ensure it is always possible to perform the hrd estimate
                            maxValue = powerLimit;
                            maxIndex = startIndex; // This is so we do not perform any extra assignments later on
                        }

                        // Set the saturation flag
                        if (maxValue < saturationLimit)
                        {
                            olmEvent.PhysicalEvent.Status &= ~(EventStatus.Saturated);
                            olmEvent.PhysicalEvent.Status |= EventStatus.PEAK_POWER_TOO_LOW;
                        }

                        // Check if the sample is saturated 
                        if (maxValue > trace.FresnelSaturationLevel)
                        {
                            // This flag is only used for the this new measurement. In the worst case this call 
                            // results in further messy concatenations of electronic and optical noise factors
                            // so for the assignment of the TEF here, its considered better to mark the event as saturated
                            // Note that (below) we do not mark there as saturated TAPS that do not meet the Peak Power Too low condition.
                            // This is because the RBS computation requires the peak power of the reference satisfying the condition Peak power > RBS + MinSNR.
                            // In order to compute the appropiate TEF for taps when we compute the RBS (see the RBSCALC method) the samples found at the (TPOS-PulseWidth to TPOS+2*PulseWidth)
                            // shall NOT be saturated, because it will be impossible to compute the RBS at this specific position
                            olmEvent.PhysicalEvent.Status |= EventStatus.Saturated;

                            // Find the 5*log10(Enh1) event
                            foreach (AcquisitionData data in trace.TraceLocalErrors)
                            {
                                if (data.LocalErrorType == AcquisitionDataLocalErrorType.SaturationMaskThreshold)
                                {
                                    // Check match at the peak position
                                    if (data.ConvertTraceTimeToSampleIndex(trace.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(measureStart)) < data.SummedSamples.Length
                                        && data.ConvertTraceTimeToSampleIndex(trace.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(measureStop)) > 0)
                                    {
                                        // Example: a summed maximum of 200 with a normalization
                                        // factor of 0.5 gives 5*log10(100) = 10.
                                        maxValue = 5 * Math.Log10(DspTools.Max(data.SummedSamples) * data.NormalizationFactor);
                                        maxIndex = DspTools.MaxIndex(data.SummedSamples);
                                    }
                                }
                            }
                        }
                    }

                    // Set the measured values
                    Double peakPosition = trace.ConvertSampleIndexToPosition(maxIndex);
                    olmEvent.MultiPulseData.PeakPosition = peakPosition;
                    olmEvent.MultiPulseData.PeakPower = maxValue;
                    olmEvent.MultiPulseData.PeakSnr = maxValue - trace.RmsNoise;
                    olmEvent.MultiPulseData.PeakTrace = trace;
                    olmEvent.PhysicalEvent.PeakReflectionToRbs = 0;

                    // Update the event attribute if any
                    MultiPulseEventAttribute multipulseAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (multipulseAttribute != null)
                    {
                        multipulseAttribute.PeakPosition = olmEvent.MultiPulseData.PeakPosition;
                        multipulseAttribute.PeakPower = olmEvent.MultiPulseData.PeakPower;
                        multipulseAttribute.PeakTrace = trace;
                        multipulseAttribute.PeakSnr = olmEvent.MultiPulseData.PeakSnr;
                        multipulseAttribute.PeakPulseWidth = trace.PulseWidth;
                        multipulseAttribute.PeakSaturationLevel = trace.FresnelSaturationLevel;
                        multipulseAttribute.FresnelCorrection = trace.AcquisitionDataAtInjection.FresnelCorrection;
                    }
                    // The traces are ordered with the preferred source first. The loop stops at
                    // the first peak below saturation, so a later trace only overwrites the values
                    // when the earlier peak saturated or its window did not overlap.
                    if (maxValue < trace.FresnelSaturationLevel)
                    {
                        // We have a good peak power value, we stop
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This method ensures that the traces which have been flagged with ADJUST_HRD_TRACE have their peak power forcefully computed after all
        /// splitters have been added. This because the HRD traces might need to be used in the reflectance computation
        /// </summary>
        /// <param name="measure"></param>
        private static void AdjustTracesAfterTheSplitter(OlmMeasurement measure, Double wavelength)
        {
            // First we identify the HRD Detection trace
            SinglePulseTrace HrdDetectionTrace = null;
            foreach (var trace in measure.SinglePulseTraces)
            {
                if (OlmMeasurement.IsTraceHrdDetection(trace))
                {
                    HrdDetectionTrace = trace;
                    break;
                }
            }
            if (HrdDetectionTrace is null)
            {
                return; // No need to keep analyzing the rest of the measure.
            }
            String refTraceId = OlmMeasurement.GetAttributeValue(HrdDetectionTrace.TemplateComment, OlmMeasurement.TraceIdForCloning);

            // Then we check for events
            Boolean splitterMeetLimit = false;
            // The walk goes from the far end back towards the start, and it ends at the first
            // element that is or contains a splitter. That splitter is processed before the loop
            // breaks.
            for (int i = measure.LinkElements.Count - 1; i > -1; i--)
            {
                LinkElement element = measure.LinkElements[i];
                if (IsOrContainsSplitter(element))
                {
                    splitterMeetLimit = true;
                }

                // Note that this event takes those links affected by the setup, which means only those with a branching element other from a fiber termination
                OlmPhysicalEvent olmEvent = element.PhysicalEvents.FindByWavelength(wavelength);
                if (olmEvent != null &&
                    olmEvent.PhysicalEvent.Type == EventType.Reflection &&
                    olmEvent.MultiPulseData != null &&
                    olmEvent.MultiPulseData.PeakTrace != null)
                {
                    SinglePulseTrace trace = olmEvent.MultiPulseData.PeakTrace;
                    // Peaks already taken from an HRD trace are left alone. Only peaks from other
                    // traces are re-measured against the HRD Detection id.
                    if (!OlmMeasurement.IsTraceHrdDetection(trace) && !OlmMeasurement.IsTraceHrdDesaturation(trace))
                    {
                        ForcePeakPowerMeasurement(refTraceId, olmEvent, measure, true);
                    }
                }

                // Once we found the first event after the splitter we stop
                if (splitterMeetLimit)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// This method ensures that the values of F1 reflectance that are unreliable are removed from the measure.
        /// </summary>
        /// <param name="measure">the measurement to analyze</param>
        private static void CleanUnreliableReflectancesF1(OlmMeasurement measure)
        {
            for (int i = 0; i < measure.LinkElements.Count; i++)
            {
                LinkElement olmElement = measure.LinkElements[i];
                foreach (OlmPhysicalEvent olmEvent in olmElement.PhysicalEvents)
                {
                    if (!double.IsNaN(olmEvent.PhysicalEvent.Reflectance))
                    {
                        // We compare the attenuation over the 2 parts of the fiber
                        var physicalFiberCharacteristics = LinkElementCharacterization.GetPhysicalFiberCharacteristics(olmEvent);
                        if (physicalFiberCharacteristics != null)
                        {
                            MultiPulseEventAttribute multipulseAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                            Double deltaDist = multipulseAttribute.PeakPosition - olmEvent.PhysicalEvent.CursorA;
                            // This is the expected fibre gain over the distance from cursor A to
                            // the peak, on the same 5*log10 scale. Example: 0.3 dB/km over 2 km
                            // gives 10^(-0.6/5), which is about 0.76.
                            Double nominalFiberGainLinear = Math.Pow(10d, -(physicalFiberCharacteristics.TypicalFiberAttenuation * deltaDist) / 5d);

                            // We compute each value
                            Double referenceLevel = olmEvent.PhysicalEvent.CurveLevel;
                            RbsLsa localLsa = multipulseAttribute.PreviousRbs.Lsa;
                            if (localLsa != null)
                            {
                                referenceLevel = localLsa.ValueFit(multipulseAttribute.PeakPosition);
                            }
                            // For Fresnel or gain events without a loss above 60 dB, the reference
                            // is the larger of the previous and next backscatter levels. A next
                            // level within 2 dB of its noise becomes NaN, so only the previous
                            // level is used.
                            if (olmEvent.PhysicalEvent.Type == EventType.Reflection || olmEvent.PhysicalEvent.Loss <= -0.1)
                            {
                                if ((olmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == 0)
                                {
                                    Double nextRbsValue = Double.NaN;
                                    RbsAttribute nextRbsData = MultiPulseEventCharacterization.GetNextRbs(olmEvent);
                                    if (nextRbsData != null)
                                    {
                                        if (nextRbsData.Lsa != null)
                                        {
                                            nextRbsValue = nextRbsData.Lsa.ValueFit(multipulseAttribute.PeakPosition);
                                        }
                                        // If the rbs value is smaller than the noise level means it can just be noise, so we discard the value
                                        if (nextRbsValue < nextRbsData.NoiseLevel + 2)
                                        {
                                            nextRbsValue = Double.NaN;
                                        }
                                    }
                                    referenceLevel = DspTools.Max(referenceLevel, nextRbsValue);
                                }

                            }
                            Double measuredRefSnr = multipulseAttribute.PeakPower - referenceLevel;
                            // A peak less than 0.5 above the reference leaves too little margin
                            // for a reliable reflectance. The value is cleared on this event and
                            // on the matching event of every sub-link element.
                            if (measuredRefSnr < 0.5d)
                            {
                                // It means that the reflectance value is lower than RBS, in that case intrics uncertainties make the difference
                                // incompatible with the dynamic range of the OTDR, so just invaliding the computation is the best approach
                                olmEvent.PhysicalEvent.Reflectance = Double.NaN;
                                olmEvent.PhysicalEvent.Status &= ~EventStatus.PEAK_POWER_TOO_LOW;

                                foreach (var subLinkElement in olmElement.SubLinkElements)
                                {
                                    var matchingEventAtSubLink = subLinkElement.PhysicalEvents.FindByWavelength(olmEvent.Wavelength);
                                    matchingEventAtSubLink.PhysicalEvent.Reflectance = Double.NaN;
                                    matchingEventAtSubLink.PhysicalEvent.Status &= ~EventStatus.PEAK_POWER_TOO_LOW;
                                }
                                continue;
                            }
                            Double measuredRefGainLinear = Math.Pow(10d, (multipulseAttribute.PeakPower - referenceLevel) / 5d);
                            // The following condition avoids taking measures of reflectances that were computed because there is negligible
                            // difference in gain.
                            if (measuredRefGainLinear <= nominalFiberGainLinear - 1d)
                            {
                                olmEvent.PhysicalEvent.Reflectance = Double.NaN;
                                olmEvent.PhysicalEvent.Status &= ~EventStatus.PEAK_POWER_TOO_LOW;

                                foreach (var subLinkElement in olmElement.SubLinkElements)
                                {
                                    var matchingEventAtSubLink = subLinkElement.PhysicalEvents.FindByWavelength(olmEvent.Wavelength);
                                    matchingEventAtSubLink.PhysicalEvent.Reflectance = Double.NaN;
                                    matchingEventAtSubLink.PhysicalEvent.Status &= ~EventStatus.PEAK_POWER_TOO_LOW;
                                }
                            }
                        }
                        else
                        {
                            // Without the fiber characteristics the reflectance can not be trusted
                            olmEvent.PhysicalEvent.Reflectance = Double.NaN;
                            olmEvent.PhysicalEvent.Status &= ~EventStatus.PEAK_POWER_TOO_LOW;

                            foreach (var subLinkElement in olmElement.SubLinkElements)
                            {
                                var matchingEventAtSubLink = subLinkElement.PhysicalEvents.FindByWavelength(olmEvent.Wavelength);
                                matchingEventAtSubLink.PhysicalEvent.Reflectance = Double.NaN;
                                matchingEventAtSubLink.PhysicalEvent.Status &= ~EventStatus.PEAK_POWER_TOO_LOW;
                            }
                        }
                    }

                }
                // Assumption: If there is no one here, there will be no false reflectance between branches
                if (IsOrContainsSplitter(olmElement) || olmElement.Type == LinkElementType.SUB_NETWORK)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// This method ensures that F1 reflectances that can not be computed because of incorrect peak values for HRD traces misssing from the baseline graph are forced to be computed
        /// using the baseline Hrd traces
        /// </summary>
        /// <param name="monitoringMes">The monitoring measurement</param>
        /// <param name="baselineMes">The baseline measurement</param>
        private static void ForceReflectancesF1(OlmMeasurement monitoringMes, OlmMeasurement baselineMes)
        {
            // Process each link element
            for (int i = 0; i < monitoringMes.LinkElements.Count; i++)
            {
                LinkElement linkElement = monitoringMes.LinkElements[i];
                List<String> linkElementIds = new List<String>();
                linkElementIds.Add(linkElement.ID);
                LinkElementCollection correspondingBaselineElements = GetAllLinkElementsAssociatedWithIdList(linkElementIds, baselineMes.LinkElements);
                // In theory they should have the same number of events so this code can be simplified
                LinkElement baselineLinkElement = null;
                OlmPhysicalEvent baselineOlmEvent = null;
                if (correspondingBaselineElements.Count > 0)
                {
                    baselineLinkElement = correspondingBaselineElements[0];
                }
                foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
                {
                    Double wavelength = olmEvent.Wavelength;
                    if (!(baselineLinkElement is null))
                    {
                        baselineOlmEvent = baselineLinkElement.PhysicalEvents.FindByWavelength(wavelength);
                    }
                    // Recomputation happens only where the monitoring reflectance is missing and
                    // the baseline has one for the same wavelength. baselineOlmEvent is not reset
                    // between elements, so an element without a baseline match can reuse the
                    // previous one.
                    if (Double.IsNaN(olmEvent.PhysicalEvent.Reflectance) && !(baselineOlmEvent is null) && !double.IsNaN(baselineOlmEvent.PhysicalEvent.Reflectance))
                    {
                        // Get the event attribute
                        MultiPulseEventAttribute multipulseAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        // With no peak power, a trace id is chosen in this order: the event's own
                        // peak trace, then its detection trace, and otherwise the baseline peak
                        // trace.
                        if (Double.IsNaN(multipulseAttribute.PeakPower))
                        {
                            MultiPulseEventAttribute baselineMultipulseAttribute = baselineOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                            String refTraceId = OlmMeasurement.GetAttributeValue(baselineMultipulseAttribute.PeakTrace.TemplateComment, OlmMeasurement.TraceIdForCloning);

                            if (multipulseAttribute.PeakTrace != null)
                            {
                                refTraceId = OlmMeasurement.GetAttributeValue(multipulseAttribute.PeakTrace.TemplateComment, OlmMeasurement.TraceIdForCloning);
                            }else if (multipulseAttribute.DetectionTrace != null)
                            {
                                refTraceId = OlmMeasurement.GetAttributeValue(multipulseAttribute.DetectionTrace.TemplateComment, OlmMeasurement.TraceIdForCloning);
                            }

                            ForcePeakPowerMeasurement(refTraceId, olmEvent, monitoringMes, multipulseAttribute.DetectionTrace != null);
                        }
                        // Now the ref trace is available
                        var physicalFiberCharacteristics = LinkElementCharacterization.GetPhysicalFiberCharacteristics(olmEvent);
                        Boolean localIsTrustedResult;
                        olmEvent.PhysicalEvent.Reflectance = MultiPulseEventCharacterization.ComputeEventReflectance(olmEvent, multipulseAttribute, physicalFiberCharacteristics, true, true, out localIsTrustedResult);
                        if (localIsTrustedResult)
                        {
                            olmEvent.PhysicalEvent.Status &= ~(EventStatus.Saturated);
                            olmEvent.PhysicalEvent.Status |= EventStatus.PEAK_POWER_TOO_LOW;
                        }
                    }
                }
                // Only elements up to and including the first splitter, sub-network or invalid end
                // of fibre are processed.
                if (IsOrContainsSplitter(linkElement) || 
                    linkElement.Type == LinkElementType.SUB_NETWORK || 
                    (linkElement.Status & OlmLinkElementStatus.INVALID_END_OF_FIBER) == OlmLinkElementStatus.INVALID_END_OF_FIBER)
                {
                    // No more elements need to be validated here
                    break;
                }
            }
        }

        /// <summary>
        /// This method ensures that the traces that will be used by the reflectance comparison process have been forcefully evaluated so that the peak power
        /// complies with the normalization method.
        /// </summary>
        /// <param name="monitoringMes">The monitoring measurement</param>
        /// <param name="baselineMes">The baseline measurement</param>
        private static void AdjustTracesUsedForReflectanceComparison(OlmMeasurement monitoringMes, OlmMeasurement baselineMes)
        {
            AdjustTracesUsedForReflectanceComparison(monitoringMes, baselineMes, true);
        }

        /// <summary>
        /// This method ensures that the traces that will be used by the reflectance comparison process have been forcefully evaluated so that the peak power
        /// complies with the normalization method.
        /// </summary>
        /// <param name="monitoringMes">The monitoring measurement</param>
        /// <param name="baselineMes">The baseline measurement</param>
        /// <param name="skipF1Reflectances">whether the reflectances that don't use HRD traces should be skipped (normally they don't need to be analized)</param>
        private static void AdjustTracesUsedForReflectanceComparison(OlmMeasurement monitoringMes, OlmMeasurement baselineMes, bool skipF1Reflectances)
        {
            // F2 reflectances logic to follow
            Boolean hrdGraphAtComputed = false;
            String hrdDetectionTraceId = String.Empty;
            // First we find the HRD trace to use
            foreach (var trace in monitoringMes.SinglePulseTraces)
            {
                if (OlmMeasurement.IsTraceHrdDetection(trace))
                {
                    hrdDetectionTraceId = OlmMeasurement.GetAttributeValue(trace.TemplateComment, OlmMeasurement.TraceIdForCloning);
                    break;
                }
            }
            for (int i = 0; i < monitoringMes.LinkElements.Count; i++)
            {
                LinkElement linkElement = monitoringMes.LinkElements[i];
                if (IsOrContainsSplitter(linkElement) || linkElement.Type == LinkElementType.SUB_NETWORK)
                {
                    hrdGraphAtComputed = true;
                }
                // By default, elements before the first splitter or sub-network are skipped,
                // because their reflectances are compared directly with the baseline.
                if (!hrdGraphAtComputed && skipF1Reflectances)
                {
                    // We can skip this part of the process as F1 relectances are found by comparision with the baseline and we don't have any issues here.
                    continue;
                }

                List<String> linkElementIds = new List<String>();
                linkElementIds.Add(linkElement.ID);
                LinkElementCollection correspondingBaselineElements = GetAllLinkElementsAssociatedWithIdList(linkElementIds, baselineMes.LinkElements);
                // In theory they should have the same number of events so this code can be simplified
                LinkElement baselineLinkElement = null;
                if (correspondingBaselineElements.Count > 0)
                {
                    baselineLinkElement = correspondingBaselineElements[0];
                }
                foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
                {
                    Double wavelength = olmEvent.Wavelength;
                    OlmPhysicalEvent baselineOlmEvent = null;
                    SinglePulseTrace baselineHrdDetectionTrace = null;
                    SinglePulseTrace monitoringHrdDetectionTrace = null;
                    if (!(baselineLinkElement is null))
                    {
                        baselineOlmEvent = baselineLinkElement.PhysicalEvents.FindByWavelength(wavelength);
                    }
                    if (!(baselineOlmEvent is null))
                    {
                        // When the baseline event is reflective with a peak trace, the monitoring
                        // event is forced to be reflective too. The element is retyped to
                        // START_OF_LINK unless it is a splitter, connector, sensor or sub-network.
                        if (baselineOlmEvent.PhysicalEvent.Type == EventType.Reflection)
                        {
                            if (baselineOlmEvent.MultiPulseData != null && baselineOlmEvent.MultiPulseData.PeakTrace != null)
                            {
                                baselineHrdDetectionTrace = baselineOlmEvent.MultiPulseData.PeakTrace;
                                // We take those links affected by the setup.
                                olmEvent.PhysicalEvent.Type = EventType.Reflection;
                                if (linkElement.Type != LinkElementType.Splitter
                                    && linkElement.Type != LinkElementType.Connector 
                                    && linkElement.Type != LinkElementType.SENSOR 
                                    && linkElement.Type != LinkElementType.SUB_NETWORK)
                                {
                                    linkElement.Type = LinkElementType.START_OF_LINK;
                                }
                            }
                        }
                    }
                    if (!(olmEvent.MultiPulseData is null))
                    {
                        monitoringHrdDetectionTrace = olmEvent.MultiPulseData.PeakTrace;
                    }
                    // We don't take into account the saturated traces.
                    String targetRefTraceId = null;
                    if (!(monitoringHrdDetectionTrace is null))
                    {
                        targetRefTraceId = OlmMeasurement.GetAttributeValue(monitoringHrdDetectionTrace.TemplateComment, OlmMeasurement.TraceIdForCloning);
                        // Desaturation trace ids are mapped to the HRD Detection id, so that
                        // monitoring and baseline compare on the same id.
                        if (OlmMeasurement.IsTraceHrdDesaturation(monitoringHrdDetectionTrace))
                        {
                            targetRefTraceId = hrdDetectionTraceId;
                        }
                    }
                    String baselineRefTraceId = null;
                    if (!(baselineHrdDetectionTrace is null))
                    {
                        baselineRefTraceId = OlmMeasurement.GetAttributeValue(baselineHrdDetectionTrace.TemplateComment, OlmMeasurement.TraceIdForCloning);
                        if (OlmMeasurement.IsTraceHrdDesaturation(baselineHrdDetectionTrace))
                        {
                            baselineRefTraceId = hrdDetectionTraceId;
                        }
                    }
                    if (String.IsNullOrEmpty(targetRefTraceId) && !(olmEvent.MultiPulseData is null) && !(olmEvent.MultiPulseData.DetectionTrace is null))
                    {
                        String detTrId;
                        if (OlmMeasurement.IsTraceHrdDesaturation(olmEvent.MultiPulseData.DetectionTrace))
                        {
                            detTrId = hrdDetectionTraceId;
                        }
                        else
                        {
                            // Make sure the trace used to measure the peak power is present
                            detTrId = OlmMeasurement.GetAttributeValue(olmEvent.MultiPulseData.DetectionTrace.TemplateComment, OlmMeasurement.TraceIdForCloning);
                        }
                        ForcePeakPowerMeasurement(detTrId, olmEvent, monitoringMes, false);
                    }
                    if (!String.IsNullOrEmpty(baselineRefTraceId))
                    {
                        // The peak is re-measured on the baseline's trace when the trace ids
                        // differ, or when the reflectance is missing.
                        if (!String.Equals(baselineRefTraceId, targetRefTraceId) || Double.IsNaN(olmEvent.PhysicalEvent.Reflectance))
                        {
                            String traceId;
                            if (OlmMeasurement.IsTraceHrdDesaturation(baselineHrdDetectionTrace))
                            {
                                traceId = hrdDetectionTraceId;
                            }
                            else
                            {
                                traceId = baselineRefTraceId;
                            }
                            // Make sure the trace used to measure the peak power is present
                            Boolean onlySimilarTraces = !String.IsNullOrEmpty(targetRefTraceId);
                            ForcePeakPowerMeasurement(traceId, olmEvent, monitoringMes, onlySimilarTraces);
                            // The peak power might now be incorrect if the peak saturated again, so we recheck
                            if (Double.IsNaN(olmEvent.PhysicalEvent.Reflectance))
                            {
                                olmEvent.PhysicalEvent.Status &= ~(EventStatus.Saturated);
                                olmEvent.PhysicalEvent.Status |= EventStatus.PEAK_POWER_TOO_LOW;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method returns all the link elements in the measurement which contain any of the ids in the list
        /// </summary>
        /// <param name="IDs">a list of ids</param>
        /// <param name="linkElements">the collection of link elements to search within</param>
        /// <returns>a LinkElementCollection containing the link elements associated with at least one of the provided IDs</returns>
        internal static LinkElementCollection GetAllLinkElementsAssociatedWithIdList(List<String> IDs, LinkElementCollection linkElements)
        {
            LinkElementCollection linkElementsFound = new LinkElementCollection();
            foreach (String id in IDs)
            {
                for (int i = 0; i < linkElements.Count; i++)
                {
                    LinkElement linkElement = linkElements[i];
                    var linkIds = linkElement.GetAllAssociatedIds();
                    // Each element is added at most once, even when several of its ids are in the
                    // list. The order follows the list first and then the collection.
                    foreach (var targetId in linkIds)
                    {
                        if (id == targetId)
                        {
                            if (!linkElementsFound.Contains(linkElement))
                            {
                                linkElementsFound.Add(linkElement);
                                break;
                            }
                        }
                    }
                }
            }
            return linkElementsFound;
        }

        /// <summary>
        /// This method ensures that any link reports that do not apply are removed from the measurement
        /// </summary>
        /// <param name="measure">The measurement where the link reports will potentially be removed</param>
        private static void RemoveInaplicableLinkReports(OlmMeasurement measure)
        {
            List<LinkReport> validReports = new List<LinkReport>();
            validReports.Add(new EndOfLinkElementNotTestedLinkReport());
            // Each listed report type is removed from every element. The instance only supplies
            // the type.
            foreach (LinkReport linkReport in validReports)
            {
                foreach (BaseLinkElement linkElement in measure.LinkElements.GetLinkElementsEnumerator())
                {
                    linkElement.LinkReports.RemoveLinkReport(linkReport.GetType());
                }
            }
        }

        #endregion // Graph Analysis

        #endregion // Internal Methods
    }
}
