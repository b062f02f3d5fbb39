/*
 * Finds, for one wavelength at a time, where an optical link ends and what its total loss is,
 * working from a set of single-pulse traces. The public entry points filter the traces and run the
 * multi-pulse analysis and echo identification. They then pick an end event through either a
 * broadband-coupler path or a standard path, which combines end-of-RBS detection, a backward event
 * scan and a chain of special-case checks. The result is stored as an EndOfLink in a collection
 * keyed by wavelength, while the loss stays in instance fields until the next Clear.
 * OlmMeasurement and CurrentWavelength must be set first, because lengths are written back into
 * the measurement and its LinkResult.
 */
using System;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Olm.Domain;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Value;
using Ralsanex.Otdr.Helper;
using Wavelength = Ralsanex.Otdr.Helper.Wavelength;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Holds mutable state for one run, so an instance serves one wavelength at a time. Changing
    /// CurrentWavelength between calls selects which EndOfLink entry later steps read and write.
    /// </summary>
    public class EndOfLinkFinder
    {
        /// <summary>
        /// Last computed total link loss. It is NaN until an identification path assigns it, and
        /// Clear resets it at the start of every path. The overview methods copy it into
        /// LinkResult.OverviewLoss.
        /// </summary>
        private double totalLinkLoss;
        /// <summary>
        /// Normal when the loss was read at an event, GreaterThan when it is only a lower bound
        /// because the end lies beyond the usable signal.
        /// </summary>
        private ValueAccuracy totalLinkLossAccuracy;
        /// <summary>
        /// Wavelength used to filter traces and to create or look up the EndOfLink entry. It is
        /// also compared against literal wavelengths such as 850e-9.
        /// </summary>
        private double currentWavelength;
        private OlmMeasurement olmMeasurement;
        /// <summary>
        /// One end-of-link entry per wavelength. SetEndOfLink replaces the entry for a wavelength,
        /// and the Force methods rewrite every entry at once.
        /// </summary>
        private EndOfLinkCollection endOfLinks;
        /// <summary>
        /// Window edges are written only by RefineEndOfLink. NaN leaves a side unbounded, because
        /// any comparison against NaN is false, so no event is rejected on that side.
        /// </summary>
        private double maximumDistanceConstraint;
        private double minimumDistanceConstraint;

        /// <summary>
        /// Loss and both distance constraints start as NaN, so nothing is constrained until
        /// RefineEndOfLink sets a window.
        /// </summary>
        public EndOfLinkFinder()
        {
            endOfLinks = new EndOfLinkCollection();
            totalLinkLoss = Double.NaN;
            totalLinkLossAccuracy = ValueAccuracy.Normal;
            maximumDistanceConstraint = Double.NaN;
            minimumDistanceConstraint = Double.NaN;
        }

        /// <summary>
        /// Must be set before any find call. The finder writes OverviewLength, LinkLength and
        /// LinkLengthAccuracy into this object and also hands it to the multi-pulse analysis and
        /// the echo finder.
        /// </summary>
        public OlmMeasurement OlmMeasurement
        {
            get { return olmMeasurement; }
            set { olmMeasurement = value; }
        }

        /// <summary>
        /// The Force methods walk every entry of this collection, not only the one for
        /// CurrentWavelength, so entries placed here for other wavelengths take part in their
        /// alignment.
        /// </summary>
        public EndOfLinkCollection EndOfLinks
        {
            get { return endOfLinks; }
            set { endOfLinks = value; }
        }

        public double CurrentWavelength
        {
            get { return currentWavelength; }
            set { currentWavelength = value; }
        }

        /// <summary>
        /// Read-only from outside; it is set by the identification paths and by
        /// ReevaluateOutOfRange.
        /// </summary>
        public double TotalLinkLoss
        {
            get { return totalLinkLoss; }
        }
        
        /// <summary>
        /// RefineEndOfLink overwrites both window edges on every call, so a value set here from
        /// outside only lasts until the next refine.
        /// </summary>
        public double MaximumDistanceConstraint
        {
            get { return maximumDistanceConstraint; }
            set { maximumDistanceConstraint = value; }
        }

        public double MinimumDistanceConstraint
        {
            get { return minimumDistanceConstraint; }
            set { minimumDistanceConstraint = value; }
       }

        /// <summary>
        /// Quick overview pass. It uses the early-analysis trace filter, runs a full multi-pulse
        /// analysis on the traces that survive, identifies the end, and stores the end-of-signal
        /// position as the overview length. Unlike FindEndOfLink, it never writes LinkLength.
        /// </summary>
        public void FindOverviewEndOfLink(SinglePulseTraceCollection singlePulseTraces)
        {
            // Every return path must call AnalysisEnd so that the Begin/End counter pairs stay
            // balanced, including the early exit below.
            OlmPerformanceCounterCategory.Current.AnalysisBegin();

            singlePulseTraces = OlmAnalysis.FilterEarlyAnalysisSinglePulseTraces(singlePulseTraces, CurrentWavelength);

            // When no trace survives the filter, the earlier end-of-link entries and the
            // measurement's overview length are left as they were.
            if (singlePulseTraces.Count == 0)
            {
                OlmPerformanceCounterCategory.Current.AnalysisEnd();
                return;
            }

            MultiPulseAnalysis multiPulseAnalysis = ApplyMultiPulseAnalysis(singlePulseTraces);
            IdentifyEndOfLink(singlePulseTraces, multiPulseAnalysis);

            bool isAttributed;
            // A negative end-of-signal position is clamped to zero, so the overview length is
            // never negative.
            double overviewLength = Math.Max(0.0, EndOfLinks.GetEndOfSignalPosition(out isAttributed));

            olmMeasurement.OverviewLength = overviewLength;

            OlmPerformanceCounterCategory.Current.AnalysisEnd();
        }

        /// <summary>
        /// Called from the consolidated analysis which already has the MultiPulseAnalysis and would like to skip doing that step.
        /// </summary>
        internal void FindOverviewEndOfLink(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis)
        {
            // Does the same filtering and identification as the public overview pass, but reuses
            // the caller's analysis and records no performance counters. It also copies length,
            // loss and loss accuracy into the LinkResult for this wavelength.
            singlePulseTraces = OlmAnalysis.FilterEarlyAnalysisSinglePulseTraces(singlePulseTraces, CurrentWavelength);

            // An empty filter result returns without calling Clear, so totalLinkLoss keeps its
            // earlier value.
            if (singlePulseTraces.Count == 0)
            {
                return;
            }

            IdentifyEndOfLink(singlePulseTraces, multiPulseAnalysis);

            bool isAttributed;
            double overviewLength = Math.Max(0.0, EndOfLinks.GetEndOfSignalPosition(out isAttributed));

            olmMeasurement.OverviewLength = overviewLength;

            // Set the link result
            LinkResult linkResult = OlmAnalysis.GetLinkResult(olmMeasurement, currentWavelength);
            // The loss written here comes from whichever identification path ran. Both paths start
            // with Clear, so the value is NaN when neither path assigned a loss.
            linkResult.OverviewLength = overviewLength;
            linkResult.OverviewLoss = totalLinkLoss;
            linkResult.OverviewLossAccuracy = totalLinkLossAccuracy;
        }

        /// <summary>
        /// Final pass. It uses the stricter final-analysis filter and only clears the loss when
        /// nothing survives. Otherwise it runs its own multi-pulse analysis and commits the link
        /// length to the measurement.
        /// </summary>
        public void FindEndOfLink(SinglePulseTraceCollection singlePulseTraces)
        {
            OlmPerformanceCounterCategory.Current.AnalysisBegin();

            singlePulseTraces = OlmAnalysis.FilterFinalAnalysisSinglePulseTraces(singlePulseTraces, CurrentWavelength);

            if (singlePulseTraces.Count == 0)
            {
                // Only the loss state is reset; EndOfLink entries from earlier calls stay in the
                // collection.
                Clear();
                OlmPerformanceCounterCategory.Current.AnalysisEnd();
                return;
            }

            MultiPulseAnalysis multiPulseAnalysis = ApplyMultiPulseAnalysis(singlePulseTraces);

            FindEndOfLink(singlePulseTraces, multiPulseAnalysis, true);

            OlmPerformanceCounterCategory.Current.AnalysisEnd();
        }

        /// <summary>
        /// Entry point for callers that already hold a MultiPulseAnalysis. It applies the general
        /// trace filter, then identification, and writes LinkLength only when updateOlmMeasurement
        /// is true.
        /// </summary>
        public void FindEndOfLink(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis, bool updateOlmMeasurement)
        {
            singlePulseTraces = OlmAnalysis.FilterSinglePulseTraces(singlePulseTraces, CurrentWavelength);

            IdentifyEndOfLink(singlePulseTraces, multiPulseAnalysis);

            if (updateOlmMeasurement)
            {
                UpdateMeasurement(multiPulseAnalysis);
            }
        }

        internal void AdjustEndOfFiber(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis, bool updateOlmMeasurement)
        {
            // Order matters here. The overview pass writes the overview length and LinkResult,
            // then UpdateMeasurement may overwrite OverviewLength with the unclamped end-of-signal
            // position. The block below therefore restores the clamped value and refreshes
            // LinkResult.
            FindOverviewEndOfLink(singlePulseTraces, multiPulseAnalysis);

            if (updateOlmMeasurement)
            {
                UpdateMeasurement(multiPulseAnalysis);
            }

            // Resetting the overview length made some overviews too short, so it is set again from the end of signal.
            bool isAttributed;
            double overviewLength = Math.Max(0.0, EndOfLinks.GetEndOfSignalPosition(out isAttributed));
            olmMeasurement.OverviewLength = overviewLength;
            LinkResult linkResult = OlmAnalysis.GetLinkResult(olmMeasurement, currentWavelength);
            linkResult.OverviewLength = overviewLength;
            linkResult.OverviewLoss = totalLinkLoss;
            linkResult.OverviewLossAccuracy = totalLinkLossAccuracy;
        }

        /// <summary>Force the creation of an EOL with "QualityFlags" set to "Affected" with respect to the loss threshold</summary>
        public void ForceEndOFLinkWithLossThreshold(double threshold, MultiPulseAnalysis multiPulseAnalysis)
        {
            // Don't do anything if the threshold is NaN. -> NaN.EqualsTo(Double.NaN) returns false and NaN != NaN returns false anyway.
            if (Double.IsNaN(threshold))
                return;

            // Assumes an entry already exists for CurrentWavelength. The scan moves it to the
            // first event, in table order, whose grouped loss reaches the threshold.
            EndOfLink endOfLink = endOfLinks.FindByWavelength(currentWavelength);

            // Quickly put the new position in case there is no other end of link that might be lost.
            foreach (OlmPhysicalEvent olmEvent in multiPulseAnalysis.MultiPulseEventTable)
            {
                // Events with a negative CursorB are skipped, so they can never become the forced
                // end.
                if (olmEvent.PhysicalEvent.CursorB < 0.0)
                    continue;

                if (multiPulseAnalysis.GetGroupLoss(olmEvent) >= threshold)
                {
                    // Invalid EOL
                    // Need to change the event position and add the event summary part to report
                    int index = multiPulseAnalysis.MultiPulseEventTable.IndexOf(olmEvent);
                    // The end moves to the following event's CursorA and tolerance when three
                    // conditions hold: the crossing event is not right-qualified, it carries the
                    // LaunchLevel status, and a successor exists. Otherwise the crossing event
                    // itself is used.
                    if (!MultiPulseEventAttribute.IsRightQualified(olmEvent) && (olmEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel && multiPulseAnalysis.MultiPulseEventTable.Count > (index + 1))
                    {
                        OlmPhysicalEvent nextOlmEvent = multiPulseAnalysis.MultiPulseEventTable[index + 1];
                        endOfLink.Position = nextOlmEvent.PhysicalEvent.CursorA;
                        endOfLink.PositionTolerance = nextOlmEvent.PositionTolerance;
                    }
                    else
                    {
                        endOfLink.Position = olmEvent.PhysicalEvent.CursorA;
                        endOfLink.PositionTolerance = olmEvent.PositionTolerance;
                    }

                    // The threshold-triggered flag is what the wavelength alignment below keys on.
                    // IsOutOfRange is cleared because a forced end is placed on an event.
                    endOfLink.IsOutOfRange = false;
                    endOfLink.IsTriggeredByThreshold = true;

                    MultiPulseEventAttribute multiPulseEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    // The noise level is taken from the RBS before the event when the attribute
                    // has one; otherwise the entry keeps its previous RmsNoiseLevel.
                    if (multiPulseEventAttribute != null && multiPulseEventAttribute.PreviousRbs != null)
                    {
                        endOfLink.RmsNoiseLevel = multiPulseEventAttribute.PreviousRbs.NoiseLevel;
                    }
                    break;
                }
            }

            // For all other EOL enforce the same position and type, that way even if one wavelength has a 
            // normal EOL, it will be correctly interpreted
            foreach (EndOfLink eol in endOfLinks)
            {
                // Picks the threshold-triggered entry with the smallest position across all
                // wavelengths. Example: this wavelength forced at 5000 and another already forced
                // at 4200 makes 4200 the reference.
                if (eol.Position < endOfLink.Position && eol.IsTriggeredByThreshold)
                {
                    endOfLink = eol;
                }
            }

            // All entries are overwritten with the reference's position, tolerance and noise only
            // when the reference is threshold-triggered, so every wavelength reports the same
            // nearest forced end. If no entry was triggered, nothing is aligned.
            if (endOfLink.IsTriggeredByThreshold)
            {
                foreach (EndOfLink eol in endOfLinks)
                {
                    eol.Position = endOfLink.Position;
                    eol.PositionTolerance = endOfLink.PositionTolerance;
                    eol.IsOutOfRange = false;
                    eol.IsTriggeredByThreshold = true;
                    eol.RmsNoiseLevel = endOfLink.RmsNoiseLevel;
                }
            }
            
            // Recomputes LinkLength from the aligned entry of the current wavelength.
            UpdateMeasurement(multiPulseAnalysis);
        }

        /// <summary>Force the creation of an EOL with "QualityFlags" set to "Affected", that behind a MW event, with respect to the loss threshold</summary>
        public void ForceEndOFLinkWithLossThresholdAfterMW(double threshold, MultiPulseAnalysis multiPulseAnalysis)
        {
            // Don't do anything if the threshold is NaN. -> NaN.EqualsTo(Double.NaN) returns false and NaN != NaN returns false anyway.
            if (Double.IsNaN(threshold))
                return;

            // Applies the same threshold forcing as ForceEndOFLinkWithLossThreshold, with two
            // differences. When the crossing event itself is used, the position comes from the
            // first right-qualified event at or after it. A fallback also uses the last
            // HasLaunchLevelProblem event seen during the scan.
            EndOfLink endOfLink = endOfLinks.FindByWavelength(currentWavelength);

            int mwIndex = 0;
            bool mwFound = false;
            // In this mode eventIndex is going to be the proper MW event index to use.
            int eventIndex = 0;
            
            foreach (OlmPhysicalEvent olmEvent in multiPulseAnalysis.MultiPulseEventTable)
            {
                if (olmEvent.PhysicalEvent.CursorB < 0.0)
                    continue;

                // mwIndex keeps the last HasLaunchLevelProblem event met before the loop breaks,
                // or the last one in the table when no event reaches the threshold.
                if ((olmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
                {
                    mwFound = true;
                    mwIndex = multiPulseAnalysis.MultiPulseEventTable.IndexOf(olmEvent);
                }

                if (multiPulseAnalysis.GetGroupLoss(olmEvent) >= threshold)
                {
                    int olmEventIndex = multiPulseAnalysis.MultiPulseEventTable.IndexOf(olmEvent);

                    // First standard search
                    OlmPhysicalEvent firstEvent = olmEvent;
                    int searchIndex = olmEventIndex;
                    // Walks left from the crossing event until a left-qualified event or index 0
                    // is reached.
                    for (; 
                        searchIndex > 0 && !MultiPulseEventAttribute.IsLeftQualified(firstEvent);
                        --searchIndex, firstEvent = multiPulseAnalysis.MultiPulseEventTable[searchIndex])
                    { }
                    OlmPhysicalEvent lastEvent = olmEvent;
                    // Walks right until lastEvent is right-qualified or the last index is reached,
                    // leaving searchIndex on that event. Example: crossing at index 5, with
                    // indexes 5 and 6 not right-qualified and 7 right-qualified, gives searchIndex
                    // 7.
                    for (searchIndex = multiPulseAnalysis.MultiPulseEventTable.IndexOf(olmEvent);
                        searchIndex < multiPulseAnalysis.MultiPulseEventTable.Count - 1 && !MultiPulseEventAttribute.IsRightQualified(lastEvent);
                        ++searchIndex, lastEvent = multiPulseAnalysis.MultiPulseEventTable[searchIndex])
                    { }

                    // Invalid EOL
                    // Need to change the event position and add the event summary part to report
                    if (!MultiPulseEventAttribute.IsRightQualified(olmEvent) && (olmEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel 
                        && multiPulseAnalysis.MultiPulseEventTable.Count > (olmEventIndex + 1))
                    {
                        OlmPhysicalEvent nextOlmEvent = multiPulseAnalysis.MultiPulseEventTable[olmEventIndex + 1];
                        endOfLink.Position = nextOlmEvent.PhysicalEvent.CursorA;
                        endOfLink.PositionTolerance = nextOlmEvent.PositionTolerance;
                        eventIndex = olmEventIndex + 1;
                    }
                    else
                    {
                        // The position comes from the group's right-qualified end, while the
                        // tolerance stays that of the crossing event.
                        olmEventIndex = searchIndex;
                        endOfLink.Position = multiPulseAnalysis.MultiPulseEventTable[olmEventIndex].PhysicalEvent.CursorA;
                        endOfLink.PositionTolerance = olmEvent.PositionTolerance;
                        eventIndex = olmEventIndex;
                    }

                    endOfLink.IsOutOfRange = false;
                    endOfLink.IsTriggeredByThreshold = true;

                    MultiPulseEventAttribute multiPulseEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (multiPulseEventAttribute != null && multiPulseEventAttribute.PreviousRbs != null)
                    {
                        endOfLink.RmsNoiseLevel = multiPulseEventAttribute.PreviousRbs.NoiseLevel;
                    }
                    break;
                }
            }

            // special case of bad merged event just before EOLs position. The loss includes the MW, so the search above kind of failed.
            // And the EOL wasn't enforced because there were no events so the EOL wasn't out of range.
            if ((endOfLink.IsOutOfRange || !endOfLink.IsTriggeredByThreshold) && threshold < 25.0  && mwFound)
            {
                // Applied only when the scan left the entry out of range or untriggered, the
                // threshold is below 25, and a HasLaunchLevelProblem event exists. The end is then
                // placed on that event.
                OlmPhysicalEvent olmEvent = multiPulseAnalysis.MultiPulseEventTable[mwIndex];
                endOfLink.Position = olmEvent.PhysicalEvent.CursorA;
                endOfLink.PositionTolerance = olmEvent.PositionTolerance;
                eventIndex = mwIndex;

                endOfLink.IsOutOfRange = false;
                endOfLink.IsTriggeredByThreshold = true;

                MultiPulseEventAttribute multiPulseEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (multiPulseEventAttribute != null && multiPulseEventAttribute.PreviousRbs != null)
                {
                    endOfLink.RmsNoiseLevel = multiPulseEventAttribute.PreviousRbs.NoiseLevel;
                }
            }

            // For all other EOL enforce the same position and type, that way even if one wavelength has a 
            // normal EOL, it will be correctly interpreted
            foreach (EndOfLink eol in endOfLinks)
            {
                // Uses the same nearest-triggered alignment across wavelengths as the plain
                // threshold method.
                if (eol.Position < endOfLink.Position && eol.IsTriggeredByThreshold)
                {
                    endOfLink = eol;
                }
            }

            if (endOfLink.IsTriggeredByThreshold)
            {
                foreach (EndOfLink eol in endOfLinks)
                {
                    eol.Position = endOfLink.Position;
                    eol.PositionTolerance = endOfLink.PositionTolerance;
                    eol.IsOutOfRange = false;
                    eol.IsTriggeredByThreshold = true;
                    eol.RmsNoiseLevel = endOfLink.RmsNoiseLevel;
                }
            }
            UpdateMeasurement(multiPulseAnalysis);
        }

        /// <summary>
        /// Re-runs end detection for this wavelength inside a distance window derived from another
        /// EndOfLink. The window runs from 80% of the constraint position minus 10, raised to the
        /// constraint's minimum end-of-fiber position, up to 120% of the position. An out-of-range
        /// constraint leaves the upper side open.
        /// </summary>
        public void RefineEndOfLink(EndOfLink constraintEndOfLink, SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis)
        {
            Clear();

            EndOfLink endOfLink = new EndOfLink();
            endOfLink.Wavelength = currentWavelength;
            endOfLink.Position = 0.0;
            endOfLink.RmsNoiseLevel = multiPulseAnalysis.LowestRmsNoise;
            endOfLinks.SetEndOfLink(endOfLink);

            // UpdateEndOfRbs runs with the tailing patch off. It fills EndOfRbsPosition, the trace
            // and the noise before the window is set, so the out-of-range branch below can use
            // them.
            UpdateEndOfRbs(endOfLink, singlePulseTraces, multiPulseAnalysis, false, string.Empty);

            // Example, ignoring the minimum end-of-fiber position: a constraint at 1000 gives a
            // window from 790 to max(800, 1200) = 1200. A constraint at 5 gives a lower edge of 0
            // and an upper edge of max(10, 6) = 10.
            MinimumDistanceConstraint = Math.Max(0, constraintEndOfLink.Position * 0.8 - 10.0);
            MinimumDistanceConstraint = DspTools.Max(MinimumDistanceConstraint, constraintEndOfLink.MinimumEndOfFiberPosition);
            if (constraintEndOfLink.IsOutOfRange)
            {
                MaximumDistanceConstraint = Double.NaN;
            }
            else
            {
                MaximumDistanceConstraint = Math.Max(MinimumDistanceConstraint + 10.0, constraintEndOfLink.Position * 1.20);
            }

            OlmPhysicalEvent bestEventMatchingConstraint = null;
            OlmPhysicalEvent bestEventOutsideConstraint = null;
            RbsAttribute rbsAttribute = null;

            // Scans from the last event backward and considers only NegativeSplice, EndOfFiber and
            // Output events that are not tagged as echoes.
            for (int eventIndex = multiPulseAnalysis.MultiPulseEventTable.Count - 1; eventIndex >= 0; --eventIndex)
            {
                OlmPhysicalEvent olmEvent = multiPulseAnalysis.MultiPulseEventTable[eventIndex];
                if (olmEvent.PhysicalEvent.Type != EventType.NegativeSplice &&
                    olmEvent.PhysicalEvent.Type != EventType.EndOfFiber &&
                    olmEvent.PhysicalEvent.Type != EventType.Output)
                {
                    continue;
                }

                MultiPulseEventAttribute multiPulseEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (MultiPulseEchoFinder.IsTaggedAsAnEcho(olmEvent.PhysicalEvent))
                {
                    continue; // Echoes are ignored
                }

                if (rbsAttribute == null && multiPulseEventAttribute.NextRbs.Lsa != null)
                {
                    rbsAttribute = multiPulseEventAttribute.NextRbs;
                }

                double peakPower = DspTools.Max(olmEvent.PhysicalEvent.CurveLevel, multiPulseEventAttribute.PeakPower);
                double rms = Double.NaN;
                if (multiPulseEventAttribute.PreviousRbs.Trace != null)
                {
                    rms = multiPulseEventAttribute.PreviousRbs.Trace.RmsNoise;
                }
                // First-level acceptance matches the standard path: an Output event, a NaN peak, a
                // peak less than 2 above the noise of the RBS before it, or an estimated loss
                // above 2 qualifies. Otherwise the end-of-RBS position match decides.
                bool badEventCandidate = olmEvent.PhysicalEvent.Type == EventType.Output
                    || Double.IsNaN(peakPower)
                    || (multiPulseEventAttribute.PreviousRbs.Trace != null && peakPower < rms + 2.0)
                    || multiPulseEventAttribute.EstimatedLoss > 2.0;

                if (multiPulseEventAttribute.NextRbs.Trace != null)
                {
                    rms = multiPulseEventAttribute.NextRbs.Trace.RmsNoise;
                }

                if (!badEventCandidate)
                {
                    badEventCandidate = CheckEndOfRBSPositionAndEventMatch(olmEvent, endOfLink);
                }

                if (badEventCandidate)
                {
                    // An event is inside the window unless its tolerance band lies entirely beyond
                    // an edge. Example: position 1250 with tolerance 60 and window 790 to 1200
                    // stays inside, because 1190 is not above 1200. With a NaN upper edge, only
                    // the lower edge can exclude an event.
                    bool withinConstraints = !(olmEvent.PhysicalEvent.Position - olmEvent.PositionTolerance > maximumDistanceConstraint)
                        && !(olmEvent.PhysicalEvent.Position + olmEvent.PositionTolerance < minimumDistanceConstraint);
                    if (withinConstraints)
                    {
                        // Because the scan runs backward, the farthest qualifying event is taken
                        // first. A nearer event replaces it only when its measured loss is at
                        // least 8.
                        if (bestEventMatchingConstraint == null)
                        {
                            bestEventMatchingConstraint = olmEvent;
                        }
                        else
                        {
                            if (olmEvent.PhysicalEvent.Loss >= 8.0)
                            {
                                bestEventMatchingConstraint = olmEvent;
                            }
                        }
                    }
                    else if (bestEventOutsideConstraint == null || (
                        Math.Abs(olmEvent.PhysicalEvent.Position - (minimumDistanceConstraint + maximumDistanceConstraint) / 2.0) <
                        Math.Abs(bestEventOutsideConstraint.PhysicalEvent.Position - (minimumDistanceConstraint + maximumDistanceConstraint) / 2.0)
                        ))
                    {
                        // Outside the window, the candidate nearest the window centre wins. When
                        // an edge is NaN, every distance is NaN and the comparison is false, so
                        // the first outside candidate met is kept.
                        bestEventOutsideConstraint = olmEvent;
                    }
                }
            }

            bool constraintIsOutOfRange = constraintEndOfLink.IsOutOfRange;

            // An out-of-range constraint is overridden when an in-window candidate exists. A
            // measured loss clears it directly; otherwise CheckOutOfRangeEndOfLink decides for
            // this wavelength.
            if (bestEventMatchingConstraint != null & constraintIsOutOfRange)
            {
                if (!Double.IsNaN(bestEventMatchingConstraint.PhysicalEvent.Loss))
                {
                    constraintIsOutOfRange = false;
                }
                else
                {
                    constraintIsOutOfRange = this.CheckOutOfRangeEndOfLink(endOfLink, multiPulseAnalysis.MultiPulseEventTable);
                }
            }

            // The outside candidate is used only as a last resort, and never when its CursorA lies
            // before the constraint's minimum end-of-fiber position.
            if (bestEventOutsideConstraint != null && bestEventMatchingConstraint == null && !constraintIsOutOfRange
                && !(bestEventOutsideConstraint.PhysicalEvent.CursorA < constraintEndOfLink.MinimumEndOfFiberPosition))
            {
                bestEventMatchingConstraint = bestEventOutsideConstraint;
            }

            if (constraintIsOutOfRange || bestEventMatchingConstraint == null)
            {
                // The out-of-range end sits at the farthest of three positions: this wavelength's
                // end of RBS, the constraint's end of RBS, and the constraint's minimum
                // end-of-fiber position. The loss then becomes a lower bound, injection minus
                // noise.
                endOfLink.IsOutOfRange = true;
                endOfLink.EndOfRbsPosition = DspTools.Max(endOfLink.EndOfRbsPosition, constraintEndOfLink.EndOfRbsPosition);
                endOfLink.EndOfRbsPosition = DspTools.Max(endOfLink.EndOfRbsPosition, constraintEndOfLink.MinimumEndOfFiberPosition);
                endOfLink.Position = endOfLink.EndOfRbsPosition;
                if (endOfLink.EndOfRbsTrace != null)
                {
                    totalLinkLoss = endOfLink.EndOfRbsTrace.ExpectedInjection - endOfLink.EndOfRbsTrace.RmsNoise;
                }
                totalLinkLossAccuracy = ValueAccuracy.GreaterThan;
            }
            else
            {
                // Fill the EndOfLink structure
                endOfLink.Position = bestEventMatchingConstraint.PhysicalEvent.CursorA;
                endOfLink.PositionTolerance = bestEventMatchingConstraint.PositionTolerance;

                // Look for the previous event that is left qualified and the link loss is measured from there
                int eventIndex = multiPulseAnalysis.MultiPulseEventTable.IndexOf(bestEventMatchingConstraint);
                // The loss is measured at the nearest left-qualified event at or before the chosen
                // end. Example: expected injection 30 and a curve level of 12 there give a loss of
                // 18. With no such event, the loss stays NaN from Clear.
                for (; eventIndex >= 0 && !MultiPulseEventAttribute.IsLeftQualified(multiPulseAnalysis.MultiPulseEventTable[eventIndex]);
                    --eventIndex)
                {
                }
                if (eventIndex >= 0)
                {
                    totalLinkLoss = singlePulseTraces[0].ExpectedInjection - multiPulseAnalysis.MultiPulseEventTable[eventIndex].PhysicalEvent.CurveLevel;
                    totalLinkLossAccuracy = ValueAccuracy.Normal;
                }
            }
        }

        /// <summary>
        /// Turns the end-of-link position into LinkLength. It subtracts the launch and effective
        /// receive fiber lengths, then the launch event's CursorA, and maps small negative results
        /// to zero.
        /// </summary>
        private void UpdateMeasurement(MultiPulseAnalysis multiPulseAnalysis)
        {
            double maxNoiseLevel;
            ValueAccuracy maxNoiseLevelAccuracy;
            double distanceFromAttenuation = endOfLinks.GetEndOfLinkPosition(out maxNoiseLevel, out maxNoiseLevelAccuracy);
            olmMeasurement.LinkLength = distanceFromAttenuation - this.OlmMeasurement.LaunchFiberLength
                                        - this.OlmMeasurement.EffectiveReceiveFiberLength;
            olmMeasurement.LinkLengthAccuracy = maxNoiseLevelAccuracy;

            // A lower-bound length that is already non-negative is kept as it is. The launch event
            // offset is not subtracted, and the overview length is set to the end of signal.
            if (maxNoiseLevelAccuracy == ValueAccuracy.GreaterThan && olmMeasurement.LinkLength >= 0.0)
            {
                // assign overview length
                this.OlmMeasurement.OverviewLength = endOfLinks.GetEndOfSignalPosition();
                return;
            }

            // When the analysis has no launch event, only the fiber lengths are subtracted.
            OlmPhysicalEvent launchEvent = multiPulseAnalysis.GetLaunchEvent();
            if (launchEvent != null)
                olmMeasurement.LinkLength = olmMeasurement.LinkLength - launchEvent.PhysicalEvent.CursorA;

            /* invalid length if attenuation position is not located after launch event position */
            if (olmMeasurement.LinkLength < 0.0)
            {
                // Example: maxNoiseLevel 0.5, launch fiber 100 and receive fiber 50 give a
                // tolerance of max(1, 15) = 15. A length of -10 then becomes 0, and -20 becomes
                // NaN.
                double tolerance = Math.Max(2.0 * maxNoiseLevel, 0.1 * (this.OlmMeasurement.LaunchFiberLength
                                                                        + this.OlmMeasurement.EffectiveReceiveFiberLength));

                //link length accurate enougth to be set to zero.
                if (olmMeasurement.LinkLength > -tolerance)
                    olmMeasurement.LinkLength = 0.0;
                else
                    olmMeasurement.LinkLength = Double.NaN;
            }
        }

        private bool BroadbandTamExpected()
        {
            return OlmAnalysis.BroadbandTamExpected(this.olmMeasurement);
        }

        /// <summary>
        /// The counters are closed in finally, so the Begin/End pair stays balanced on the early
        /// return after the broadband path and on an exception.
        /// </summary>
        private void IdentifyEndOfLink(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis)
        {
            OlmPerformanceCounterCategory.Current.MultiPulseIdentifyEndOfLinkBegin();

            try
            {
                // The broadband path replaces the standard path entirely. Both start by clearing
                // the loss and installing a fresh entry at position 0.
                if (BroadbandTamExpected())
                {
                    IdentifySafeEndOfLinkInBroadbandCouplerCases(singlePulseTraces, multiPulseAnalysis);
                    return;
                }
                IdentifyEndOfLinkInStandardCases(singlePulseTraces, multiPulseAnalysis);
            }
            finally
            {
                OlmPerformanceCounterCategory.Current.MultiPulseIdentifyEndOfLinkEnd();
            }
        }

        /// <summary>
        /// Standard end search in four stages. It scans forward for a strong reflection, computes
        /// the end of RBS, and scans backward from the last event for the first event that
        /// qualifies as an end. It then refines that event with special cases and the out-of-range
        /// test.
        /// </summary>
        private void IdentifyEndOfLinkInStandardCases(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis)
        {
            Clear();

            // A fresh entry at position 0, carrying the lowest RMS noise of the analysis, replaces
            // any earlier entry for this wavelength.
            EndOfLink endOfLink = new EndOfLink();
            endOfLink.Wavelength = currentWavelength;
            endOfLink.Position = 0.0;
            endOfLink.RmsNoiseLevel = multiPulseAnalysis.LowestRmsNoise;
            endOfLinks.SetEndOfLink(endOfLink);

            bool performEndOfRbs = false;
            bool tailingPatchEnabled = false;
            bool lastEventShouldBeALoss = false;
            bool ignoreSmallEventsTieToSpliceInTailing = false;
            string modelName = string.Empty;

            // Sets unit model flags. Listed model names enable the tailing patch, and one model
            // forces the end-of-RBS search. High-tailing units accept saturated moderate
            // reflections as strong, and one model at the 850e-9 wavelength treats moderate
            // reflections as strong.
            if (olmMeasurement.UnitA != null)
            {
                modelName = olmMeasurement.UnitA.ModelName;
                if (modelName.Contains("MAX-720B") || modelName.Contains("MAX-730B") ||
                      modelName.Contains("FTB-720-") || modelName.Contains("FTB-730-") ||
                      modelName.Contains("FTB-735-") || modelName.Contains("FTB-720B") ||
                      modelName.Contains("FTB-730B"))
                {
                    tailingPatchEnabled = true;
                }

                if (modelName.Contains("OTH-7000"))
                {
                    performEndOfRbs = true;
                }

                if (IsUnitWithHighTailing(olmMeasurement))
                {
                    ignoreSmallEventsTieToSpliceInTailing = true;
                }

                if (modelName.Contains("720D-Q2-QUAD") && Wavelength.Equals(850e-9, currentWavelength))
                {
                    lastEventShouldBeALoss = true;
                }
            }
              
            bool strongReflectionEventFound = false;
            OlmPhysicalEvent lastEvent = null;

            // Forward scan for the first strong reflection. Without the tailing patch, or once the
            // end-of-RBS search is on, the loop stops at the first hit. With the patch it keeps
            // going, so lastEvent becomes a later strong reflection and a large-loss event beyond
            // 4000 can still enable the end-of-RBS search.
            foreach (OlmPhysicalEvent olmEvent in multiPulseAnalysis.MultiPulseEventTable)
            {
                MultiPulseEventAttribute multiPulseEventAttribute = (MultiPulseEventAttribute)olmEvent.PhysicalEvent.Tag;
                
                if (tailingPatchEnabled
                    && !performEndOfRbs
                    && olmEvent.PhysicalEvent.Position > 4000
                    && multiPulseEventAttribute.EstimatedLoss > 10.0)
                {
                    performEndOfRbs = true;
                }
                // Strong means one of: reflectance of at least -17; above -23 for an
                // EndOfFiber-flagged event; above -30 for a saturated event on high-tailing units;
                // or at least -20 in the 850e-9 model case.
                if (olmEvent.PhysicalEvent.Reflectance >= -17.0
                    || (olmEvent.PhysicalEvent.Reflectance > -23.0
                        && (olmEvent.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
                    || (ignoreSmallEventsTieToSpliceInTailing && (olmEvent.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated && olmEvent.PhysicalEvent.Reflectance > -30.0)
                    || (lastEventShouldBeALoss && olmEvent.PhysicalEvent.Reflectance >= -20.0)) 
                {
                    strongReflectionEventFound = true;
                    lastEvent = olmEvent;
                }
                if (strongReflectionEventFound)
                {
                    if (performEndOfRbs)
                        break;
                    if (!tailingPatchEnabled)
                        break;
                }
            }

            // The end of RBS is computed only when no strong reflection was seen, or for
            // consolidated measurements. Otherwise EndOfRbsPosition stays unset on the fresh
            // entry.
            if (!strongReflectionEventFound || this.OlmMeasurement.IsMeasurementType("OtdrConsolidated"))
            {
                UpdateEndOfRbs(endOfLink, singlePulseTraces, multiPulseAnalysis, performEndOfRbs, modelName);
            }

            // IsRangeTooShort reads the EndOfRbsTrace that UpdateEndOfRbs just filled, so this
            // test must come after that call.
            if (strongReflectionEventFound && this.OlmMeasurement.IsMeasurementType("OtdrConsolidated") && !IsRangeTooShort(endOfLink))
            {
                //if the event should be considered as a break (while EOF has been reach)
                //then do not consider the RBS as useful, the fiber is broken at the event

                endOfLink = new EndOfLink();
                endOfLink.Wavelength = currentWavelength;
                endOfLink.Position = 0.0;
                endOfLink.RmsNoiseLevel = multiPulseAnalysis.LowestRmsNoise;
                endOfLinks.SetEndOfLink(endOfLink);
            }

            OlmPhysicalEvent bestEvent = null;
            RbsAttribute rbsAttribute = null;

            // Backward scan: the first qualifying event from the end becomes bestEvent, so later
            // events take precedence over earlier ones.
            for (int eventIndex = multiPulseAnalysis.MultiPulseEventTable.Count - 1; eventIndex >= 0; --eventIndex)
            {
                OlmPhysicalEvent olmEvent = multiPulseAnalysis.MultiPulseEventTable[eventIndex];
                if (olmEvent.PhysicalEvent.Type != EventType.NegativeSplice &&
                    olmEvent.PhysicalEvent.Type != EventType.EndOfFiber &&
                    olmEvent.PhysicalEvent.Type != EventType.Output)
                {
                    continue;
                }

                MultiPulseEventAttribute multiPulseEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

                // The echo tag is removed when five conditions hold: a sloped previous-RBS fit
                // ends more than 3 above its trace noise, the fit is not in noise, the event has
                // no launch-level problem, and no strong reflection was found earlier.
                if (MultiPulseEchoFinder.IsTaggedAsAnEcho(olmEvent.PhysicalEvent)
                    && (olmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == 0
                    && multiPulseEventAttribute != null
                    && multiPulseEventAttribute.PreviousRbs != null
                    && multiPulseEventAttribute.PreviousRbs.Lsa != null
                    && multiPulseEventAttribute.PreviousRbs.Lsa.Slope != 0.0
                    && multiPulseEventAttribute.PreviousRbs.Lsa.Offset > multiPulseEventAttribute.PreviousRbs.Trace.RmsNoise + 3.0
                    && !multiPulseEventAttribute.PreviousRbs.IsInNoise
                    && !strongReflectionEventFound)
                {
                    // A backscatter slope well above noise is seen before the event, it is not an echo
                    olmEvent.PhysicalEvent.Status &= ~(EventStatus.Echo | EventStatus.Echo);
                }

                if (MultiPulseEchoFinder.IsTaggedAsAnEcho(olmEvent.PhysicalEvent))
                { 
                    continue;
                } 

                // rbsAttribute keeps the NextRbs of the farthest event that has a fit, and it is
                // reused in the test below for every earlier event.
                if (rbsAttribute == null && multiPulseEventAttribute.NextRbs.Lsa != null)
                {
                    rbsAttribute = multiPulseEventAttribute.NextRbs;
                }

                double peakPower = DspTools.Max(olmEvent.PhysicalEvent.CurveLevel, multiPulseEventAttribute.PeakPower);

                double rms = Double.NaN;
                if (multiPulseEventAttribute.PreviousRbs.Trace != null)
                {
                    rms = multiPulseEventAttribute.PreviousRbs.Trace.RmsNoise;
                }
                bool badEventCandidate = olmEvent.PhysicalEvent.Type == EventType.Output
                                         || Double.IsNaN(peakPower)
                                         || (multiPulseEventAttribute.PreviousRbs.Trace != null && peakPower < rms + 2.0)
                                         // we enforce 2dB peak level above noise floor for all events.
                                         || multiPulseEventAttribute.EstimatedLoss > 2.0;
                // above 2dB of loss events are never considered as noise, they can also be seen above trace saturation so we ignore the peak power above.
                if (ignoreSmallEventsTieToSpliceInTailing && strongReflectionEventFound && badEventCandidate)
                {
                    // On high-tailing units after a strong reflection, a candidate is set to false
                    // when its local power lies more than 8 below the strong reflection's curve
                    // level. Example: strong level 20, event level 15, nearby mean 9 (more than 4
                    // below 15) gives 20 - 9 = 11, so it is rejected.
                    double smallestPowerNearEvent = olmEvent.PhysicalEvent.CurveLevel;
                    if (multiPulseEventAttribute.DetectionTrace != null)
                    {
                        // Averages the detection-trace samples from 2 before the event up to four
                        // samples later, clamped to the array. The mean replaces the event level
                        // only when it is more than 4 lower.
                        int searchStartIndex = Math.Max(0, multiPulseEventAttribute.DetectionTrace.ConvertPositionToSampleIndex((olmEvent.PhysicalEvent.Position - 2)));
                        int searchEndIndex = Math.Min(multiPulseEventAttribute.DetectionTrace.Samples.Length - 1, searchStartIndex + 4);
                        if (searchEndIndex > searchStartIndex)
                        {
                            double meanPower = DspTools.Mean(multiPulseEventAttribute.DetectionTrace.Samples, searchStartIndex, searchEndIndex);
                            if (meanPower < olmEvent.PhysicalEvent.CurveLevel - 4.0)
                            {
                                smallestPowerNearEvent = meanPower;
                            }
                        }
                    }
                    // Don't ignore the small events if is a big step just after the event that is tagged reflectance, that would probably mean it is a real event, especially if
                    // very big step (8dB) that fit model with an event located in the next pulse.
                    if (olmEvent.PhysicalEvent.Type != EventType.Output && olmEvent.PhysicalEvent.Position > lastEvent.PhysicalEvent.Position
                        && lastEvent.PhysicalEvent.CurveLevel - smallestPowerNearEvent> 8.0) 
                    {
                        badEventCandidate = false;
                    }
                }
                if (multiPulseEventAttribute.NextRbs.Trace != null)
                {
                    rms = multiPulseEventAttribute.NextRbs.Trace.RmsNoise;
                }
                // try to use the trace of the next pulse
                SinglePulseTrace singlePulseTraceTemp = multiPulseEventAttribute.NextRbs.Trace;
                double curveLevelTemp = olmEvent.PhysicalEvent.CurveLevel;
                if (singlePulseTraceTemp != null)
                {
                    //look in all the physical event of the trace and get the last event
                    //position before the event being tested
                    for (int index = singlePulseTraceTemp.PhysicalEvents.Count - 1; index > 0; --index)
                    {
                        if (!(singlePulseTraceTemp.PhysicalEvents[index].Position > olmEvent.PhysicalEvent.Position))
                        {
                            curveLevelTemp = Math.Max(curveLevelTemp, singlePulseTraceTemp.PhysicalEvents[index].CurveLevel);
                            break;
                        }
                    }
                }

                // Determine if the last event is badly placed in the very end of the fiber.
                badEventCandidate &= (multiPulseEventAttribute.NextRbs.Lsa == null && rbsAttribute == null)
                                      || (rbsAttribute.Lsa != null && rbsAttribute.Lsa.Slope == 0.0)
                                      || rbsAttribute.IsEcho
                                      || (multiPulseEventAttribute.NextRbs.Lsa != null
                                          && curveLevelTemp - multiPulseEventAttribute.NextRbs.Lsa.Mean
                                          > 22.0)
                                      || multiPulseEventAttribute.EstimatedEndLevel < rms + 2.0
                                      || olmEvent.PhysicalEvent.Reflectance > -50.0;

                // After the &= above, an accepted event must also show that nothing measurable
                // follows it. That means one of: no next fit at all; a flat or echo fit; a drop of
                // more than 22 to the next fit's mean; an end level less than 2 above the next RBS
                // noise; or reflectance above -50. Events that fail get one more chance through
                // the end-of-RBS match.
                if (!badEventCandidate)
                {
                    badEventCandidate = CheckEndOfRBSPositionAndEventMatch(olmEvent, endOfLink);
                }

                if (badEventCandidate)
                {
                    bestEvent = olmEvent;
                    break;
                }
            }

            // Special cases may move the end to an earlier event. They run only when the scan
            // found something.
            if (bestEvent != null)
            {
                bestEvent = CheckEndOfLinkSpecialCases(singlePulseTraces, multiPulseAnalysis, bestEvent, modelName);
            }

            // Runs even when bestEvent is set. It may set EndOfRbsMatchingEvent, extend or clear
            // EndOfRbsPosition, or set RangeIsTooShort on the entry.
            bool endOfLinkOutOfRange = CheckOutOfRangeEndOfLink(endOfLink, multiPulseAnalysis.MultiPulseEventTable);

            // When the scan found nothing but the out-of-range check matched an event to the end
            // of RBS, that event becomes the end.
            if (!endOfLinkOutOfRange && bestEvent == null && endOfLink.EndOfRbsMatchingEvent != null)
            {
                bestEvent = endOfLink.EndOfRbsMatchingEvent;
            }

            if (endOfLinkOutOfRange || bestEvent == null)
            {
                // Out of range: the end is the end-of-RBS position, and the loss is a lower bound
                // equal to injection minus the noise of the trace that reached farthest.
                endOfLink.IsOutOfRange = true;
                endOfLink.Position = endOfLink.EndOfRbsPosition;
                if (endOfLink.EndOfRbsTrace != null)
                {
                    totalLinkLoss = endOfLink.EndOfRbsTrace.ExpectedInjection - endOfLink.EndOfRbsTrace.RmsNoise;
                }

                // When the range was cut short, the lower bound is instead measured down to the
                // last table event's estimated end level, or its curve level when it has no
                // attribute.
                if (endOfLink.RangeIsTooShort)
                {
                    int lastEventIndex = multiPulseAnalysis.MultiPulseEventTable.Count - 1;
                    OlmPhysicalEvent olmPhysicalEvent = multiPulseAnalysis.MultiPulseEventTable[lastEventIndex];
                    PhysicalEvent physicalEvent = olmPhysicalEvent.PhysicalEvent;
                    MultiPulseEventAttribute attribute = physicalEvent.Tag as MultiPulseEventAttribute;
                    double compareLevel = double.NaN;
                    if (attribute != null)
                    {
                        compareLevel = attribute.EstimatedEndLevel;
                    }
                    else
                    {
                        compareLevel = physicalEvent.CurveLevel;
                    }
                    totalLinkLoss = endOfLink.EndOfRbsTrace.ExpectedInjection - compareLevel;
                }
                totalLinkLossAccuracy = ValueAccuracy.GreaterThan;
            }
            else
            {
                // Fill the EndOfLink structure
                endOfLink.Position = bestEvent.PhysicalEvent.CursorA;
                endOfLink.PositionTolerance = bestEvent.PositionTolerance;

                // Look for the previous event that is left qualified and the link loss is measured from there
                int eventIndex = multiPulseAnalysis.MultiPulseEventTable.IndexOf(bestEvent);
                // Uses the same left-qualified lookup and loss computation as RefineEndOfLink.
                for (; eventIndex >= 0 && !MultiPulseEventAttribute.IsLeftQualified(multiPulseAnalysis.MultiPulseEventTable[eventIndex]);--eventIndex)
                {
                }
                if (eventIndex >= 0)
                {
                    totalLinkLoss = singlePulseTraces[0].ExpectedInjection - multiPulseAnalysis.MultiPulseEventTable[eventIndex].PhysicalEvent.CurveLevel;
                    totalLinkLossAccuracy = ValueAccuracy.Normal;
                }
            }
        }

        /// <summary>
        /// Finds the farthest position at which any trace still shows backscatter, and stores it on
        /// the entry with its trace and noise. Results per trace are cached in
        /// SinglePulseTraceInfoStore: NaN means not computed yet, and negative infinity means
        /// computed with no end found.
        /// </summary>
        private void UpdateEndOfRbs(EndOfLink endOfLink, SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis, bool tailingPatchEnabled, string modelName)
        {
            // Only traces whose noise is more than 3 under expected injection are used. Example:
            // with injection 25, noise 23 is skipped and noise 21 is used.
            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
            {
                // Find the RBS on the SpanLoss with the highest link loss
                // This is the longest acquired RBS before the loss overflow and tailing.
                // Decision is base on noise level which notably makes it easier to find the
                // best RBSs on S+ softwares
                if (singlePulseTrace.RmsNoise < (singlePulseTrace.ExpectedInjection - 3.0))
                {
                    // Check if it is the longest RBS found so far
                    double rbsPosition = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singlePulseTrace.RangeEnd);
                    // A trace is examined only if its range end is not shorter than the best end
                    // of RBS so far. Traces with a positive acquisition offset are skipped.
                    if (Double.IsNaN(endOfLink.EndOfRbsPosition) || !(rbsPosition < endOfLink.EndOfRbsPosition))
                    {
                        if (singlePulseTrace.AcquisitionOffset > 0.0)
                            continue;

                        // Fill the EndOfLink structure
                        double newEndOfRbsPosition = multiPulseAnalysis.SinglePulseTraceInfoStore.GetEndOfRbsPosition(singlePulseTrace);
                        if (Double.IsNaN(newEndOfRbsPosition))
                        {
                            AcquisitionData acquisitionData = singlePulseTrace.AcquisitionDatas[0];

                            bool tail = false;
                            // Applies for one TzCode value when injection exceeds saturation on
                            // listed models, some only above a 10e-6 pulse. The trace is then
                            // dropped if, past two pulse lengths, an exponential average of its
                            // samples falls 0.5 under saturation and 8 under a line falling from
                            // 60 by TailSlope per sample.
                            if (acquisitionData.TzCode == 65 && singlePulseTrace.ExpectedInjection > singlePulseTrace.SaturationLevel
                                && (modelName.Contains("750C") ||
                                     ((modelName.Contains("730C") || modelName.Contains("735C") || modelName.Contains("OTH-7000"))
                                      && singlePulseTrace.Pulse > 10e-6)))//    Mod 750c, 730c, 735c, and DWDM, with "prb" card 
                            {
                                //If signal is saturated and expected injection is above saturation value then verifying the breaking tailing
                                double TailSlope = singlePulseTrace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation * 1.5 * singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singlePulseTrace.SamplingPeriod);
                                double avgSample = singlePulseTrace.Samples[0];
                                // minIdx is two pulse lengths in samples; with Pulse equal to 20
                                // sampling periods it is 40. The average weights each new sample
                                // by 0.03, so it follows changes over roughly 33 samples.
                                int minIdx = (int)(singlePulseTrace.Pulse * 2 / singlePulseTrace.SamplingPeriod);
                                for (int i = 1; i < singlePulseTrace.Samples.Length; i++)
                                {
                                    avgSample = (avgSample*0.97) + (singlePulseTrace.Samples[i]*0.03);
                                    if (((i > minIdx) && (avgSample < singlePulseTrace.SaturationLevel - 0.5)) &&
                                        (avgSample < 60.0 - (i*TailSlope) - 8.0))
                                    {
                                        tail = true;
                                        break;
                                    }
                                }
                                // A trace rejected here is not written to the cache, so the tail
                                // test runs again on the next call.
                                if (tail) //tail found, cannot rely on this trace, go to next one
                                    continue;
                            }

                            // With summed samples, the acquisition tool finds the end level.
                            // Otherwise the end is the later of the last table event's CursorA
                            // index and the first forward index at the noise floor.
                            int endOfRbsIndex = 0;
                            if (singlePulseTrace.AcquisitionDatas[0].SummedSamples != null)
                            {
                                endOfRbsIndex = AcquisitionDataTools.FindEndOfRBSLevelIndex(acquisitionData, singlePulseTrace.TraceLocalErrors, tailingPatchEnabled);
                            }
                            else
                            {
                                double noiseFloor = singlePulseTrace.RmsNoise;
                                int offsetIndex = multiPulseAnalysis.MultiPulseEventTable.Count - 1;
                                endOfRbsIndex = Math.Max(multiPulseAnalysis.MultiPulseEventTable[offsetIndex].PhysicalEvent.CursorAIndex,
                                                         AcquisitionDataTools.FindEndOfSignalIndexForward(singlePulseTrace.Samples, noiseFloor));
                            }

                            // An index of 0 or below is cached as negative infinity, so the trace
                            // is not searched again.
                            if (endOfRbsIndex > 0)
                            {
                                newEndOfRbsPosition = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singlePulseTrace.AcquisitionDatas[0].ConvertSampleIndexToTraceTime(endOfRbsIndex));
                                multiPulseAnalysis.SinglePulseTraceInfoStore.Set(singlePulseTrace, newEndOfRbsPosition);
                            }
                            else
                            {
                                multiPulseAnalysis.SinglePulseTraceInfoStore.Set(singlePulseTrace, Double.NegativeInfinity);
                            }
                        }

                        if (!Double.IsNegativeInfinity(newEndOfRbsPosition) && !Double.IsNaN(newEndOfRbsPosition))
                        {
                            // The entry is overwritten only by a strictly farther end; on a tie,
                            // the earlier trace is kept.
                            if (Double.IsNaN(endOfLink.EndOfRbsPosition) || newEndOfRbsPosition > endOfLink.EndOfRbsPosition)
                            {
                                endOfLink.EndOfRbsPosition = newEndOfRbsPosition;
                                endOfLink.EndOfRbsTrace = singlePulseTrace;
                                endOfLink.RmsNoiseLevel = singlePulseTrace.RmsNoise;
                            }
                        }

                        // The tolerance grows to twice the widest pulse width among examined
                        // traces, including cached traces that gave no end.
                        endOfLink.EndOfRbsPositionTolerance = DspTools.Max(endOfLink.EndOfRbsPositionTolerance,
                            singlePulseTrace.PulseWidth * 2.0);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the special-case checks in a fixed order and stops at the first one that reports a
        /// change. Each check receives the current candidate by ref and may move it. The mirror and
        /// splice-in-tailing checks are skipped for consolidated measurements.
        /// </summary>
        private OlmPhysicalEvent CheckEndOfLinkSpecialCases(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis, OlmPhysicalEvent lastRealOlmEvent, string modelName)
        {
            bool result = false;

            if ((!result) && (!olmMeasurement.IsMeasurementType("OtdrConsolidated")))
            {
                result = CheckMirrorEnd(singlePulseTraces, multiPulseAnalysis, ref lastRealOlmEvent);
            }
            if (!result)
            {
                result = CheckSmallNoisyEventEndAfterStrongEvent(singlePulseTraces, multiPulseAnalysis, ref lastRealOlmEvent);
            }
            if (!result)
            {
                result = CheckSmallEventsInRBSEcho(singlePulseTraces, multiPulseAnalysis.MultiPulseEventTable, ref lastRealOlmEvent);
            }
            if (!result)
            {
                result = CheckStairEffectOfLargeMergedPulse(singlePulseTraces, multiPulseAnalysis.MultiPulseEventTable, ref lastRealOlmEvent);
            }
            if (!result && !olmMeasurement.IsMeasurementType("OtdrConsolidated"))
            {
                result = CheckSpliceInEndOfFiberTailing(singlePulseTraces, multiPulseAnalysis, ref lastRealOlmEvent, false);
            }

            return lastRealOlmEvent;
        }

        /// <summary>
        /// Active only on units whose model name starts with one listed prefix and whose
        /// measurement has a Line. It looks for the first event in table order that is saturated,
        /// reflects above -25, lies past CursorA 0, and has a grouped loss above 8 or NaN. Because
        /// it scans from the start, it can move the end to before the candidate.
        /// </summary>
        private bool CheckMirrorEnd(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis, ref OlmPhysicalEvent lastRealOlmEvent)
        {
            double reflectanceLimit = -25.0;
            bool isFor7000OpticalReturnAdjustedUnit = false;
            if (multiPulseAnalysis.OlmMeasurement != null && multiPulseAnalysis.OlmMeasurement.Line != null && multiPulseAnalysis.OlmMeasurement.UnitA != null &&
                multiPulseAnalysis.OlmMeasurement.UnitA.ModelName.StartsWith("OTH-7000"))
            {
                isFor7000OpticalReturnAdjustedUnit = true;
            }

            // Get the launch event
            OlmPhysicalEvent launchEvent = multiPulseAnalysis.GetLaunchEvent();

            // Get the MuliPulseEventAttribute of the last event.
            MultiPulseEventAttribute olmAttribute = lastRealOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

            OlmPhysicalEventCollection olmEvents = multiPulseAnalysis.MultiPulseEventTable;

            // Check the reflectance of all the events in the trace.
            foreach (OlmPhysicalEvent olmEvent in olmEvents)
            {
                if (isFor7000OpticalReturnAdjustedUnit)
                {
                    double groupLoss = multiPulseAnalysis.GetGroupLoss(olmEvent);

                    if (olmEvent.PhysicalEvent.CursorA > 0 && olmEvent.PhysicalEvent.Reflectance > reflectanceLimit
                        && (olmEvent.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated)
                    {
                        if (groupLoss > 8 || Double.IsNaN(groupLoss))
                        {
                            lastRealOlmEvent = olmEvent;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Handles a weak end candidate that follows a strong event, and steps back to a more
        /// credible event. Weak means less than 6 above the noise of its previous RBS, with peak
        /// SNR under 5 and an unsaturated or NaN peak.
        /// </summary>
        private bool CheckSmallNoisyEventEndAfterStrongEvent(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis, ref OlmPhysicalEvent lastRealOlmEvent)
        {
            // Get the launch event
            OlmPhysicalEvent launchEvent = multiPulseAnalysis.GetLaunchEvent();
            if (launchEvent == null)
            {
                return false;
            }
            
            //Get the MuliPulseEventAttribute of the last event.
            MultiPulseEventAttribute olmAttribute = lastRealOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

            if (lastRealOlmEvent.PhysicalEvent.CurveLevel < olmAttribute.PreviousRbs.NoiseLevel + 6.0 && olmAttribute.PeakSnr < 5.0)
            {
                if (olmAttribute.PeakPower < olmAttribute.PeakTrace.SaturationLevel || Double.IsNaN(olmAttribute.PeakPower))
                {
                    OlmPhysicalEvent strongEvent = null;
                    int eventIndex = multiPulseAnalysis.MultiPulseEventTable.IndexOf(lastRealOlmEvent);
                    // Finds the nearest earlier non-echo strong event. Because && binds tighter
                    // than ||, strong means reflectance above -30, or a curve level more than 4
                    // under the launch event together with a loss above 5.
                    for (int i = eventIndex - 1; i >= 0; --i)
                    {
                        OlmPhysicalEvent olmEvent = multiPulseAnalysis.MultiPulseEventTable[i];
                        MultiPulseEventAttribute olmEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

                        if (MultiPulseEchoFinder.IsTaggedAsAnEcho(olmEvent.PhysicalEvent))
                        {
                            continue;
                        }

                        if (olmEvent.PhysicalEvent.Reflectance > -30.0
                            || launchEvent.PhysicalEvent.CurveLevel - olmEvent.PhysicalEvent.CurveLevel > 4.0
                                && olmEvent.PhysicalEvent.Loss > 5.0)
                        {
                            strongEvent = olmEvent;
                            break;
                        }
                    }

                    if (strongEvent != null)
                    {
                        // The move happens only when the candidate is within 2.4 of noise, or
                        // starts within 10 pulse resolutions after the strong event's CursorB.
                        // Example: CursorB 1000 and resolution 5 make a candidate at 1040 qualify.
                        if (lastRealOlmEvent.PhysicalEvent.CurveLevel < olmAttribute.PreviousRbs.NoiseLevel + 2.4
                            || lastRealOlmEvent.PhysicalEvent.Position <
                            strongEvent.PhysicalEvent.CursorB + 10.0 * olmAttribute.PulseResolution)
                        {
                            int strongEventIndex = multiPulseAnalysis.MultiPulseEventTable.IndexOf(strongEvent);
                            // Walks back from the candidate to the strong event and takes the
                            // first non-echo event that is the strong event itself, has a peak SNR
                            // of at least 5, or is both 2.4 above noise and beyond that window.
                            // Reaching the strong event always ends the walk with a result.
                            for (int i = eventIndex; i >= strongEventIndex; --i)
                            {
                                OlmPhysicalEvent olmEvent = multiPulseAnalysis.MultiPulseEventTable[i];
                                MultiPulseEventAttribute olmEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

                                if (MultiPulseEchoFinder.IsTaggedAsAnEcho(olmEvent.PhysicalEvent))
                                {
                                    continue;
                                }

                                if (ReferenceEquals(olmEvent, strongEvent) ||
                                    olmEventAttribute.PeakSnr >= 5.0 ||
                                    (olmEvent.PhysicalEvent.CurveLevel >= olmEventAttribute.PreviousRbs.NoiseLevel + 2.4
                                    && olmEvent.PhysicalEvent.Position >=
                                    strongEvent.PhysicalEvent.CursorB + 10.0 * olmEventAttribute.PulseResolution))
                                {
                                    lastRealOlmEvent = olmEvent;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// Decides whether the candidate's shape in one trace looks unlike a splice. It returns
        /// true when the event cannot be matched within twice its tolerance, or when the steepest
        /// drop is not both large and fast. It returns false when both splice criteria hold, or
        /// when the window would read before the first sample.
        /// </summary>
        private bool TestShapeCriteriaForSpliceInTailing(OlmPhysicalEvent lastRealOlmEvent)
        {
            MultiPulseEventAttribute multiPulseEventAttribute = lastRealOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            if (multiPulseEventAttribute == null)
            {
                return false;
            }

            // Uses the trace of the RBS before the event first, and falls back to the detection
            // trace.
            SinglePulseTrace detectedTrace = multiPulseEventAttribute.PreviousRbs.Trace;
            if (detectedTrace == null)
            {
                detectedTrace = multiPulseEventAttribute.DetectionTrace;
            }
            if (detectedTrace == null)
            {
                return false;
            }

            PhysicalEvent eventInTrace = MultiPulseEventMatching.FindMatchingEventAndSub(lastRealOlmEvent, detectedTrace).physicalEvent;

            //null event means that the does not exist in the RBS, shape tests failed -> stop testing
            if (eventInTrace == null || (Math.Abs(eventInTrace.CursorA - lastRealOlmEvent.PhysicalEvent.CursorA) > 2 * lastRealOlmEvent.PositionTolerance))
            {
                return true;
            }


            AcquisitionData acquisitionData = detectedTrace.AcquisitionDatas[0];
            // The strongly smoothed trace is not comparable, cutoff frequency must also be removed.
            double tau = 1.0 / (2 * Math.PI * acquisitionData.Bandwidth);

            // The max slope is also no narrower than the constraints introduced by bandwidth.
            int maxSlopeSmoothFactor = Math.Max((int)Math.Floor(Math.Max(tau, detectedTrace.Pulse) / acquisitionData.DeltaT / 2 + 0.5), 1);

            // Approximate length of tail in fiber
            double typicalTailLength = 2.17 / tau * acquisitionData.DeltaT;

            // Choose a minimum loss for a splice for criteria 2.
            double loss = lastRealOlmEvent.PhysicalEvent.Loss;
            if (Double.IsNaN(loss) || ((!Double.IsNaN(multiPulseEventAttribute.EstimatedLoss)) &&
                                       ((lastRealOlmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem)==EventStatus.HasLaunchLevelProblem)))
            {
                loss = multiPulseEventAttribute.EstimatedLoss;
            }
            if (Double.IsNaN(loss))
            {
                loss = 3.0;
            }

            // An acceptable max slope should be within a splice distance.
            int minSlopeSmoothFactor = (int)Math.Floor(1.2 * loss / typicalTailLength / 2 + 0.5);

            // Example: with tau below Pulse and Pulse equal to 4 DeltaT, maxSlopeSmoothFactor is
            // floor(2 + 0.5) = 2. With the fallback loss of 3 and a typicalTailLength of 0.5,
            // minSlopeSmoothFactor is floor(3.6 + 0.5) = 4.
            double[] samples = detectedTrace.Samples;
            // The search runs from CursorA to CursorB of the matched event, clamped so that i
            // minus and plus maxSlopeSmoothFactor stay inside the array.
            int searchStartIndex = Math.Max(detectedTrace.ConvertPositionToSampleIndex(eventInTrace.CursorA), maxSlopeSmoothFactor);
            int searchEndIndex = Math.Min(detectedTrace.ConvertPositionToSampleIndex(eventInTrace.CursorB), samples.Length - 1 - maxSlopeSmoothFactor);

            // Compute the average slope at cursor A.
            double minSlope = Double.MaxValue;
            double maxSlope = Double.MinValue;

            int maxSlopeIndex = searchStartIndex;

            double cutoffLevel = detectedTrace.RmsNoise + 1.0;
            
            // Search the maximum slope.
            for (int i = searchStartIndex; i < searchEndIndex; ++i)
            {
                // Drop per sample across 2*maxSlopeSmoothFactor samples. The far sample is clipped
                // to 1 above noise, so dips into noise do not count as slope.
                double slope = (samples[i - maxSlopeSmoothFactor] - Math.Max(samples[i + maxSlopeSmoothFactor], cutoffLevel)) / (2 * maxSlopeSmoothFactor);
                if (slope > maxSlope)
                {
                    maxSlope = slope;
                    maxSlopeIndex = i;
                }
                if (slope < minSlope)
                {
                    minSlope = slope;
                }
            }
            if (maxSlopeIndex - minSlopeSmoothFactor < 0)
            {
                return false; // failed because we would read outside of the samples.
            }

            // Total drop across the wider, loss-sized window centred on the steepest point, with
            // the far side clipped at noise. It counts as splice-like when it exceeds 70% of the
            // loss while the steepest slope exceeds half the typical tail length.
            double maxFlatSlope = samples[maxSlopeIndex - minSlopeSmoothFactor] - Math.Max(samples[maxSlopeIndex + minSlopeSmoothFactor], detectedTrace.RmsNoise);
            if (maxFlatSlope > 0.7 * loss && maxSlope > 0.5 * typicalTailLength)  // Only issue with this is that typical tail length might be way to strict for low PW traces......
            {
                return false; // Failed both splice criteria
            }
            return true;
        }

        /// <summary>
        /// Steps the end candidate backward past events that sit in the end-of-fiber tailing, and
        /// returns true only if the candidate changed. It runs when the caller enforces it, for
        /// short-link close-event measurements, on listed model names, or on units of the
        /// OtdrConsolidated family.
        /// </summary>
        private bool CheckSpliceInEndOfFiberTailing(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis, ref OlmPhysicalEvent lastRealOlmEvent, bool enforceCheck)
        {
            bool ignoreSmallEventsTieToSpliceInTailing = false;
            bool tailingDetectionEnabled = false;
            bool otdrConsolidated = false;
            
            Module7000DInformation moduleInfo = olmMeasurement.UnitA as Module7000DInformation;
            if (moduleInfo != null)
            {
                string modelName = moduleInfo.ModelName;
                otdrConsolidated = moduleInfo.ModelName.Contains("735D");
                tailingDetectionEnabled = modelName.Contains("OTH-7000");
            }

            // The family test uses OtdrFamily, which is separate from the model-name flags above.
            ignoreSmallEventsTieToSpliceInTailing = moduleInfo != null && moduleInfo.OtdrFamily == ModuleFamily.OtdrConsolidated;

            enforceCheck |= OlmAnalysis.IsShortLinkCloseEventsMeasurement(olmMeasurement) | tailingDetectionEnabled | otdrConsolidated;

            if (!enforceCheck && !ignoreSmallEventsTieToSpliceInTailing)
            {
                return false;
            }

            MultiPulseEventAttribute multiPulseEventAttribute = lastRealOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            if (multiPulseEventAttribute == null)
            {
                return false;
            }

            // No splice in tailing if pulse width >= 110ns -> Should avoid problems with pulse widths like 82ns typical to FTB-735D.
            if (multiPulseEventAttribute.DetectionTrace != null && multiPulseEventAttribute.DetectionTrace.Pulse > 110.0e-9)
            {
                return false;
            }

            bool eventOutsideNoiseFound = false;

            // Start from the last event and go back to the first event that is not a splice in the tailing
            for (int i = multiPulseAnalysis.MultiPulseEventTable.Count - 1; i > 0; --i)
            {
                // Index 0 is never examined. Events after the candidate are skipped, so the first
                // event examined is the candidate itself.
                OlmPhysicalEvent olmEvent = multiPulseAnalysis.MultiPulseEventTable[i];
                if (olmEvent.PhysicalEvent.Position > lastRealOlmEvent.PhysicalEvent.Position)
                {
                    // No event after the EOF event to check, just look for other acceptation rule.
                    continue;
                }

                bool unitWithTailingDetection = false;
                // For the consolidated family, the test is enabled per event only when that
                // event's detection trace has one particular TzCode value.
                if (ignoreSmallEventsTieToSpliceInTailing)
                {
                    MultiPulseEventAttribute multiPulseEventAttributeOfOlmEvent = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (multiPulseEventAttributeOfOlmEvent != null  && multiPulseEventAttributeOfOlmEvent.DetectionTrace != null && 
                        multiPulseEventAttributeOfOlmEvent.DetectionTrace.AcquisitionDatas[0].TzCode == 33)
                    {
                        unitWithTailingDetection = true;
                    }
                }

                eventOutsideNoiseFound = false;
                // eventOutsideNoiseFound becomes true only when every gate passes and the tailing
                // signature marks the event's CursorA sample. Any failed gate stops the walk at
                // this event.
                if (unitWithTailingDetection || enforceCheck)
                {
                    multiPulseEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

                    // Since this algorithm applies to single trace modules, onlt the single DetectionTrace is used.
                    if (multiPulseEventAttribute.DetectionTrace.Pulse < 110.0e-9)
                    {
                        // Event must beyond noise, only test events below noise floor
                        if (multiPulseEventAttribute.PeakSnr < 8.0 || Double.IsNaN(multiPulseEventAttribute.PeakSnr)
                            || (multiPulseEventAttribute.PeakPosition - olmEvent.PhysicalEvent.Position) <
                            multiPulseEventAttribute.DetectionTrace.PulseWidth / 5.0)
                        {
                            // Use condition if the event is not saturated and spliceloss is big enough to be typical
                            if (Double.IsNaN(multiPulseEventAttribute.PeakPower) ||
                                (multiPulseEventAttribute.PeakPower < multiPulseEventAttribute.PeakTrace.SaturationLevel &&
                                 (olmEvent.PhysicalEvent.Type == EventType.NegativeSplice ||
                                  multiPulseEventAttribute.PeakPower < multiPulseEventAttribute.EstimatedCurveLevel + 4.0 ||
                                  Double.IsNaN(multiPulseEventAttribute.EstimatedCurveLevel))))
                            {

                                // The shape test is applied to lastRealOlmEvent, the candidate
                                // passed in, for every examined event.
                                if (TestShapeCriteriaForSpliceInTailing(lastRealOlmEvent))
                                {
                                    AcquisitionData acquisitionData = multiPulseEventAttribute.DetectionTrace.AcquisitionDatas[0];
                                    int eventIndexInTrace = multiPulseEventAttribute.DetectionTrace.ConvertPositionToSampleIndex(olmEvent.PhysicalEvent.CursorA);
                                    double eventPosition = eventIndexInTrace * acquisitionData.DeltaT + acquisitionData.RangeStart;
                                    bool[] signatureTailing = IdentifyTailingSignature(multiPulseEventAttribute.DetectionTrace);
                                    eventOutsideNoiseFound = signatureTailing[eventIndexInTrace];

                                }
                            }
                        }
                    }
                }
                // The first event not in tailing becomes the end. The broadband path uses the
                // returned flag to discard a loss candidate that had to be moved.
                if (!eventOutsideNoiseFound)
                {
                    // Modify the end of link event to the use this peak instead
                    bool changed = !ReferenceEquals(lastRealOlmEvent, olmEvent);
                    lastRealOlmEvent = olmEvent;
                    return changed;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Tells whether a splice-like event is only an artifact of the tailing after a strong
        /// earlier event. Events with a clean previous fit are treated as real. Otherwise the event
        /// is matched in its detection trace, shape and slope tests decide whether the tailing
        /// signature is consulted, and the signature at the event's sample is the answer.
        /// </summary>
        internal static bool CheckIfSpliceIsInStrongEventTailing(OlmPhysicalEvent olmEvent)
        {
            if (olmEvent == null || olmEvent.PhysicalEvent == null)
            {
                return false;
            }

            MultiPulseEventAttribute multiPulseEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            
            // Continue only if the previous RBS has been found
            if (multiPulseEventAttribute == null || multiPulseEventAttribute.PreviousRbs.Trace == null)
            {
                return false;
            }

            // A well-fitted previous RBS (RMS error under 0.1 with more than three crossings)
            // marks a real event, unless the fit used the mean level with no matches.
            if (multiPulseEventAttribute.PreviousRbs.Lsa != null && multiPulseEventAttribute.PreviousRbs.Lsa.RmsError < 0.1
                                  && multiPulseEventAttribute.PreviousRbs.Lsa.Crossings > 3)
            {
                if (!multiPulseEventAttribute.PreviousRbs.Lsa.UseMeanLevel || multiPulseEventAttribute.MatchingCount > 0)
                {
                    return false;
                }
            }

            EventType eventType = olmEvent.PhysicalEvent.Type;
            PhysicalEvent matchingEvent = null;

            bool performStep2 = false;
            bool performStep3 = false;

            if (multiPulseEventAttribute.DetectionTrace != null)
            {
                foreach (PhysicalEvent physicalEvent in multiPulseEventAttribute.DetectionTrace.PhysicalEvents)
                {
                    // Exact match on CursorA. Step 2 is enabled when the preceding detection-trace
                    // event is saturated, or reaches saturation with its level or peak. Step 3 is
                    // enabled when that event lost more than 12, or sits more than 15 above this
                    // event.
                    if (physicalEvent.CursorA == olmEvent.PhysicalEvent.CursorA)
                    {
                        // precise matching 
                        matchingEvent = physicalEvent;
                        eventType = physicalEvent.Type;
                        // Perform the shape test only if the eventual previous event has been triggered
                        // in noise or is saturated
                        int eventIndex = multiPulseEventAttribute.DetectionTrace.PhysicalEvents.IndexOf(physicalEvent);
                        if (eventIndex > 0)
                        {
                            PhysicalEvent previousEvent = multiPulseEventAttribute.DetectionTrace.PhysicalEvents[eventIndex - 1];
                            performStep2 = (previousEvent.Status & EventStatus.Saturated) == EventStatus.Saturated
                                           || previousEvent.CurveLevel > multiPulseEventAttribute.DetectionTrace.SaturationLevel
                                           || (previousEvent.CurveLevel + previousEvent.PeakReflectionToRbs >
                                                multiPulseEventAttribute.DetectionTrace.SaturationLevel);

                            performStep3 = previousEvent.Loss > 12.0
                                           || previousEvent.CurveLevel - olmEvent.PhysicalEvent.CurveLevel >
                                           15.0;
                        }
                        break;
                    }

                    // fuzzy matching
                    foreach (SubEvent subEvent in physicalEvent.SubEvents)
                    {
                        // A fuzzy match on a sub-event position builds a synthetic event from the
                        // sub-event's start and the parent's end. Step 2 then comes from the
                        // parent or any earlier sub-event being saturated, and step 3 stays false.
                        if (subEvent.Position == olmEvent.PhysicalEvent.CursorA)
                        {
                            matchingEvent = new PhysicalEvent();
                            matchingEvent.CursorA = subEvent.Position;
                            matchingEvent.CursorB = physicalEvent.CursorB;
                            matchingEvent.CursorBIndex = physicalEvent.CursorBIndex;
                            matchingEvent.CursorAIndex = multiPulseEventAttribute.DetectionTrace.ConvertPositionToSampleIndex(
                                subEvent.Position);
                            matchingEvent.Type = subEvent.Type;

                            eventType = subEvent.Type;

                            performStep2 = ((physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated
                                            || physicalEvent.CurveLevel >
                                            multiPulseEventAttribute.DetectionTrace.SaturationLevel
                                            || (physicalEvent.CurveLevel + physicalEvent.PeakReflectionToRbs >
                                                 multiPulseEventAttribute.DetectionTrace.SaturationLevel));
                            
                            //Search the previous subevents
                            int parentEventIndex = physicalEvent.SubEvents.IndexOf(subEvent);
                            for (int i = 0; i < parentEventIndex && !performStep2; ++i)
                            {
                                SubEvent parentSubEvent = physicalEvent.SubEvents[i];
                                performStep2 = (parentSubEvent.Status & EventStatus.Saturated) == EventStatus.Saturated;
                            }
                            break;
                        }
                    }
                }
            }

            // A long fit (more than 10 crossings) whose RMS error is under the local noise level
            // also counts as a real event.
            if (multiPulseEventAttribute.PreviousRbs.Lsa != null && matchingEvent != null && multiPulseEventAttribute.PreviousRbs.Lsa.Crossings > 10
                && multiPulseEventAttribute.PreviousRbs.Lsa.RmsError < TraceLayerForAnalysis.GetNoiseLevelAtIndex(matchingEvent.CursorAIndex, multiPulseEventAttribute.DetectionTrace, 2.0))
            {
                return false;
            }

            bool shapeCriteriaOk = true;
            bool slopeCriteriaOk = false;

            // shapeCriteriaOk stays true when no match exists. It becomes false for a matched
            // event that is not a negative splice, or that lies within one pulse width of the
            // start.
            if (matchingEvent != null)
            {
                if (matchingEvent.Type == EventType.NegativeSplice && matchingEvent.CursorA > multiPulseEventAttribute.DetectionTrace.PulseWidth)
                {
                    double endOfSplice = CorrectEndOfSpliceNearNoise(matchingEvent, multiPulseEventAttribute.DetectionTrace);
                    // A tailing-like splice is either long (more than three pulse widths after its
                    // end is corrected near noise) or starts within 5 of noise. It must also be
                    // preceded by no fit, or by a fit shorter than eight pulse widths.
                    shapeCriteriaOk = (endOfSplice - matchingEvent.CursorA > 3.0 * multiPulseEventAttribute.DetectionTrace.PulseWidth
                                       || multiPulseEventAttribute.EstimatedCurveLevel < multiPulseEventAttribute.DetectionTrace.RmsNoise + 5.0)
                                      && (multiPulseEventAttribute.PreviousRbs.Lsa == null
                                          || multiPulseEventAttribute.PreviousRbs.Lsa.FitLength < 8.0 * multiPulseEventAttribute.DetectionTrace.PulseWidth);

                    AcquisitionData acquisitionData = multiPulseEventAttribute.DetectionTrace.AcquisitionDatas[0];
                    if (!shapeCriteriaOk && matchingEvent.CurveLevel > multiPulseEventAttribute.DetectionTrace.RmsNoise + 3.0
                        && olmEvent.PhysicalEvent.Loss > 0.0 && olmEvent.PhysicalEvent.Loss < 2.0)
                    {
                        double[] samples = multiPulseEventAttribute.DetectionTrace.Samples;
                        // For small splices (loss between 0 and 2) well above noise that failed
                        // the shape test, finds the largest drop over dropWidth samples. Example:
                        // loss 1.5 and a tau of 10 samples give 0.15 per sample, so dropWidth is
                        // 10, and the slope test passes when the drop is under 0.9.
                        double tau = 1.0 / (2 * Math.PI * acquisitionData.Bandwidth);
                        double tauInSamples = tau / acquisitionData.DeltaT;
                        double maxTailingDropPerSample = 1.5 / tauInSamples;
                        double maxDrop = 0.0;
                        int maxDropIndex = 0;
                        int dropWidth = (int)Math.Max(2.0, Math.Round(olmEvent.PhysicalEvent.Loss / maxTailingDropPerSample));
                        for (int i = matchingEvent.CursorAIndex; i <= matchingEvent.CursorBIndex; ++i)
                        {
                            double drop = (samples[i] - samples[i + dropWidth]) / dropWidth;
                            if (drop > maxDrop)
                            {
                                maxDrop = drop;
                                maxDropIndex = i;
                            }
                        }
                        slopeCriteriaOk = maxDrop * dropWidth < 0.6 * olmEvent.PhysicalEvent.Loss;
                    }
                }
                else
                {
                    shapeCriteriaOk = false;
                }
            }

            // The signature is checked directly when step 2 and the shape test both point to
            // tailing. When exactly one holds and step 3 or the slope test supports it, the
            // tailing margin of the previous fit decides. The limit is 7 for fits under half a
            // pulse width when step 2 or 3 holds, and 6 otherwise.
            bool checkTailingSignature = performStep2 && shapeCriteriaOk;
            if ((performStep2 ^ shapeCriteriaOk) && (performStep3 || slopeCriteriaOk))
            {
                double fitStart;
                double fitEnd;
                double fitLength;
                if (multiPulseEventAttribute.PreviousRbs.Lsa != null)
                {
                    fitStart = multiPulseEventAttribute.PreviousRbs.Lsa.StartPosition;
                    fitEnd = multiPulseEventAttribute.PreviousRbs.Lsa.EndPosition;
                    fitLength = multiPulseEventAttribute.PreviousRbs.Lsa.FitLength;
                }
                else
                {
                    fitStart = olmEvent.PhysicalEvent.SubCursorA;
                    fitEnd = olmEvent.PhysicalEvent.CursorA;
                    fitLength = fitEnd - fitStart;
                }
                double tailingMargin = MultiPulseEventCharacterization.GetSmallestDataToTailingMargin(multiPulseEventAttribute.PreviousRbs.Trace, fitStart, fitEnd, true);
                if ((performStep3 || performStep2) && fitLength < multiPulseEventAttribute.DetectionTrace.PulseWidth / 2.0)
                {
                    checkTailingSignature = tailingMargin < 7.0;
                }
                else
                {
                    checkTailingSignature = tailingMargin < 6.0;
                }
            }

            if (checkTailingSignature)
            {
                // Same gating as in CheckSpliceInEndOfFiberTailing: a low or NaN peak SNR, or a
                // peak near the event start, and an unsaturated peak that is a negative splice,
                // within 4 of the curve level, or NaN. A trace without summed samples gives false.
                if (multiPulseEventAttribute.PeakSnr < 8.0 || Double.IsNaN(multiPulseEventAttribute.PeakSnr)
                    || (multiPulseEventAttribute.PeakPosition - olmEvent.PhysicalEvent.Position)
                    < multiPulseEventAttribute.DetectionTrace.PulseWidth / 5.0)
                {
                    // Use condition if the event is not saturated and spliceloss is big enough to be typical
                    if (Double.IsNaN(multiPulseEventAttribute.PeakPower) ||
                        (multiPulseEventAttribute.PeakPower < multiPulseEventAttribute.PeakTrace.SaturationLevel &&
                         (eventType == EventType.NegativeSplice ||
                          multiPulseEventAttribute.PeakPower < multiPulseEventAttribute.EstimatedCurveLevel + 4.0 ||
                          Double.IsNaN(multiPulseEventAttribute.EstimatedCurveLevel))))
                    {
                        if (multiPulseEventAttribute.DetectionTrace.AcquisitionDatas[0].SummedSamples != null)
                        {
                            AcquisitionData acquisitionData = multiPulseEventAttribute.DetectionTrace.AcquisitionDatas[0];
                            int eventIndexInTrace = multiPulseEventAttribute.DetectionTrace.ConvertPositionToSampleIndex(olmEvent.PhysicalEvent.CursorA);
                            double eventPosition = eventIndexInTrace * acquisitionData.DeltaT + acquisitionData.RangeStart;
                            bool[] signatureTailing = IdentifyTailingSignature(multiPulseEventAttribute.DetectionTrace);
                            return signatureTailing[eventIndexInTrace];
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Pulls CursorB back when a splice starts more than 4.8 above noise, ends less than 2.4
        /// above noise, and spans more than three pulse widths. The new end is placed at the last
        /// run of three samples above 2.4.
        /// </summary>
        private static double CorrectEndOfSpliceNearNoise(PhysicalEvent physicalEvent, SinglePulseTrace trace)
        {
            double endOfSplice = physicalEvent.CursorB;
            double highLevel = trace.RmsNoise + 4.8;
            double lowLevel = trace.RmsNoise + 2.4;
            double endLevel = DspTools.Mean(trace.Samples, physicalEvent.CursorBIndex - 3, physicalEvent.CursorBIndex + 1);
            if (physicalEvent.CurveLevel > highLevel && endLevel < lowLevel && physicalEvent.CursorB - physicalEvent.CursorA > 3.0 * trace.PulseWidth)
            {
                int count = 0;
                int index = physicalEvent.CursorBIndex;
                // Scans backward for three consecutive samples above lowLevel. When the run is at
                // k, k-1 and k-2, the loop exits with index k-3, so index + count gives k, the
                // highest sample of the run.
                for (; index >= physicalEvent.CursorAIndex && count < 3; --index)
                {
                    if (trace.Samples[index] > lowLevel)
                    {
                        ++count;
                    }
                    else
                    {
                        count = 0;
                    }
                }
                if (count >= 3)
                {
                    endOfSplice = trace.ConvertSampleIndexToPosition(index + count);
                }
            }
            return endOfSplice;
        }

        /// <summary>
        /// Same computation as the internal overload, exposing the filtered samples and slope
        /// alongside the signature.
        /// </summary>
        public static bool[] IdentifyTailingSignature_ForDevelopment(SinglePulseTrace singlePulseTrace, out float[] filteredSamples, out double[] filteredSlope)
        {
            return IdentifyTailingSignature(singlePulseTrace, out filteredSamples, out filteredSlope);
        }

        internal static bool[] IdentifyTailingSignature(SinglePulseTrace singlePulseTrace)
        {
            float[] filteredSamples;
            double[] filteredSlope;
            return IdentifyTailingSignature(singlePulseTrace, out filteredSamples, out filteredSlope);
        }

        /// <summary>
        /// Marks, for each sample of the trace from its range start, whether it belongs to a
        /// tailing. A tailing is a run where the smoothed dB level falls with a slope between the
        /// one-sided limit and a third of the noise slope, together with the gaps between such runs
        /// and the early noise that follows them.
        /// </summary>
        internal static bool[] IdentifyTailingSignature(SinglePulseTrace singlePulseTrace, out float[] filteredSamples, out double[] filteredSlope)
        {
            AcquisitionData acquisitionData = singlePulseTrace.AcquisitionDatas[0];
            int startIndex = acquisitionData.ConvertTraceTimeToSampleIndex(acquisitionData.RangeStart);
            int pulseWidthInSamples = singlePulseTrace.ConvertPositionToSampleIndex(singlePulseTrace.PulseWidth) - singlePulseTrace.ConvertPositionToSampleIndex(0.0);
            double tau = 1.0 / (2 * Math.PI * acquisitionData.Bandwidth);
            PhysicalFiberCharacteristics fiberCharacteristics = singlePulseTrace.FirstPhysicalFiberCharacteristics;
            double tauDistance = fiberCharacteristics.ConvertTimeOfFlightToDistance(tau);
            // tau is the bandwidth time constant, 1/(2πB), converted to distance and then to
            // samples, with a minimum of 2.
            int tauInSamples = Math.Max(2, singlePulseTrace.ConvertPositionToSampleIndex(tauDistance) - singlePulseTrace.ConvertPositionToSampleIndex(0.0));

            // Smooth the linear samples
            float[] samples = new float[acquisitionData.SummedSamples.Length - startIndex];
            // Smoothing runs on the linear summed samples: a centred mean over 2 tau, then a
            // sliding median over two pulse widths, then another mean over half a pulse width when
            // the pulse spans more than 3 samples.
            DspTools.MeanSlidingCentered(acquisitionData.SummedSamples, startIndex, samples.Length, 2 * tauInSamples, samples);
            float[] medianSamples = new float[samples.Length];
            DspTools.FastMedianSliding(samples, 0, samples.Length, 2 * pulseWidthInSamples, medianSamples);
            samples = medianSamples;
            if (pulseWidthInSamples > 3)
            {
                float[] smoothedSamples = new float[samples.Length];
                DspTools.MeanSlidingCentered(medianSamples, 0, samples.Length, pulseWidthInSamples / 2, smoothedSamples);
                samples = smoothedSamples;
            }

            // Convert to dB
            for (int i = 0; i < samples.Length; ++i)
            {
                // The 1e-10 floor keeps the logarithm finite, so the lowest possible value is
                // 5*log10(1e-10) = -50.
                samples[i] = (float)(5.0 * Math.Log10(Math.Max(1e-10, samples[i] * acquisitionData.NormalizationFactor)));
            }
            filteredSamples = samples;

            // Compute the slope
            int halfSlopeWidth = Math.Max(1, pulseWidthInSamples / 2);
            // Centred difference over 2*halfSlopeWidth samples, divided by the matching distance,
            // so the slope is positive when the level falls. The half-widths at each edge copy the
            // nearest computed slope.
            double slopeDistance = singlePulseTrace.ConvertSampleIndexToPosition(halfSlopeWidth) - singlePulseTrace.ConvertSampleIndexToPosition(-halfSlopeWidth);
            double[] slope = new double[samples.Length];
            int slopeEndIndex = samples.Length - halfSlopeWidth;
            for (int i = halfSlopeWidth; i < slopeEndIndex; ++i)
            {
                slope[i] = (samples[i - halfSlopeWidth] - samples[i + halfSlopeWidth]) / slopeDistance;
            }
            for (int i = 0; i < halfSlopeWidth; ++i)
            {
                slope[i] = slope[halfSlopeWidth];
                slope[i + samples.Length - halfSlopeWidth] = slope[samples.Length - halfSlopeWidth - 1];
            }

            // Smooth the slope
            if (pulseWidthInSamples > 3)
            {
                double[] smoothedSlope = new double[slope.Length];
                DspTools.MeanSlidingCentered(slope, 0, slope.Length, pulseWidthInSamples / 2, smoothedSlope);
                slope = smoothedSlope;
            }
            if (pulseWidthInSamples > 1)
            {
                double[] medianSlope = new double[slope.Length];
                DspTools.FastMedianSliding(slope, 0, samples.Length, pulseWidthInSamples, medianSlope);
                slope = medianSlope;
            }
            if (pulseWidthInSamples > 3)
            {
                double[] smoothedSlope = new double[slope.Length];
                DspTools.MeanSlidingCentered(slope, 0, slope.Length, pulseWidthInSamples / 2, smoothedSlope);
                slope = smoothedSlope;
            }
            filteredSlope = slope;

            int lastTailingIndex = 0;
            bool gapPending = false;
            bool inNoise = false;
            bool[] tailingSignature = new bool[slope.Length];
            // Example: a tau distance of 10 gives a noise slope of 5/ln10/10, about 0.217, so the
            // limits are about 0.072 and 0.0145.
            double noiseSlope = 5.0 / Math.Log(10.0) / singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(tau);
            double constraintMaxSlope = noiseSlope / 3.0;
            double constraintMinSlope = noiseSlope / 15.0;
            // 50% of typical attenuation, gives a slope tolerance of a few % needed and is very conservative when slope is close to 0dB/m
            double constraintMaxSlopeOneSide = singlePulseTrace.FirstPhysicalFiberCharacteristics.MaximumFiberAttenuation * 2.0;
            int minSlopeIndex = 0;
            int maxSlopeIndex = 0;
            bool fallDetected = false;
            bool slopeStarted = false;
            double tailLength = Double.NaN;
            bool riseDetected = false;
            bool plateauFound = false;
            bool gapFound = false;
            bool withinSlopeLimits = false;

            // The loop stops one sample short of the end because gapFound reads slope[i + 1].
            for (int i = 0; i < slope.Length - 1; ++i)
            {
                // Before the trace enters noise, maxSlopeIndex and minSlopeIndex track the latest
                // local maximum and minimum of the slope. riseDetected later compares i against
                // maxSlopeIndex.
                if (!inNoise)
                {
                    if (slope[i] >= slope[maxSlopeIndex])
                    {
                        maxSlopeIndex = i;
                        fallDetected = false;
                    }
                    else if (maxSlopeIndex > minSlopeIndex)
                    {
                        minSlopeIndex = i;
                    }
                    fallDetected |= slope[i] < 0.0;
                    if (slope[i] <= slope[minSlopeIndex])
                    {
                        minSlopeIndex = i;
                    }
                    else if (minSlopeIndex > maxSlopeIndex && slope[i] > 0.0)
                    {
                        maxSlopeIndex = i;
                    }
                }

                // inNoise latches on the first sample less than 1 above noise and is never reset.
                // From then on, only the level-and-distance rule below applies.
                if (samples[i] < singlePulseTrace.RmsNoise + 1.0)
                {
                    inNoise = true;
                }

                if (inNoise)
                {
                    // Noise samples count as tailing while they are under 3 above noise and within
                    // ten pulse widths of the last tailing sample.
                    if (samples[i] < singlePulseTrace.RmsNoise + 3.0 && i - lastTailingIndex < 10 * pulseWidthInSamples)
                    {
                        tailingSignature[i] = true;
                    }
                    else
                    {
                        tailingSignature[i] = false;
                    }
                }
                else
                {
                    // Once any slope reaches the minimum limit, slopeStarted stays on until a stop
                    // rule clears it.
                    if (slope[i] >= constraintMinSlope)
                    {
                        slopeStarted = true;
                    }

                    double levelAboveNoise = samples[i] - singlePulseTrace.RmsNoise;
                    double localSlope = slope[i];
                    // Applies only when the previous sample was within limits, the level is less
                    // than 8 above noise, and the slope is at or below the one-sided limit.
                    if (slopeStarted && withinSlopeLimits && levelAboveNoise < 8.0 && localSlope <= constraintMaxSlopeOneSide)
                    {
                        // Find the maximum value since we can have wide events which are separated from the tailing in the sigmoidal shape.
                        double peakSlope = localSlope;
                        int stopSearch = Math.Min(i + 2 * pulseWidthInSamples, slope.Length);
                        for (int j = i + 1; j < stopSearch; ++j)
                        {
                            peakSlope = Math.Max(slope[j], peakSlope);
                        }
                        if (peakSlope > constraintMaxSlopeOneSide)
                        {
                            localSlope = peakSlope;
                        }
                    }

                    // Within limits means above the one-sided attenuation bound and at most a
                    // third of the noise slope. gapFound is true when the next slope is not lower.
                    withinSlopeLimits = localSlope <= constraintMaxSlope && localSlope > constraintMaxSlopeOneSide;
                    riseDetected |= i > maxSlopeIndex;
                    gapFound = slope[i + 1] >= slope[i];
                    bool tailingCompensated = MultiPulseEventCharacterization.IsTailingCompensatedMultimodeTrace(singlePulseTrace);

                    // After a plateau, a sharp slope rise ahead while the level is more than 8
                    // above noise restarts the run. Example: 10 above noise gives a highSlopeLimit
                    // of 15/ln10*2*10^-2, about 0.13.
                    if (withinSlopeLimits && plateauFound && slopeStarted && riseDetected && gapFound)
                    {
                        levelAboveNoise = samples[i] - singlePulseTrace.RmsNoise;
                        if (levelAboveNoise > 8.0)
                        {
                            double lowSlope = slope[i];
                            double highSlope = slope[i];
                            int stopSearch = Math.Min(i + 2 * pulseWidthInSamples, slope.Length);
                            for (int j = i + 1; j < stopSearch; ++j)
                            {
                                lowSlope = Math.Min(slope[j], lowSlope);
                                highSlope = Math.Max(slope[j], highSlope);
                            }
                            double highSlopeLimit = 15.0 / Math.Log(10.0) * 2.0 * Math.Pow(10.0, singlePulseTrace.RmsNoise / 5.0) / Math.Pow(10.0, samples[i] / 5f);
                            if (lowSlope >= slope[i] && highSlope - slope[i] > 0.6 * slope[i] && highSlope > highSlopeLimit)
                            {
                                slopeStarted = false;
                            }
                        }
                        plateauFound = false;
                    }

                    // A tailing sample also fills the pending gap back to the last tailing sample
                    // and resets tailLength. It records a plateau when the next slope is lower.
                    if (withinSlopeLimits && slopeStarted && riseDetected)
                    {
                        if (gapPending && lastTailingIndex > 0)
                        {
                            for (int j = lastTailingIndex; j < i; ++j)
                            {
                                tailingSignature[j] = true;
                            }
                            gapPending = false;
                        }
                        tailingSignature[i] = true;
                        lastTailingIndex = i;
                        tailLength = Double.NaN;
                        plateauFound |= !gapFound;
                    }
                    else
                    {
                        if (Double.IsNaN(tailLength))
                        {
                            if (tailingCompensated)
                            {
                                // tailLength is fixed at the first sample of a gap, from the level
                                // above noise clamped to 2..6. Example: level 4 gives 3 + (4 - 2)
                                // = 5 pulse widths, level 6 gives 3, and level 2 gives 7;
                                // compensated traces add 2.
                                tailLength = 5 * pulseWidthInSamples + (4.0 - (Math.Min(6.0, Math.Max(2.0, levelAboveNoise)) - 2.0)) * pulseWidthInSamples;
                            }
                            else
                            {
                                tailLength = 3 * pulseWidthInSamples + (4.0 - (Math.Min(6.0, Math.Max(2.0, levelAboveNoise)) - 2.0)) * pulseWidthInSamples;
                            }
                        }
                        // A gap stays pending while the slope is at most the maximum, not below
                        // -0.1, and the gap is shorter than tailLength. The run ends when the gap
                        // expires, the slope drops under slopeLimit, noise was reached, or the
                        // level is high with a slope under the one-sided bound.
                        gapPending = slope[i] <= constraintMaxSlope && slope[i] > -0.1 && i - lastTailingIndex < tailLength;
                        double levelLimit = 10.0;
                        double slopeLimit = 0.0;
                        if (tailingCompensated)
                        {
                            levelLimit = 12.0;
                            slopeLimit = -0.05;
                        }
                        if (!gapPending || slope[i] < slopeLimit || inNoise || (levelAboveNoise > levelLimit && slope[i] < constraintMaxSlopeOneSide))
                        {
                            slopeStarted = false;
                        }
                        riseDetected = false;
                    }
                }
            }
            return tailingSignature;
        }

        /// <summary>
        /// Moves the end back one event when the previous event lies within 1.1 detection pulse
        /// widths and reflects above -40, treating the pair as one merged pulse.
        /// </summary>
        private bool CheckStairEffectOfLargeMergedPulse(SinglePulseTraceCollection singlePulseTraces, OlmPhysicalEventCollection multiPulseEvents, ref OlmPhysicalEvent lastRealOlmEvent)
        {
            int eventIndex = multiPulseEvents.IndexOf(lastRealOlmEvent);
            if (eventIndex > 0)
            {
                OlmPhysicalEvent previousEvent = multiPulseEvents[eventIndex - 1];
                double distance = lastRealOlmEvent.PhysicalEvent.Position - previousEvent.PhysicalEvent.Position;
                MultiPulseEventAttribute multiPulseEventAttribute = lastRealOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (distance < multiPulseEventAttribute.DetectionTrace.PulseWidth * 1.1 && previousEvent.PhysicalEvent.Reflectance > -40.0)
                {
                    lastRealOlmEvent = previousEvent;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tags as echoes the events at or before the candidate that have a launch-level problem,
        /// share one trace for RBS and peak, peak less than 1 above the curve level, and have a
        /// loss under 2.5 or NaN. The tag also goes on the first sub-event. These are shared
        /// events, so later echo tests, such as in CheckOutOfRangeEndOfLink, see the tags.
        /// </summary>
        private bool CheckSmallEventsInRBSEcho(SinglePulseTraceCollection singlePulseTraces, OlmPhysicalEventCollection multiPulseEvents, ref OlmPhysicalEvent lastRealOlmEvent)
        {
            bool changed = false;
            int lastEventIndex = multiPulseEvents.IndexOf(lastRealOlmEvent);
            for (int i = lastEventIndex; i >= 0; --i)
            {
                PhysicalEvent physicalEvent = multiPulseEvents[i].PhysicalEvent;
                MultiPulseEventAttribute multiPulseEventAttribute = physicalEvent.Tag as MultiPulseEventAttribute;
                if ((physicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem
                    && ReferenceEquals(multiPulseEventAttribute.RbsTrace, multiPulseEventAttribute.PeakTrace)
                    && multiPulseEventAttribute.PeakPower < multiPulseEventAttribute.EstimatedCurveLevel + 1.0)
                {
                    if (physicalEvent.Loss < 2.5 || Double.IsNaN(physicalEvent.Loss))
                    {
                        physicalEvent.Status |= EventStatus.Echo;
                        if (physicalEvent.SubEvents.Count > 0)
                        {
                            physicalEvent.SubEvents[0].Status |= EventStatus.Echo;
                        }
                    }
                }
            }

            // Steps the candidate back past echo-tagged events. Index 0 is the last resort and is
            // kept even if tagged.
            while (MultiPulseEchoFinder.IsTaggedAsAnEcho(lastRealOlmEvent.PhysicalEvent) && lastEventIndex > 0)
            {
                --lastEventIndex;
                lastRealOlmEvent = multiPulseEvents[lastEventIndex];
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// Returns true when the end lies beyond the measured range. Otherwise it returns false,
        /// often after setting EndOfRbsMatchingEvent or clearing EndOfRbsPosition. Without an
        /// end-of-RBS trace it returns false at once.
        /// </summary>
        private bool CheckOutOfRangeEndOfLink(EndOfLink endOfLink, OlmPhysicalEventCollection olmEvents)
        {
            if (endOfLink.EndOfRbsTrace == null)
            {
                return false;
            }

            OlmPhysicalEvent lastEvent = null;
            double cumulatedLoss = 0.0;

            // cumulatedLoss sums the estimated losses of the non-echo splice, end and output
            // events seen so far, and lastEvent is the latest of them.
            foreach (OlmPhysicalEvent olmEvent in olmEvents)
            {
                if (!MultiPulseEchoFinder.IsTaggedAsAnEcho(olmEvent.PhysicalEvent))
                {
                    if (olmEvent.PhysicalEvent.Type == EventType.NegativeSplice ||
                        olmEvent.PhysicalEvent.Type == EventType.EndOfFiber ||
                        olmEvent.PhysicalEvent.Type == EventType.Output)
                    {
                        lastEvent = olmEvent;
                        MultiPulseEventAttribute lastEventAttribute = lastEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        if (!Double.IsNaN(lastEventAttribute.EstimatedLoss))
                        {
                            cumulatedLoss += lastEventAttribute.EstimatedLoss;
                        }
                    }
                }

                // Only the final event and events whose CursorB reaches a quarter of the end of
                // RBS are tested. Example: an end of RBS at 10000 tests events from CursorB 2500
                // onward.
                if (ReferenceEquals(olmEvent, olmEvents[olmEvents.Count - 1]) || !(olmEvent.PhysicalEvent.CursorB < endOfLink.EndOfRbsPosition / 4.0))
                {
                    // Either of two events means a break: a launch-level-problem event past the
                    // end of RBS, or a reflective or saturated event beyond 40% of it (Position *
                    // 2.5 is greater). The end-of-RBS position is then cleared to NaN and the end
                    // is in range.
                    bool eventBeyondEndOfRbs = (olmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem
                                               && olmEvent.PhysicalEvent.CursorA + olmEvent.PositionTolerance > endOfLink.EndOfRbsPosition;
                    double reflectanceLimit = endOfLink.RmsNoiseLevel - 3.0 - olmEvent.PhysicalEvent.CurveLevel;
                    bool reflectiveBreak = olmEvent.PhysicalEvent.Position * 2.5 > endOfLink.EndOfRbsPosition
                                           && (olmEvent.PhysicalEvent.Reflectance > reflectanceLimit
                                               || (olmEvent.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated);
                    if (eventBeyondEndOfRbs || reflectiveBreak)
                    {
                        endOfLink.EndOfRbsPosition = Double.NaN;
                        endOfLink.IsOutOfRange = false;
                        return false;
                    }

                    PhysicalEvent matchingEvent = MultiPulseEventMatching.FindMatchingEvent(olmEvent, endOfLink.EndOfRbsTrace);
                    if (matchingEvent != null)
                    {
                        // An event matched in the end-of-RBS trace becomes the matching event when
                        // it extends past the end of RBS, or lines up with it in position and
                        // level. The level margin grows from 1 to 6 for strong events on pulses
                        // above 50e-9.
                        double positionTolerance = MultiPulseAnalysis.ComputeEventPositionTolerance(endOfLink.EndOfRbsTrace, matchingEvent);
                        double powerMargin = 1.0;
                        bool strongEvent = matchingEvent.Loss > 8.0
                                           || (Double.IsNaN(matchingEvent.Loss) && matchingEvent.CurveLevel > endOfLink.EndOfRbsTrace.RmsNoise + 8.0);
                        if (endOfLink.EndOfRbsTrace.Pulse > 50e-9 && strongEvent)
                        {
                            powerMargin = 6.0;
                        }

                        if ((matchingEvent.CursorB > endOfLink.EndOfRbsPosition && !MultiPulseEchoFinder.IsTaggedAsAnEcho(olmEvent.PhysicalEvent))
                            || CheckEndOfRBSPositionAndEventMatch(matchingEvent, positionTolerance, endOfLink, powerMargin))
                        {
                            endOfLink.EndOfRbsMatchingEvent = olmEvent;
                            endOfLink.IsOutOfRange = false;
                            return false;
                        }
                    }
                }
            }

            // For a last event without LaunchLevel status, two cases accept it as the end: a
            // strongly reflective end on a long pulse close to the end of RBS, or a large loss
            // with no backscatter after it.
            if (lastEvent != null && (lastEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == 0)
            {
                if (lastEvent.PhysicalEvent.Reflectance > -17.0 && endOfLink.EndOfRbsTrace.Pulse > 2.5e-6
                    && endOfLink.EndOfRbsPosition < lastEvent.PhysicalEvent.CursorB + 10.0 * endOfLink.EndOfRbsTrace.PulseWidth)
                {
                    endOfLink.EndOfRbsMatchingEvent = lastEvent;
                    endOfLink.IsOutOfRange = false;
                    return false;
                }

                MultiPulseEventAttribute lastEventAttribute = lastEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                bool rbsAfterLastEvent = lastEventAttribute.NextRbs != null && lastEventAttribute.NextRbs.Lsa != null
                                         && !lastEventAttribute.NextRbs.Lsa.IsInNoise
                                         && endOfLink.EndOfRbsPosition - lastEvent.PhysicalEvent.Position > 10.0 * lastEventAttribute.NextRbs.PulseWidth;
                // With splitters expected and a cumulated loss of at least 12, a reflective end
                // with a low end level does not count as backscatter after the event.
                bool splittersExpected = TemplateMatching.GetExpectedSplitters(olmMeasurement).Count > 0 && cumulatedLoss >= 12.0;
                if (rbsAfterLastEvent && splittersExpected)
                {
                    rbsAfterLastEvent &= !(lastEvent.PhysicalEvent.Reflectance > -45.0)
                                         || !(lastEventAttribute.EstimatedEndLevel < endOfLink.RmsNoiseLevel + 12.0);
                }
                bool saturatedStrongLoss = lastEventAttribute.NextRbs.Trace != null
                                           && lastEventAttribute.NextRbs.Trace.AcquisitionDatas[0].TzCode == 65
                                           && (cumulatedLoss > 22.0 || lastEvent.PhysicalEvent.Loss > 18.0);

                // Example: cumulated loss 15 with a last estimated loss of 10 passes, since 10 >
                // max(8, 9). The same case with a last loss of 8.5 fails unless the high-loss
                // splitter rule applies.
                if (lastEvent.PhysicalEvent.Position < 70000.0 && (!rbsAfterLastEvent || saturatedStrongLoss))
                {
                    bool highLossSplitterLink = splittersExpected
                                                && TemplateMatching.GetExpectedLinkLoss(olmMeasurement.ExpectedLinkElements) > 16.0
                                                && lastEvent.PhysicalEvent.CursorA < 10.0 * endOfLink.EndOfRbsTrace.PulseWidth;
                    if ((cumulatedLoss > 10.0 && (highLossSplitterLink || lastEventAttribute.EstimatedLoss > Math.Max(8.0, 0.6 * cumulatedLoss)))
                        || (lastEventAttribute.EstimatedLoss > 10.0 && lastEventAttribute.NextRbs.Trace != null && lastEventAttribute.NextRbs.Trace.Pulse > 4e-6))
                    {
                        endOfLink.EndOfRbsMatchingEvent = lastEvent;
                        endOfLink.IsOutOfRange = false;
                        return false;
                    }
                }
            }

            // When backscatter is fitted after the last event and the end of RBS lies beyond the
            // fit start, the fit is redone. It runs from out of saturation up to where a moving
            // mean comes within 4 of noise, then extends while both the fit and the mean stay
            // above noise. The end of RBS moves to that point minus a pulse width, if that is
            // farther.
            if (lastEvent != null && lastEvent.PhysicalEvent.CursorB < endOfLink.EndOfRbsPosition)
            {
                MultiPulseEventAttribute lastEventAttribute = lastEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (lastEventAttribute.NextRbs.Lsa != null && !lastEventAttribute.NextRbs.IsInNoise)
                {
                    if (endOfLink.EndOfRbsPosition > lastEventAttribute.NextRbs.Lsa.StartPosition)
                    {
                        SinglePulseTrace endOfRbsTrace = endOfLink.EndOfRbsTrace;
                        double fitStart = lastEventAttribute.NextRbs.Lsa.StartPosition;
                        fitStart = MultiPulseAnalysis.FindPositionOutOfSaturation(endOfRbsTrace, fitStart);
                        double fitEnd = lastEventAttribute.NextRbs.Lsa.EndPosition;
                        int sampleIndex = Math.Min(endOfRbsTrace.ConvertPositionToSampleIndex(fitEnd), endOfRbsTrace.Samples.Length - 1);
                        int pulseInSamples = (int)Math.Round(endOfRbsTrace.Pulse / endOfRbsTrace.SamplingPeriod);
                        int lastSampleIndex = endOfRbsTrace.Samples.Length - pulseInSamples / 2;
                        int bufferSize = Math.Max(3, pulseInSamples / 2);
                        DspTools.CircularBuffer buffer = new DspTools.CircularBuffer(bufferSize);
                        buffer.Fill(endOfRbsTrace.Samples[sampleIndex]);
                        while (sampleIndex < lastSampleIndex && buffer.Mean > endOfRbsTrace.RmsNoise + 4.0)
                        {
                            ++sampleIndex;
                            buffer.Set(endOfRbsTrace.Samples[sampleIndex]);
                        }
                        fitEnd = endOfRbsTrace.ConvertSampleIndexToPosition(sampleIndex);
                        if (fitEnd > fitStart + endOfRbsTrace.PulseWidth)
                        {
                            RbsLsa rbsLsa = new RbsLsa();
                            rbsLsa.Fit(fitStart, fitEnd, endOfRbsTrace);
                            buffer.Fill(endOfRbsTrace.Samples[sampleIndex]);
                            while (sampleIndex < endOfRbsTrace.Samples.Length - 1
                                   && rbsLsa.ValueFit(fitEnd) > endOfRbsTrace.RmsNoise
                                   && buffer.Mean > endOfRbsTrace.RmsNoise)
                            {
                                ++sampleIndex;
                                fitEnd = endOfRbsTrace.ConvertSampleIndexToPosition(sampleIndex);
                                buffer.Set(endOfRbsTrace.Samples[sampleIndex]);
                            }
                            endOfLink.EndOfRbsPosition = Math.Max(endOfLink.EndOfRbsPosition, fitEnd - endOfRbsTrace.PulseWidth);
                        }
                    }
                    else
                    {
                        endOfLink.EndOfRbsPosition = Math.Max(endOfLink.EndOfRbsPosition, lastEventAttribute.NextRbs.Lsa.EndPosition);
                    }
                }
            }

            // An end of RBS that is not beyond the last event's CursorB leaves the end in range.
            if (lastEvent == null || endOfLink.EndOfRbsPosition <= lastEvent.PhysicalEvent.CursorB)
            {
                return false;
            }

            bool rangeIsTooShort = IsRangeTooShort(endOfLink);
            // For consolidated measurements, a cut-short range counts as out of range and is
            // flagged on the entry.
            if (rangeIsTooShort && this.OlmMeasurement.IsMeasurementType("OtdrConsolidated"))
            {
                endOfLink.RangeIsTooShort = rangeIsTooShort;
                return true;
            }

            // Ends shorter than max(5000, 10 pulse widths) are treated as in range. Example: a
            // pulse width of 800 gives a threshold of 8000.
            double minimumRange = Math.Max(5000.0, endOfLink.EndOfRbsTrace.PulseWidth * 10.0);
            if (endOfLink.EndOfRbsPosition < minimumRange)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Re-checks an in-range end after the event list was edited. If the event matched to the
        /// end of RBS is gone from olmEvents and was neither a launch-level problem nor an echo,
        /// the entry reverts to out of range with the same loss bound. LinkLength and the overview
        /// length are then rewritten directly.
        /// </summary>
        internal void ReevaluateOutOfRange(OlmPhysicalEventCollection olmEvents)
        {
            EndOfLink endOfLink = endOfLinks.FindByWavelength(CurrentWavelength);
            if (!endOfLink.IsOutOfRange
                && !Double.IsNaN(endOfLink.EndOfRbsPosition)
                && endOfLink.EndOfRbsMatchingEvent != null
                && olmEvents.IndexOf(endOfLink.EndOfRbsMatchingEvent) < 0
                && (endOfLink.EndOfRbsMatchingEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == 0
                && !MultiPulseEchoFinder.IsTaggedAsAnEcho(endOfLink.EndOfRbsMatchingEvent.PhysicalEvent))
            {
                endOfLink.IsOutOfRange = true;
                endOfLink.Position = endOfLink.EndOfRbsPosition;
                if (endOfLink.EndOfRbsTrace != null)
                {
                    totalLinkLoss = endOfLink.EndOfRbsTrace.ExpectedInjection - endOfLink.EndOfRbsTrace.RmsNoise;
                }
                totalLinkLossAccuracy = ValueAccuracy.GreaterThan;
                olmMeasurement.LinkLength = endOfLink.Position - this.OlmMeasurement.LaunchFiberLength
                                            - this.OlmMeasurement.EffectiveReceiveFiberLength;
                olmMeasurement.LinkLengthAccuracy = ValueAccuracy.GreaterThan;
                this.OlmMeasurement.OverviewLength = endOfLinks.GetEndOfSignalPosition();
            }
        }

        /// <summary>
        /// True when the end of RBS lies within tolerance of the last sample of its trace. Example:
        /// a pulse width of 100 with a smaller stored tolerance gives 1000, so a last sample at
        /// 20000 and an end at 19500 give true.
        /// </summary>
        internal static bool IsRangeTooShort(EndOfLink endOfLink)
        {
            double tolerance = Math.Max(endOfLink.EndOfRbsPositionTolerance, endOfLink.EndOfRbsTrace.PulseWidth * 10.0);
            return Math.Abs(endOfLink.EndOfRbsPosition - endOfLink.EndOfRbsTrace.ConvertSampleIndexToPosition(endOfLink.EndOfRbsTrace.Samples.Length - 1)) <= tolerance;
        }

        /// <summary>
        /// An event matches the end of RBS when its position falls within the search window plus
        /// tolerance, and its end level is below noise plus powerMargin or NaN. The window is the
        /// largest of 1000, three end-of-RBS pulse widths, the event width, and five peak pulse
        /// widths. Example: pulse width 200 and event width 1500 give 1500.
        /// </summary>
        internal static bool CheckEndOfRBSPositionAndEventMatch(PhysicalEvent otdrEvent, double positionTolerance, EndOfLink endOfLink, double powerMargin)
        {
            if (endOfLink == null)
            {
                return false;
            }

            double eventWidth = otdrEvent.CursorB - otdrEvent.CursorA;
            MultiPulseEventAttribute multiPulseEventAttribute = otdrEvent.Tag as MultiPulseEventAttribute;
            double searchWindow = 1000.0;
            if (endOfLink.EndOfRbsTrace != null)
            {
                searchWindow = Math.Max(1000.0, 3.0 * endOfLink.EndOfRbsTrace.PulseWidth);
            }
            if (multiPulseEventAttribute == null)
            {
                searchWindow = Math.Max(searchWindow, eventWidth);
            }
            else
            {
                searchWindow = Math.Max(searchWindow, Math.Max(eventWidth, 5.0 * multiPulseEventAttribute.PeakPulseWidth));
            }

            bool positionMatch = MultiPulseEventMatching.CheckEventPositionMatch(otdrEvent, endOfLink.EndOfRbsPosition, searchWindow + positionTolerance);
            double endLevel = MultiPulseEventAttribute.GetEndOfEventTraceLevel(otdrEvent);
            bool levelMatch = endLevel < endOfLink.RmsNoiseLevel + powerMargin || Double.IsNaN(endLevel);
            return positionMatch && levelMatch;
        }

        /// <summary>
        /// Passes a power margin of 6, wider than the default of 1 used for events matched inside
        /// CheckOutOfRangeEndOfLink.
        /// </summary>
        internal static bool CheckEndOfRBSPositionAndEventMatch(OlmPhysicalEvent olmEvent, EndOfLink endOfLink)
        {
            return CheckEndOfRBSPositionAndEventMatch(olmEvent.PhysicalEvent, olmEvent.PositionTolerance, endOfLink, 6.0);
        }

        /// <summary>
        /// Traces with empty event tables get a single-trace analysis first. Echo identification
        /// must run after Analyse because it works on that analysis result.
        /// </summary>
        private MultiPulseAnalysis ApplyMultiPulseAnalysis(SinglePulseTraceCollection singlePulseTraces)
        {
            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
            {
                if (singlePulseTrace.EventTable.Count == 0)
                {
                    OlmPerformanceCounterCategory.Current.OlmAnalysisBridgeBegin();
                    OtdrAnalysisBridge.ApplyOtdrAnalysis(singlePulseTrace);
                    OlmPerformanceCounterCategory.Current.OlmAnalysisBridgeEnd();
                }
            }

            MultiPulseAnalysis multiPulseAnalysis = new MultiPulseAnalysis();
            multiPulseAnalysis.OlmMeasurement = olmMeasurement;
            // Fiber characteristics come from the first trace; both callers return early on an
            // empty collection before reaching here.
            multiPulseAnalysis.PhysicalFiberCharacteristics = singlePulseTraces[0].FirstPhysicalFiberCharacteristics;
            multiPulseAnalysis.CurrentWavelength = currentWavelength;
            multiPulseAnalysis.Analyse(singlePulseTraces);

            MultiPulseEchoFinder multiPulseEchoFinder = new MultiPulseEchoFinder();
            multiPulseEchoFinder.OlmMeasurement = olmMeasurement;
            multiPulseEchoFinder.IdentifyEcho(singlePulseTraces, multiPulseAnalysis);

            return multiPulseAnalysis;
        }

        public void RemoveEndOfLink(SinglePulseTraceCollection traces)
        {
            foreach (SinglePulseTrace trace in traces)
            {
                RemoveEndOfLink(trace.EventTable);
            }
        }

        /// <summary>
        /// Drops the final two table entries when there are more than two and the last is
        /// EndOfFiber or EndOfAnalysis, so 5 entries become 3. It then clears HasLaunchLevelProblem
        /// on the table's fiber-end event.
        /// </summary>
        public void RemoveEndOfLink(EventCollection eventTable)
        {
            PhysicalEvent lastEvent = null;
            if (eventTable.Count > 2)
            {
                lastEvent = eventTable[eventTable.Count - 1] as PhysicalEvent;
                if (lastEvent != null)
                {
                    if (lastEvent.Type == EventType.EndOfFiber || lastEvent.Type == EventType.EndOfAnalysis)
                    {
                        eventTable.RemoveAt(eventTable.Count - 1);
                        eventTable.RemoveAt(eventTable.Count - 1);
                    }
                }
            }

            PhysicalEvent fiberEndEvent = eventTable.FiberEndEvent;
            if (fiberEndEvent != null)
            {
                fiberEndEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
            }
        }

        /// <summary>
        /// Resets only the loss state; EndOfLink entries and distance constraints are kept.
        /// </summary>
        private void Clear()
        {
            totalLinkLoss = Double.NaN;
            totalLinkLossAccuracy = ValueAccuracy.Normal;
        }

        /// <summary>
        /// Broadband path. One forward pass finds three things: the strongest corrected reflection
        /// peak, the last event whose peak reaches the end peak expected from it, and a large-loss
        /// event. It then arbitrates between the reflective and loss candidates and derives the
        /// loss.
        /// </summary>
        private void IdentifySafeEndOfLinkInBroadbandCouplerCases(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis)
        {
            Clear();

            EndOfLink endOfLink = new EndOfLink();
            endOfLink.Wavelength = currentWavelength;
            endOfLink.Position = 0.0;
            endOfLink.RmsNoiseLevel = multiPulseAnalysis.LowestRmsNoise;
            endOfLinks.SetEndOfLink(endOfLink);

            OlmPhysicalEvent strongestPeakEvent = null;
            OlmPhysicalEvent reflectiveEndEvent = null;
            OlmPhysicalEvent lossEndEvent = null;
            MultiPulseEventAttribute lossEndAttribute = null;
            MultiPulseEventAttribute strongestPeakAttribute = null;
            MultiPulseEventAttribute lastRbsAttribute = null;
            MultiPulseEventAttribute lastRbsAboveNoiseAttribute = null;
            bool afterLaunchFiber = false;
            double expectedEndPeakPower = Double.NaN;

            foreach (OlmPhysicalEvent olmEvent in multiPulseAnalysis.MultiPulseEventTable)
            {
                MultiPulseEventAttribute multiPulseEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                // lastRbsAttribute and lastRbsAboveNoiseAttribute follow the latest event with a
                // previous RBS fit; the second only when its curve level is above the RBS noise.
                // Both update before the launch-fiber skip.
                if (multiPulseEventAttribute.PreviousRbs != null && multiPulseEventAttribute.PreviousRbs.Lsa != null)
                {
                    lastRbsAttribute = multiPulseEventAttribute;
                    if (multiPulseEventAttribute.EstimatedCurveLevel > multiPulseEventAttribute.RbsNoiseLevel)
                    {
                        lastRbsAboveNoiseAttribute = multiPulseEventAttribute;
                    }
                }

                // afterLaunchFiber latches once an event lies past the launch fiber length.
                // Earlier events and echo-flagged events are never candidates.
                afterLaunchFiber |= olmEvent.PhysicalEvent.Position > olmMeasurement.LaunchFiberLength;
                if (!afterLaunchFiber || (olmEvent.PhysicalEvent.Status & EventStatus.Echo) == EventStatus.Echo)
                {
                    continue;
                }

                double pulseCorrection = 0.0;
                if (strongestPeakEvent == null)
                {
                    strongestPeakEvent = olmEvent;
                    strongestPeakAttribute = strongestPeakEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                }
                else
                {
                    // Peak powers from different pulses are compared after adding 5*log10 of the
                    // pulse ratio. Example: a pulse twice as long adds about 1.5.
                    pulseCorrection = 5.0 * Math.Log10(multiPulseEventAttribute.PeakTrace.Pulse / strongestPeakAttribute.PeakTrace.Pulse);
                    if (Double.IsNaN(strongestPeakAttribute.PeakPower) || multiPulseEventAttribute.PeakPower + pulseCorrection > strongestPeakAttribute.PeakPower)
                    {
                        strongestPeakEvent = olmEvent;
                        strongestPeakAttribute = strongestPeakEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        pulseCorrection = 0.0;
                        expectedEndPeakPower = Double.NaN;
                    }
                }

                // The expected end peak is recomputed only when the strongest event changes: peak
                // plus (reflectance - 14.7)/2 plus a margin of 3. Example: reflectance -14.7 gives
                // peak - 11.7.
                if (Double.IsNaN(expectedEndPeakPower))
                {
                    double reflectance = strongestPeakEvent.PhysicalEvent.Reflectance;
                    double peakPower = strongestPeakAttribute.PeakPower;
                    double margin = 3.0;
                    if (reflectance < -14.9)
                    {
                        // A weak EndOfFiber-flagged peak is rebuilt as if its reflectance were
                        // -14.7. The peak becomes the curve level plus half the gap to the
                        // pulse-scaled backscatter level, with no margin.
                        if ((strongestPeakEvent.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
                        {
                            reflectance = -14.7;
                            double backscatterLevel = strongestPeakAttribute.PeakTrace.FirstPhysicalFiberCharacteristics.Rbs
                                                      + 5.0 * Math.Log10(strongestPeakAttribute.PeakTrace.Pulse * 1e9);
                            double curveLevel = strongestPeakAttribute.EstimatedCurveLevel;
                            if (Double.IsNaN(curveLevel) && lastRbsAboveNoiseAttribute != null)
                            {
                                curveLevel = lastRbsAboveNoiseAttribute.EstimatedCurveLevel;
                            }
                            peakPower = curveLevel + 0.5 * (reflectance - backscatterLevel);
                            margin = 0.0;
                        }
                        else if (strongestPeakAttribute.PreviousRbs.Lsa == null && lastRbsAttribute != null)
                        {
                            // Without a previous fit, the reflectance is raised by half the drop
                            // from the last RBS level to the lowest sample between that fit's end
                            // and the event, capped at -14.7.
                            double rbsEndPosition = lastRbsAttribute.PreviousRbs.Lsa.EndPosition;
                            double eventPosition = strongestPeakEvent.PhysicalEvent.CursorA;
                            double minimumPower = Double.NaN;
                            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
                            {
                                double traceStart = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singlePulseTrace.RangeStart);
                                double traceEnd = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singlePulseTrace.RangeEnd);
                                if (!(traceStart > eventPosition) && !(traceEnd < rbsEndPosition))
                                {
                                    int searchStartIndex = singlePulseTrace.ConvertPositionToSampleIndex(Math.Max(traceStart, rbsEndPosition));
                                    int searchEndIndex = singlePulseTrace.ConvertPositionToSampleIndex(Math.Min(eventPosition, traceEnd));
                                    int minimumIndex = DspTools.MinIndex(singlePulseTrace.Samples, searchStartIndex, searchEndIndex);
                                    double power = Math.Max(singlePulseTrace.Samples[minimumIndex], singlePulseTrace.RmsNoise);
                                    minimumPower = DspTools.Min(minimumPower, power);
                                }
                            }
                            double reflectanceCorrection = (lastRbsAttribute.EstimatedCurveLevel - minimumPower) / 2.0;
                            reflectance = Math.Min(-14.7, strongestPeakEvent.PhysicalEvent.Reflectance + reflectanceCorrection);
                        }
                    }
                    expectedEndPeakPower = peakPower + (reflectance - 14.7) / 2.0 + margin;
                }

                // Because the loop runs forward, the last event that clears the expected peak
                // becomes reflectiveEndEvent.
                if (multiPulseEventAttribute.PeakPower + pulseCorrection > expectedEndPeakPower)
                {
                    reflectiveEndEvent = olmEvent;
                }

                double loss = olmEvent.PhysicalEvent.Loss;
                bool lossFitFailed = (olmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
                // When the measured loss is NaN or its fit failed, the estimated loss is used
                // instead. It still counts as failed when the end level equals the end noise
                // level.
                if ((Double.IsNaN(loss) || lossFitFailed) && multiPulseEventAttribute.PreviousRbs.Lsa != null)
                {
                    loss = multiPulseEventAttribute.EstimatedLoss;
                    lossFitFailed = multiPulseEventAttribute.EstimatedEndLevel == multiPulseEventAttribute.EndNoiseLevel;
                }

                MultiPulseEventAttribute groupAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                // A loss that still failed is replaced by the group loss from a cloned attribute.
                // When the next RBS is in noise, the end level is lowered to the minimum power
                // before the next event, which raises the loss.
                if ((Double.IsNaN(loss) || lossFitFailed) && lastRbsAboveNoiseAttribute != null)
                {
                    groupAttribute = GetGroupAttribute(olmEvent, multiPulseAnalysis.MultiPulseEventTable);
                    if (groupAttribute.NextRbs.IsInNoise)
                    {
                        int eventIndex = multiPulseAnalysis.MultiPulseEventTable.IndexOf(olmEvent);
                        if (eventIndex < multiPulseAnalysis.MultiPulseEventTable.Count - 1)
                        {
                            OlmPhysicalEvent nextEvent = multiPulseAnalysis.MultiPulseEventTable[eventIndex + 1];
                            double minimumPower = MultiPulseAnalysis.GetMinimumPower(singlePulseTraces, olmEvent.PhysicalEvent.CursorA, nextEvent.PhysicalEvent.CursorA);
                            if (!Double.IsNaN(minimumPower) && !(groupAttribute.EstimatedEndLevel <= minimumPower))
                            {
                                groupAttribute.EstimatedEndLevel = minimumPower;
                                groupAttribute.EstimatedLoss = groupAttribute.EstimatedCurveLevel - groupAttribute.EstimatedEndLevel;
                            }
                        }
                    }
                    loss = groupAttribute.EstimatedLoss;
                }

                // Losses above 3 qualify. The first one is held, and later qualifying events
                // replace it while the held event's measured loss without a launch-level problem,
                // or its estimated loss, is below 6.
                if (loss > 3.0)
                {
                    if (lossEndEvent == null)
                    {
                        lossEndEvent = olmEvent;
                        lossEndAttribute = groupAttribute;
                    }
                    else if ((lossEndEvent.PhysicalEvent.Loss < 6.0 && (lossEndEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == 0)
                             || lossEndAttribute.EstimatedLoss < 6.0)
                    {
                        lossEndEvent = olmEvent;
                        lossEndAttribute = groupAttribute;
                    }
                }
            }

            OlmPhysicalEvent bestEvent = null;
            if (reflectiveEndEvent != null || lossEndEvent != null)
            {
                if (lossEndEvent != null)
                {
                    OlmPhysicalEvent candidateEvent = lossEndEvent;
                    // A loss candidate that the splice-in-tailing check moves is discarded.
                    if (CheckSpliceInEndOfFiberTailing(singlePulseTraces, multiPulseAnalysis, ref candidateEvent, true))
                    {
                        lossEndEvent = null;
                    }
                }

                // Arbitration rules, in order: a single candidate wins. A reflection above -16, or
                // above -20 with EndOfFiber status, wins. With a clean last RBS, the loss event
                // wins when it follows that RBS's start, unless the reflection sits between its
                // fits. Otherwise the farther candidate wins.
                if (reflectiveEndEvent == null || ReferenceEquals(reflectiveEndEvent, lossEndEvent))
                {
                    bestEvent = lossEndEvent;
                }
                else if (lossEndEvent == null)
                {
                    bestEvent = reflectiveEndEvent;
                }
                else if (reflectiveEndEvent.PhysicalEvent.Reflectance > -16.0
                         || (reflectiveEndEvent.PhysicalEvent.Reflectance > -20.0
                             && (reflectiveEndEvent.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber))
                {
                    bestEvent = reflectiveEndEvent;
                }
                else if (lastRbsAboveNoiseAttribute.EstimatedCurveLevel > lastRbsAboveNoiseAttribute.RbsNoiseLevel + 1.0
                         && lastRbsAboveNoiseAttribute.EstimatedCurveLevel < 58.0
                         && lastRbsAboveNoiseAttribute.PreviousRbs.Lsa.EndPosition > 6.0)
                {
                    if (lossEndEvent.PhysicalEvent.CursorA >= lastRbsAboveNoiseAttribute.PreviousRbs.Lsa.StartPosition)
                    {
                        if (lossEndAttribute.PreviousRbs != null && lossEndAttribute.PreviousRbs.Lsa != null
                            && reflectiveEndEvent.PhysicalEvent.CursorA + reflectiveEndEvent.PositionTolerance >= lossEndAttribute.PreviousRbs.Lsa.EndPosition
                            && lossEndAttribute.NextRbs != null && lossEndAttribute.NextRbs.Lsa != null
                            && reflectiveEndEvent.PhysicalEvent.CursorA - reflectiveEndEvent.PositionTolerance <= lossEndAttribute.NextRbs.Lsa.StartPosition)
                        {
                            bestEvent = reflectiveEndEvent;
                        }
                        else
                        {
                            bestEvent = lossEndEvent;
                        }
                    }
                    else
                    {
                        bestEvent = reflectiveEndEvent;
                    }
                }
                else if (reflectiveEndEvent.PhysicalEvent.CursorA > lossEndEvent.PhysicalEvent.CursorA)
                {
                    bestEvent = reflectiveEndEvent;
                }
                else
                {
                    bestEvent = lossEndEvent;
                }
            }

            if (bestEvent != null)
            {
                endOfLink.Position = bestEvent.PhysicalEvent.CursorA;
                endOfLink.PositionTolerance = bestEvent.PositionTolerance;

                MultiPulseEventAttribute bestEventAttribute = bestEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                totalLinkLoss = Double.NaN;
                totalLinkLossAccuracy = ValueAccuracy.Normal;
                if (bestEventAttribute != null)
                {
                    // The loss uses the end level when it is above the end noise. Otherwise it
                    // uses the curve level as a lower bound, and failing that, the left-qualified
                    // event lookup.
                    if (bestEventAttribute.EstimatedEndLevel > bestEventAttribute.EndNoiseLevel)
                    {
                        totalLinkLoss = singlePulseTraces[0].ExpectedInjection - bestEventAttribute.EstimatedEndLevel;
                    }
                    else if (bestEventAttribute.EstimatedCurveLevel > bestEventAttribute.EndNoiseLevel)
                    {
                        totalLinkLoss = singlePulseTraces[0].ExpectedInjection - bestEventAttribute.EstimatedCurveLevel;
                        totalLinkLossAccuracy = ValueAccuracy.GreaterThan;
                    }
                }

                if (Double.IsNaN(totalLinkLoss))
                {
                    // Look for the previous event that is left qualified and the link loss is measured from there
                    int eventIndex = multiPulseAnalysis.MultiPulseEventTable.IndexOf(bestEvent);
                    for (; eventIndex >= 0 && !MultiPulseEventAttribute.IsLeftQualified(multiPulseAnalysis.MultiPulseEventTable[eventIndex]); --eventIndex)
                    {
                    }
                    if (eventIndex >= 0)
                    {
                        totalLinkLoss = singlePulseTraces[0].ExpectedInjection - multiPulseAnalysis.MultiPulseEventTable[eventIndex].PhysicalEvent.CurveLevel;
                        totalLinkLossAccuracy = ValueAccuracy.Normal;
                    }
                }
            }
        }

        /// <summary>
        /// Works on a Clone of the event's attribute. A missing or noisy previous side borrows the
        /// nearest earlier event with a fit above noise. A missing next fit borrows the nearest
        /// later event with a finite end level. The loss is then recomputed from the borrowed
        /// levels.
        /// </summary>
        private static MultiPulseEventAttribute GetGroupAttribute(OlmPhysicalEvent olmEvent, OlmPhysicalEventCollection olmEvents)
        {
            MultiPulseEventAttribute eventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            MultiPulseEventAttribute groupAttribute = (MultiPulseEventAttribute)eventAttribute.Clone();
            double estimatedEndLevel = groupAttribute.EstimatedEndLevel;
            int eventIndex = olmEvents.IndexOf(olmEvent);

            if (groupAttribute.PreviousRbs.Lsa == null || !(groupAttribute.EstimatedCurveLevel > groupAttribute.RbsNoiseLevel))
            {
                groupAttribute.PreviousRbs = null;
                for (int i = eventIndex - 1; i >= 0; --i)
                {
                    OlmPhysicalEvent previousEvent = olmEvents[i];
                    MultiPulseEventAttribute previousAttribute = previousEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (previousAttribute.PreviousRbs.Lsa != null && previousAttribute.EstimatedCurveLevel > previousAttribute.RbsNoiseLevel)
                    {
                        groupAttribute.PreviousRbs = previousAttribute.PreviousRbs;
                        groupAttribute.EstimatedCurveLevel = previousAttribute.EstimatedCurveLevel;
                        break;
                    }
                }
            }

            if (groupAttribute.NextRbs.Lsa == null)
            {
                for (int i = eventIndex + 1; i < olmEvents.Count; ++i)
                {
                    OlmPhysicalEvent nextEvent = olmEvents[i];
                    MultiPulseEventAttribute nextAttribute = nextEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (nextAttribute != null && nextAttribute.NextRbs.Lsa != null && !Double.IsNaN(nextAttribute.EstimatedEndLevel))
                    {
                        groupAttribute.NextRbs = nextAttribute.NextRbs;
                        groupAttribute.EstimatedEndLevel = nextAttribute.EstimatedEndLevel;
                        break;
                    }
                }
            }

            groupAttribute.EstimatedLoss = groupAttribute.EstimatedCurveLevel - groupAttribute.EstimatedEndLevel;
            return groupAttribute;
        }

        /// <summary>
        /// True for units whose model name contains listed substrings, some only for product
        /// versions other than the listed letters. A null model name or product version gives
        /// false. The measurement's UnitInformation must be a Module7000DInformation, or the cast
        /// throws.
        /// </summary>
        private bool IsUnitWithHighTailing(OlmMeasurement olmMeasurement)
        {
            bool highTailing = false;
            if (olmMeasurement.UnitA.ModelName == null)
            {
                return highTailing;
            }

            Module7000DInformation unitInformation = (Module7000DInformation)((IMeasure)olmMeasurement).UnitInformation;
            if (unitInformation.ProductVersion == null)
            {
                return highTailing;
            }

            string modelName = olmMeasurement.UnitA.ModelName;
            string productVersion = unitInformation.ProductVersion;
            highTailing |= modelName.Contains("735D");
            highTailing |= modelName.Contains("OTH-7000-AWAT") && !productVersion.Equals("A") && !productVersion.Equals("B") && !productVersion.Equals("C");
            highTailing |= modelName.Contains("OTH-7000-UBRD") && !productVersion.Equals("A") && !productVersion.Equals("B");
            return highTailing;
        }
    }
}
