namespace Ralsanex.Olm.SignalProcessing
{
    using System.Collections.Generic;
    using Ralsanex.Kernos;
    using Ralsanex.Otdr;
    using Value = Ralsanex.Otdr.Value;

    /// <summary>
    /// Single pulse analysis for FaultFinder instruments.
    /// </summary>
    public class FaultFinderAnalysis : OlmAnalysis
    {
        private RangerAnalysis rangerAnalysis;
        private LinkElementCollection potentialFaults;
        private OlmDiagnosis olmDiagnosis;
        internal bool doNotHidePassEvents;
        private SinglePulseTraceCollection analysedTraces = new SinglePulseTraceCollection();

        #region Accessors

        /// <summary>
        /// Gets or sets the rangerAnalysis
        /// </summary>
        public RangerAnalysis RangerPreliminaryAnalysis
        {
            get { return this.rangerAnalysis; }
            set { this.rangerAnalysis = value; }
        }

        /// <summary>
        /// Gets PotentialFaults, a collection of faults above the user-defined statistic thresholds.
        /// </summary>
        public LinkElementCollection PotentialFaults
        {
            get { return this.potentialFaults; }
        }

        #endregion

        /// <summary>
        /// Clears the already analysed traces.
        /// </summary>
        public void Clear()
        {
            this.analysedTraces.Clear();
        }

        /// <summary>
        /// Analyses all wavelength pulse traces
        /// </summary>
        /// <param name="singlePulseTraces">Collection of all wavelength traces</param>
        public void Analyse(SinglePulseTraceCollection singlePulseTraces)
        {
            this.Analyse(singlePulseTraces, true);
        }
        
        /// <summary>
        /// Analyses all wavelengths pulse traces
        /// </summary>
        /// <remarks>
        /// A default range analysis is performed if the collection contains a link mapper acq for a given wl
        /// </remarks>
        /// <param name="singlePulseTraces">Collection of connectported traces used for the analysis</param>
        /// <param name="finalAnalysis">Perform Trace analysis?</param>
        public override void Analyse(SinglePulseTraceCollection singlePulseTraces, bool finalAnalysis)
        {
            // Each wavelength is analysed in turn with the same rangerAnalysis, so the end of
            // fibre found for the first wavelength is reused for the rest.
            List<double> wavelengths = LinkAnalysis.GetUsedWavelengths(singlePulseTraces);
            foreach (double wavelength in wavelengths)
            {
                this.Analyse(singlePulseTraces, wavelength, finalAnalysis);
            }
        }

        /// <summary>
        /// Analyses all wavelengths pulse traces
        /// </summary>
        /// <param name="singlePulseTraces">Collection of connectported traces used for the analysis</param>
        public void ReplayAnalysis(SinglePulseTraceCollection singlePulseTraces)
        {
            List<double> wavelengths = LinkAnalysis.GetUsedWavelengths(singlePulseTraces);
            SinglePulseTraceCollection rangersaops = RangerAnalysis.GetFiberRangerSinglePulseTraces(singlePulseTraces);

            if (rangersaops.Count == 0)
            {
                throw new System.ArgumentException("No ranger acquisistion in the trace collection.");
            }

            // A new ranger analysis is created on every replay, replacing any preset
            // RangerPreliminaryAnalysis.
            this.rangerAnalysis = new RangerAnalysis();
            this.rangerAnalysis.OlmMeasurement = this.OlmMeasurement;

            foreach (double wavelength in wavelengths)
            {
                // The ranger analysis is fed ranger traces from all wavelengths and selects by
                // wavelength itself.
                this.rangerAnalysis.Analyse(rangersaops, wavelength);
                SinglePulseTraceCollection data = new SinglePulseTraceCollection();
                int count = RangerAnalysis.GetFiberRangerSinglePulseTraces(singlePulseTraces, wavelength).Count;
                int n = 0;
                int m = 0;
                foreach (SinglePulseTrace trace in singlePulseTraces)
                {
                    data.Add(trace);
                    // Only traces at this wavelength (within 1E-9 nm) count, and link mapper
                    // traces are skipped entirely, although every trace is still appended to data.
                    if (!(System.Math.Abs(trace.Wavelength - wavelength) > 1E-9) && !OlmMeasurement.IsLinkMapperTrace(trace))
                    {
                        if (OlmMeasurement.IsFiberRangerTrace(trace))
                        {
                            m++;
                        }
                        n++;
                        // Analysis starts once n passes the number of ranger traces for this
                        // wavelength, so each later trace triggers a new pass over the growing
                        // data set. For example, with 3 ranger traces, the 4th, 5th and later
                        // matching traces each call Analyse.
                        if (n >= count + 1)
                        {
                            // The count check runs only on the pass where n equals the total
                            // ranger trace count over all wavelengths plus one; at that point all
                            // ranger traces of this wavelength must have been seen and at least 4
                            // traces counted.
                            if (n == rangersaops.Count + 1)
                            {
                                if (m != count || n < 4)
                                {
                                    throw new System.ArgumentException("Unexpected number of ranger traces.");
                                }
                            }
                            // The two-argument overload always runs a final analysis, and traces
                            // already in analysedTraces keep their event tables between these
                            // repeated passes.
                            this.Analyse(data, wavelength);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Analyses pulse traces associated with a given wavelength and stitch boundaries
        /// </summary>
        /// <remarks>
        /// A default range analysis is performed if the collection contains a link mapper acq
        /// </remarks>
        /// <param name="singlePulseTraces">Collection of connectported traces used for the analysis</param>
        /// <param name="wavelength">OTDR wavelength (nm)</param>
        public virtual void Analyse(SinglePulseTraceCollection singlePulseTraces, double wavelength)
        {
            this.Analyse(singlePulseTraces, wavelength, true);
        }
        
        /// <summary>
        /// Analyses pulse traces associated with a given wavelength and stitch boundaries
        /// </summary>
        /// <remarks>
        /// A default range analysis is performed if the collection contains a link mapper acq
        /// </remarks>
        /// <param name="singlePulseTraces">Collection of connectported traces used for the analysis</param>
        /// <param name="wavelength">OTDR wavelength (nm)</param>
        /// <param name="finalAnalysis">Perform Trace analysis?</param>
        public virtual void Analyse(SinglePulseTraceCollection singlePulseTraces, double wavelength, bool finalAnalysis)
        {
            if (this.OlmMeasurement == null)
            {
                throw new System.ArgumentNullException("OlmMeasurement");
            }

            this.CurrentWavelength = wavelength;
            // The unfiltered collection is kept because link measurements and module info later
            // need traces of every wavelength.
            this.allWavelengthsSinglePulseTraces = singlePulseTraces;

            // Only consider pulse traces corresponding to wavelength
            singlePulseTraces = FilterSinglePulseTraces(singlePulseTraces, wavelength);

            // Range analysis is required to identify the end of fiber.
            if (this.rangerAnalysis == null)
            {
                SinglePulseTraceCollection rangersaops = RangerAnalysis.GetFiberRangerSinglePulseTraces(singlePulseTraces);

                if (rangersaops.Count == 0)
                {
                    throw new System.ArgumentException("No ranger acquisistion in the trace collection.");
                }

                this.rangerAnalysis = new RangerAnalysis();
                this.rangerAnalysis.OlmMeasurement = this.OlmMeasurement;
                this.rangerAnalysis.Analyse(rangersaops, wavelength);
            }

            SinglePulseTraceCollection faultFinderTraces = new SinglePulseTraceCollection();

            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
            {
                // Only final-analysis and absolute-stitch-gain traces take part in building link
                // elements.
                if (OlmMeasurement.IsTraceFinalAnalysis(singlePulseTrace) || OlmMeasurement.IsTraceAbsoluteStitchGain(singlePulseTrace))
                {
                    faultFinderTraces.Add(singlePulseTrace);
                }
            }
            singlePulseTraces = faultFinderTraces;

            // Identifies tailing zone for each pulse trace
            TailingZoneIdentification tailingZoneIdentification = new TailingZoneIdentification();
            foreach (SinglePulseTrace trace in singlePulseTraces)
            {
                // Traces already analysed keep their event table and tailing mask; Clear must be
                // called before re-analysing the same trace objects from scratch.
                if (!this.analysedTraces.Contains(trace))
                {
                    trace.EventTable.Clear();
                    trace.TraceLocalErrors.Clear();
                    this.analysedTraces.Add(trace);

                    // Raw samples are converted from the first acquisition only when missing, so
                    // traces without any acquisition data would fail here.
                    if (trace.RawSamples == null)
                    {
                        OtdrAnalysisBridge.ConvertAcquisitionData(trace, trace.AcquisitionDatas[0]);
                        int sampleIndex = trace.AcquisitionDatas[0].ConvertTraceTimeToSampleIndex(trace.AcquisitionDatas[0].RangeStart);
                    }
                    tailingZoneIdentification.GenerateDefaultSafeTailingMask(trace);
                }
            }

            // A fresh diagnosis per call keeps ratings from one wavelength from leaking into
            // another.
            this.olmDiagnosis = new OlmDiagnosis(this.OlmMeasurement);

            // This may return null when there are no traces or no fibre characteristics, in which
            // case an empty collection is stored on the measurement.
            LinkElementCollection linkElements = this.BuildLinkElements(singlePulseTraces) ?? new LinkElementCollection();
            this.OlmMeasurement.LinkElements = linkElements;

            // Update Group Types
            this.UpdateGroupType();

            MacroBendAnalysis macroBendAnalysis = new MacroBendAnalysis();
            // Macrobend detection needs the end-of-link list filled in while building link
            // elements.
            macroBendAnalysis.IdentifyMacrobends(this.OlmMeasurement, this.endOfLinks);

            this.TagNotOnLinkElements();

            // Link Measurements
            SinglePulseTraceCollection traces = new SinglePulseTraceCollection();
            // Link measurements use all wavelengths, not just the current one, so ORL and loss are
            // recomputed for every end of link found so far.
            foreach (SinglePulseTrace trace in this.allWavelengthsSinglePulseTraces)
            {
                if (OlmMeasurement.IsTraceFinalAnalysis(trace) || OlmMeasurement.IsTraceAbsoluteStitchGain(trace))
                {
                    traces.Add(trace);
                }
            }

            this.UpdateLinkMeasurements(traces);
            // Runs after link measurements so test cord limits see the updated link length.
            this.UpdateTestCordLengthLimits();

            // final analysis
            CleanFinalResults(linkElements, false);

            // A non-final analysis skips ratings and warning messages and later uses untyped
            // thresholds.
            if (finalAnalysis)
            {
                // Set warning messages / Advisor Ratings
                this.olmDiagnosis.CheckLink(
                    linkElements, 
                    GetModuleInfo(this.allWavelengthsSinglePulseTraces));
                OlmDiagnosis.UpdateGroupLinkReports(linkElements);
            }

            this.AdjustLinkElementPositions();
            this.StoreMultiPulseAttributeInData();
            this.IdentifyPotentialFaults(finalAnalysis);
            // Hidden sections are updated last because IdentifyPotentialFaults sets the Hidden
            // flags they depend on.
            LinkElementCollectionTools.UpdateHiddenSections(this.OlmMeasurement.LinkElements);
        }

        /// <summary>
        /// Calculates and update link loss measurement
        /// </summary>
        /// <param name="singlePulseTraces">Fiber Masterp traces</param>
        internal void UpdateLinkMeasurements(SinglePulseTraceCollection singlePulseTraces)
        {
            MultiPulseOrlIntegration orlIntegration = new MultiPulseOrlIntegration(this.OlmMeasurement, this.endOfLinks);

            foreach(EndOfLink endOfLink in this.endOfLinks)
            {
                // ORL is computed and user RBS applied per end-of-link wavelength before link loss
                // is computed.
                orlIntegration.ComputeOrl(singlePulseTraces, endOfLink.Wavelength);
                ApplyUserRbs(this.OlmMeasurement, singlePulseTraces, orlIntegration, endOfLink.Wavelength);
            }

            OlmAnalysis.ComputeLinkLoss(this.OlmMeasurement, this.endOfLinks, false);

            LinkElementPair linkStartElpair = LinkElementCollectionTools.GetLinkStartElement(this.OlmMeasurement.LinkElements);
            LinkElementPair linkEndElpair = LinkElementCollectionTools.GetLinkEndElement(this.OlmMeasurement.LinkElements);

            // The link length here is overwritten only when both link start and link end elements
            // exist; otherwise the value set in BuildLinkElements stays.
            if (linkEndElpair.LinkElement != null && linkStartElpair.LinkElement != null)
            {
                this.OlmMeasurement.LinkLength = (linkEndElpair.LinkElement.Position - linkStartElpair.LinkElement.Position);
            }

            // Ratings depend on the ORL and loss just computed, so they must stay after those
            // steps.
            OlmAnalysis.ComputeAdvisorReturnLossRating(this.OlmMeasurement, orlIntegration);
            OlmAnalysis.ComputeAdvisorGlobalRating(this.OlmMeasurement);
        }

        /// <summary>
        /// Build a faultfinder single pulse trace collection with all wavelength
        /// </summary>
        /// <remarks>
        /// Only ten acquisitions are kept for ranger analysis.
        /// </remarks>
        /// <param name="singlePulseTraces">
        /// Single pulse trace collection
        /// </param>
        /// <returns>
        /// A fiber ranger single pulse trace collection containing 10 acquisitions
        /// </returns>
        public static SinglePulseTraceCollection GetFaultFinderSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces)
        {
            return GetFaultFinderSinglePulseTraces(singlePulseTraces, System.Double.NaN);
        }

        /// <summary>
        /// Build a faultfinder single pulse traces collection for one specific wavelength
        /// </summary>
        /// <remarks>
        /// Only ten acquisitions are kept for ranger analysis.
        /// </remarks>
        /// <param name="singlePulseTraces">
        /// Single pulse trace collection
        /// </param>
        /// <param name="wavelength">
        /// Analysis wavelength
        /// </param>
        /// <returns>
        /// A fiber ranger single pulse trace collection containing 10 acquisitions
        /// </returns>
        public static SinglePulseTraceCollection GetFaultFinderSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces, double wavelength)
        {
            // The result starts with the ranger traces and then gets the fault finder traces
            // appended; NaN selects every wavelength.
            SinglePulseTraceCollection faultFinderSinglePulseTraces = RangerAnalysis.GetFiberRangerSinglePulseTraces(singlePulseTraces, wavelength);

            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
            {
                // A wavelength tolerance of 1E-9 stands in for exact double equality.
                if (System.Double.IsNaN(wavelength) || System.Math.Abs(singlePulseTrace.Wavelength - wavelength) < 0.000000001)
                {
                    if (OlmMeasurement.IsFaultFinderTrace(singlePulseTrace))
                    {
                        faultFinderSinglePulseTraces.Add(singlePulseTrace);
                    }
                }
            }
            return faultFinderSinglePulseTraces;
        }

        private void IdentifyPotentialFaults(bool finalAnalysis)
        {
            this.potentialFaults = new LinkElementCollection();
            ThresholdsValidator thresholdsValidator;

            if (finalAnalysis)
            {
                thresholdsValidator = ThresholdsValidator.Create(this.OlmMeasurement);
            }
            else
            {
                thresholdsValidator = ThresholdsValidator.CreateUntypedThresholds(this.OlmMeasurement);
            }

            foreach (LinkElement element in this.OlmMeasurement.LinkElements)
            {
                // In a non-final analysis, sub-elements are dropped unless the element hides its
                // details.
                if (!finalAnalysis && (element.Status & (int)LinkElementStatus.None) == 0)
                {
                    element.SubLinkElements.Clear();
                }
                MeasureState state = thresholdsValidator.ValidateLinkElement(element);
                // Extra window elements are always listed as potential faults and shown, whatever
                // their threshold result.
                if (state == MeasureState.Fail || element.Type == LinkElementType.ExtraWindow)
                {
                    this.potentialFaults.Add(element);
                    element.Hidden = false;
                }
                else if ((element.Status & (int)LinkElementStatus.None) == 0 && (element.PhysicalEvents[0].PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.HasLaunchLevelProblem) == 0 && !doNotHidePassEvents)
                {
                    element.Hidden = true;
                }
            }
        }

        /// <summary>
        /// Creates Link Elements from Otdr output
        /// </summary>
        /// <remarks>
        /// Link Element are built using and matching input pulse traces that may correspond to multiple wavelengths.
        /// Link Elements are removed on the last half fiber using the located end of fiber.
        /// More than one Link Element are discarded if two events are located onto the same index.
        /// Link Elements are associated with a corrisponding Physical Event
        /// </remarks>
        /// <param name="singlePulseTraces">
        /// Input traces to build Link Elements
        /// </param>
        /// <returns>
        /// Link Element Collection
        /// </returns>
        private LinkElementCollection BuildLinkElements(SinglePulseTraceCollection singlePulseTraces)
        {
            // Checks input singlePulseTraces collection
            if (singlePulseTraces.Count == 0)
            {
                return null;
            }

            // Checks if the physical fiber characteristics is set in the trace
            if (singlePulseTraces[0].PhysicalFiberCharacteristics.Count == 0)
            {
                return null;
            }

            // NaN lengths would spread into the link length arithmetic below.
            if (double.IsNaN(this.OlmMeasurement.LaunchFiberLength) || double.IsNaN(this.OlmMeasurement.ReceiveFiberLength))
            {
                throw new System.ArgumentException("Launch and receive length can not be NaN");
            }

            // reset Echo status of the trace events.
            MultiPulseEchoFinder.ClearEchoStatus(singlePulseTraces);

            // Set the ignore map : events not to be considered for time to distance mapping
            MultiPulseAnalysis multiPulseAnalysis = this.multiPulseAnalysisCollection.Get(this.CurrentWavelength);
            // The multi-pulse analysis is reused per wavelength with its event table cleared, so
            // results from earlier calls do not add up.
            if (multiPulseAnalysis == null)
            {
                multiPulseAnalysis = new MultiPulseAnalysis();
            }
            else
            {
                multiPulseAnalysis.MultiPulseEventTable.Clear();
            }

            multiPulseAnalysis.OlmMeasurement = this.OlmMeasurement;
            multiPulseAnalysis.CurrentWavelength = this.CurrentWavelength;
            multiPulseAnalysis.PhysicalFiberCharacteristics = singlePulseTraces[0].PhysicalFiberCharacteristics[0];
            multiPulseAnalysis.Analyse(singlePulseTraces);

            this.multiPulseAnalysisCollection.Set(multiPulseAnalysis, CurrentWavelength);

            // Identify End-of-Fiber
            MultiPulseEchoFinder echoFinder = new MultiPulseEchoFinder();
            echoFinder.OlmMeasurement = this.OlmMeasurement;
            echoFinder.IdentifyEcho(singlePulseTraces, multiPulseAnalysis);

            EndOfLinkFinder endOfLinkFinder = new EndOfLinkFinder();
            endOfLinkFinder.OlmMeasurement = this.OlmMeasurement;
            endOfLinkFinder.CurrentWavelength = this.CurrentWavelength;
            endOfLinkFinder.EndOfLinks = this.endOfLinks;

            // Take the identified end of fiber absolute distance
            double absoluteEndOfFiberIndex = this.rangerAnalysis.EndOfFiberPosition;

            // Take the index from the EndOfLink
            endOfLinkFinder.RefineEndOfLink(this.rangerAnalysis.EndOfFiber.EndOfLink, singlePulseTraces, multiPulseAnalysis);

            // Remove echo from the MultiPulse event table
            multiPulseAnalysis.RemoveEchoes();

            // Update event status in case of absolute distance different than EOF second reflection
            endOfLinkFinder.ReevaluateOutOfRange(multiPulseAnalysis.MultiPulseEventTable);

            Value.ValueAccuracy accuracy;
            double index;
            double position = endOfLinks.GetEndOfLinkPosition(out index, out accuracy);

            this.OlmMeasurement.LinkLengthAccuracy = accuracy;
            // The launch fibre is subtracted, and the receive fibre only when the end position is
            // not merely computed and the receive fibre is shorter than the remainder. For
            // example, 1500 m - 100 m launch - 200 m receive gives 1200 m.
            double linkLength = position - this.OlmMeasurement.LaunchFiberLength;

            // if the link length is known
            if (accuracy != Value.ValueAccuracy.Normal && this.OlmMeasurement.EffectiveReceiveFiberLength < linkLength)
            {
                linkLength -= this.OlmMeasurement.EffectiveReceiveFiberLength;
            }

            // The length is clamped at 0 when launch and receive fibres exceed the measured end
            // position.
            this.OlmMeasurement.LinkLength = System.Math.Max(0, linkLength);

            multiPulseAnalysis.UpdateEndOfFiberEvent(this.endOfLinks);

            // Reevaluate
            if (OlmMeasurement.IsMPO)
            {
                // For MPO, suspicious events are cleared only in fast short-link or short-link
                // close-event measurements.
                if (IsFastShortLinkMeasurement() || IsShortLinkCloseEventsMeasurement())
                {
                    multiPulseAnalysis.ClearSuspicousEventInFastShortLinkMPO(singlePulseTraces);
                }
            }

            // Associate pulse traces with corresponding Link Elements
            LinkElementCollection linkElements = new LinkElementCollection();

            // Build Link Elements
            this.OlmMeasurement.LinkElements = linkElements;

            EndOfLinkCollection allWavelengthEndOfLinks = this.ApplyMultiWavelengthAnalysis(linkElements);

            this.IdentifyEndOfFiberElement(linkElements, allWavelengthEndOfLinks);

            // Set out of range position on extra window
            this.SetOutOfRangePositions(linkElements, allWavelengthEndOfLinks);

            // Finalization
            OlmAnalysis.ClearStatus(linkElements, LinkElementStatus.None, EventStatus.Hidden);
            // Span positions are set before grouping and termination, which rely on them.
            this.SetLinkSpanPositions(linkElements, true);
            
            GroupLinkElements(linkElements);
            IdentifyLinkTermination();
            
            ApplyUserIOR(singlePulseTraces);

            return linkElements;
        }

        private bool IfExistsCustom(string customeElementName)
        {
            foreach (CustomElement element in this.OlmMeasurement.CustomElements)
            {
                if (element.Name.Equals(customeElementName))
                {
                    return true;
                }
            }

            return false;
        }

    }
}
