/*
 * Matches the splitters declared for a measured optical link against the events found on its OTDR
 * trace, and rewrites the chosen events as splitters; a second pass marks consolidation couplers
 * as splices. IdentifySplitter gathers the expected splitters and flattens the link elements into
 * baseElements. It then runs FindBestCorrelation, a memoized depth-first search that gives each
 * expected splitter, in order, a later measured element, scoring each choice by how its loss fits
 * the windows from ExpectedSplitter. The best path is then written back, with one event split into
 * sub-elements when two splitters share it. ElementLoss carries a loss together with lower-bound
 * and estimate flags.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Olm.Topology;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// An instance keeps state between calls. OlmMeasurement must be assigned before
    /// IdentifySplitter or IdentifyCouplers is called. IdentifySplitter rebuilds baseElements, the
    /// depth counters and explorationTree on each run, and the helper methods read those fields
    /// rather than taking them as arguments.
    /// </summary>
    public class TemplateMatching
    {
        /// <summary>
        /// Measurement whose LinkElements are read and rewritten in place; every instance method
        /// reaches the trace data through this field.
        /// </summary>
        private OlmMeasurement olmMeasurement;
        /// <summary>
        /// Flat list of link elements in enumeration order, with group entries and their
        /// sub-elements side by side. Candidate indices in the search, IdentifyLocalGroup and the
        /// backward scan in GetParentGroup all refer to positions in this list.
        /// </summary>
        private Collection<BaseLinkElement> baseElements;
        /// <summary>
        /// Splitter ratios, indexed in step with the three loss tables below: entry i of each table
        /// belongs to ratio splitterRatios[i]. For example, index 2 is a 1x8 splitter with
        /// detection window 8.5 to 12.5 dB and nominal loss 10.7 dB.
        /// </summary>
        internal static readonly int[] splitterRatios = new int[] { 2, 4, 8, 16, 32, 64, 128 };
        /// <summary>
        /// Lowest loss at which an event is accepted as a splitter of the matching ratio. It is
        /// also the lower edge of each window in GetSplitterRatio and the base of the detection
        /// minimum in ExpectedSplitter.
        /// </summary>
        internal static readonly double[] splitterDetectionMinLoss = new double[] { 2.5, 5.5, 8.5, 11.5, 14.6, 17.6, 20.6 };
        /// <summary>
        /// Upper edge of each ratio window in GetSplitterRatio. Windows overlap, for example 5.5 to
        /// 9.0 dB for 1x4 and 8.5 to 12.5 dB for 1x8, and GetSplitterRatio keeps the lowest ratio
        /// whose window holds the loss.
        /// </summary>
        private static readonly double[] splitterDetectionMaxLoss = new double[] { 6, 9.0, 12.5, 15.5, 19.0, 22.5, 26.0 };
        /// <summary>
        /// Nominal loss per ratio, returned by ExpectedSplitter.NominalLoss and compared with the
        /// measured loss in ComputeKnownRatioCorrelation.
        /// </summary>
        private static readonly double[] splitterNominalLoss = new double[] { 3.6, 7.2, 10.7, 14.0, 17.3, 20.8, 24.2 };

        /// <summary>
        /// Serves three roles: a relative 10% margin in GetSplitterMinLoss, a 0.1 dB shift added to
        /// the loss in GetSplitterRatio, and the score step that orders rank-0 candidates by
        /// position in FindBestCorrelation.
        /// </summary>
        internal const double lossTolerance = 0.1;
        /// <summary>
        /// Default lower bound of the possible-loss range. With maxSplitterLoss it gives the 25.5
        /// dB span that scales loss distances and penalties into correlation scores.
        /// </summary>
        internal const double minSplitterLoss = 2.5;
        /// <summary>
        /// Losses above this are clipped before the ratio lookup and before unknown-ratio scoring,
        /// so 30 dB is treated exactly like 28 dB.
        /// </summary>
        private const double maxSplitterLoss = 28.0;
        /// <summary>
        /// Subtracted for 2xN splitters from both the nominal loss and the detection loss. It is
        /// also the reduced minimum and the added offset used when a loss is only a lower bound.
        /// </summary>
        internal const double twoByNOffset = 1.5;

        /// <summary>
        /// Recursion bookkeeping for FindBestCorrelation. depth rises on each call that misses the
        /// cache and falls on return, maxDepth keeps the peak, and callCount counts the calls that
        /// miss the cache. IdentifySplitter resets all three.
        /// </summary>
        private int maxDepth;
        private int depth;
        private int callCount;
        /// <summary>
        /// True when the expected splitters came from a DistributedTapTopology whose first element
        /// is not a pass-through. It raises the link-end and fiber-section penalties in
        /// GetElementPenalty and gates FilterAndGroupElementsForUnbalancedSplitterTapMeasurement.
        /// </summary>
        private bool unbalancedSplitterTapMeasurement = false;
        /// <summary>
        /// When set, FilterAndGroupElementsForUnbalancedSplitterTapMeasurement also adds
        /// placeholder subs for unmatched expected splitters and moves the end flags onto the last
        /// sub. When clear, it only groups, hides and clears losses.
        /// </summary>
        private bool final = false;


        public TemplateMatching()
        {
        }

        public OlmMeasurement OlmMeasurement
        {
            get { return olmMeasurement; }
            set { olmMeasurement = value; }
        }
        
        private Collection<BaseLinkElement> BaseElements
        {
            get { return this.baseElements; }
        }

        public bool Final
        {
            get { return this.final; }
            set { this.final = value; }
        }

        /// <summary>
        /// Adds the NominalLoss of every splitter-type element; other types contribute nothing, so
        /// a list with no splitters returns 0.0. A NaN or infinite nominal loss from
        /// ExpectedSplitter carries into the sum. Example: a balanced 1x4 and a balanced 1x8 give
        /// 7.2 + 10.7 = 17.9 dB.
        /// </summary>
        public static double GetExpectedLinkLoss(LinkElementCollection expectedElements)
        {
            double linkExpectedLoss = 0.0;
            foreach (LinkElement element in expectedElements)
            {
                if (OlmAnalysis.IsSplitterType(element))
                {
                    ExpectedSplitter expectedSpliter = new ExpectedSplitter(element, false);

                    linkExpectedLoss += expectedSpliter.NominalLoss;
                }
            }
            return linkExpectedLoss;
        }

        /// <summary>
        /// Returns NaN for an element that is not a splitter, which keeps "not a splitter" distinct
        /// from a zero loss; a 1x1 splitter returns 0.0.
        /// </summary>
        public static double GetSplitterExpectedLoss(LinkElement expectedElement)
        {
            if (OlmAnalysis.IsSplitterType(expectedElement))
            {
                ExpectedSplitter expectedSpliter = new ExpectedSplitter(expectedElement, false);

                return expectedSpliter.NominalLoss;
            }
            return double.NaN;
        }

        /// <summary>
        /// Gives each splitter-type element a new PhysicalEvents collection holding one synthetic
        /// event at the given wavelength, with the nominal loss as its loss. Events the element
        /// held before are dropped. Elements that are not splitters are left unchanged.
        /// </summary>
        public static void FillExpectedElementNominalLoss(LinkElementCollection expectedElements, double wavelength)
        {
            foreach (LinkElement element in expectedElements)
            {
                if (OlmAnalysis.IsSplitterType(element))
                {
                    element.PhysicalEvents = new OlmPhysicalEventCollection();

                    OlmPhysicalEvent nominalEvent = new OlmPhysicalEvent();
                    Ralsanex.Otdr.PhysicalEvent olmPhysicalEvent = new Ralsanex.Otdr.PhysicalEvent();
                    ExpectedSplitter expectedSpliter = new ExpectedSplitter(element, false);
                    olmPhysicalEvent.Loss = expectedSpliter.NominalLoss;

                    nominalEvent.Wavelength = wavelength;
                    nominalEvent.PhysicalEvent = olmPhysicalEvent;
                    element.PhysicalEvents.Add(nominalEvent);
                }
            }
        }

        /// <summary>
        /// Flattens the measurement's link elements, group entries and sub-elements alike, into
        /// baseElements. When LinkElements is null, the field is set to null rather than to an
        /// empty collection.
        /// </summary>
        private void BuildBaseElementsCollection()
        {
            if (this.olmMeasurement.LinkElements == null)
            {
                this.baseElements = null;
                return;
            }

            this.baseElements = new Collection<BaseLinkElement>();
            foreach (BaseLinkElement element in this.olmMeasurement.LinkElements.GetLinkElementsEnumerator())
            {
                this.baseElements.Add(element);
            }
        }

        /// <summary>
        /// Keeps only elements of exact type Splitter, so unbalanced splitters are not returned,
        /// unlike the IsSplitterType checks above. A null measurement gives an empty collection.
        /// </summary>
        public static LinkElementCollection GetExpectedSplitters(OlmMeasurement olmMeasurement)
        {
            LinkElementCollection splitters = new LinkElementCollection();

            if (olmMeasurement != null)
            {
                foreach (LinkElement element in olmMeasurement.ExpectedLinkElements)
                {
                    if (element.Type == LinkElementType.Splitter)
                    {
                        splitters.Add(element);
                    }
                }
            }

            return splitters;
        }

        /// <summary>
        /// One step of a candidate path: the measured element chosen for an expected splitter, the
        /// loss recorded for it, and whether it was assigned as a second splitter hidden inside the
        /// event of the element before it.
        /// </summary>
        private class MatchedElement
        {
            public BaseLinkElement linkElement;
            public ElementLoss loss;
            public bool undetectedMerge;

            public MatchedElement(BaseLinkElement linkElement, ElementLoss loss, bool undetectedMerge)
            {
                this.linkElement = linkElement;
                this.loss = loss;
                this.undetectedMerge = undetectedMerge;
            }
        }

        /// <summary>
        /// A candidate path with one entry per expected splitter from some rank onward, null where
        /// no element was matched, plus the path's summed score. FindBestCorrelation builds these
        /// from the tail forward, inserting each chosen element at index 0.
        /// </summary>
        private class MatchedElementCollection : Collection<MatchedElement>, ICloneable
        {
            /// <summary>
            /// Summed score of the path. A new collection starts at 0.0, so a path must score above
            /// zero to replace an empty best path.
            /// </summary>
            public double correlation;

           public MatchedElementCollection()
            {
            }

            public void AddRange(MatchedElementCollection elements)
            {
                foreach (MatchedElement element in elements)
                {
                    this.Add(element);
                }
            }

            /// <summary>
            /// Debug text such as [1234.5m-L=&gt;10.20dB-mrg=False] for each entry and [----] for a
            /// null entry, followed by the score. The loss is written through ElementLoss.ToString.
            /// </summary>
            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();

                foreach (MatchedElement matchedElement in this)
                {
                    if (matchedElement == null)
                    {
                        stringBuilder.Append("[----]");
                    }
                    else
                    {
                        stringBuilder.AppendFormat("[{0:F1}m-L={1:F1}dB-mrg={2}]",
                            matchedElement.linkElement.Position,
                            matchedElement.loss,
                            matchedElement.undetectedMerge);
                    }
                }

                stringBuilder.AppendFormat(" -> c={0:F3}", this.correlation);
                
                return stringBuilder.ToString();
            }

            #region ICloneable Members

            /// <summary>
            /// Copies the entry list and the score into a new collection, but the MatchedElement
            /// objects are shared with the source. IdentifySplitter later assigns linkElement on
            /// these shared objects.
            /// </summary>
            public virtual object Clone()
            {
                MatchedElementCollection clone = new MatchedElementCollection();

                foreach (MatchedElement matchedElement in this.Items)
                {
                    if (matchedElement != null)
                    {
                        clone.Add(matchedElement);
                    }
                    else
                    {
                        clone.Add(matchedElement);
                    }
                }

                clone.correlation = this.correlation;

                return clone;
            }

            #endregion
        }

        /// <summary>
        /// Memo of explored subproblems, keyed by MakeKey(rank, element index, merge flag, residual
        /// loss). Values go in and come out as clones, so callers can insert into a returned path
        /// without changing the cached one.
        /// </summary>
        private Dictionary<string, MatchedElementCollection> explorationTree;

        /// <summary>
        /// Runs the whole splitter match: collects the expected splitters, finds the link start,
        /// searches for the best assignment, then copies the expected attributes onto the chosen
        /// measured elements. It returns without changes when no splitter is expected or when no
        /// element carries LinkStart.
        /// </summary>
        public void IdentifySplitter()
        {
            LinkElementCollection expectedElements = new LinkElementCollection();

            foreach (LinkElement element in this.olmMeasurement.ExpectedLinkElements)
            {
                if (element.Type == LinkElementType.Splitter)
                {
                    expectedElements.Add(element);
                }
            }

            // For a distributed-tap topology with no listed splitters, the topology supplies the
            // expected elements. The tap-measurement flag is set only when the first of those
            // elements is not a pass-through.
            DistributedTapTopology tdTopology = this.olmMeasurement.Topology as DistributedTapTopology;
            this.unbalancedSplitterTapMeasurement = false;

            if (tdTopology != null && expectedElements.Count == 0)
            {
                expectedElements = tdTopology.GetExpectedLinkElements();
                this.unbalancedSplitterTapMeasurement = expectedElements.Count > 0 && !expectedElements[0].UnbalancedSplitterPassThru;
            }

            if (expectedElements.Count == 0)
            {
                return;
            }

            this.BuildBaseElementsCollection();

            // The search starts at the first non-group element flagged LinkStart; elements before
            // it are never candidates.
            int startRank = -1;
            for (int elementIndex = 0; elementIndex < this.BaseElements.Count; elementIndex++)
            {
                BaseLinkElement element = this.BaseElements[elementIndex];

                if (!BaseLinkElement.IsGroup(element) && (element.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                {
                    startRank = elementIndex;
                    break;
                }
            }

            if (startRank < 0)
            {
                return;
            }

            // For line measurements, the start index is moved past the region near the instrument,
            // as computed by AddPonXplorerBlindzone.
            if (this.olmMeasurement.Line != null)
            {
                this.AddPonXplorerBlindzone(ref startRank);
            }

            // Counters and memo are reset here, so cache keys from an earlier run cannot be
            // reused.
            this.depth = 0;
            this.maxDepth = 0;
            this.callCount = 0;

            this.explorationTree = new Dictionary<string, MatchedElementCollection>();
            MatchedElementCollection bestMatchingElements;

            // Top-level search: rank 0, a NaN residual loss and no merge test. The returned path
            // holds one entry per expected splitter in order, with null for each splitter left
            // unmatched.
            double bestCorrelation = this.FindBestCorrelation(
                expectedElements,
                0,
                startRank,
                new ElementLoss(),
                out bestMatchingElements,
                false,
                this.olmMeasurement.Line != null);

            int measuredTrace = bestMatchingElements.Count;
            int expectedTrace = expectedElements.Count;

            SubLinkElement groupSavedSubElement = null;
            LinkElementPair anchorPair = new LinkElementPair();

            // Applies the path in order. rank indexes both the path and expectedElements, which
            // have the same length.
            for (int rank = 0; rank < bestMatchingElements.Count; rank++)
            {
                MatchedElement matchedElement = bestMatchingElements[rank];

                if (matchedElement == null)
                {
                    continue;
                }

                // An element matched as an undetected merge reuses the event already given to the
                // previous splitter. A new sub-element is created for it and inserted right after
                // the anchor sub, which holds the earlier splitter.
                if (matchedElement.undetectedMerge)
                {
                    LinkElementPair matchedPair = LinkElementPair.IdentifyElementInCollection(matchedElement.linkElement, this.olmMeasurement.LinkElements);
                    LinkElement groupElement = matchedPair.GroupElement;

                    SubLinkElement anchorSub = null;
                    SubLinkElement elementSub;
                    // A plain element is first turned into a group: a loss-cleared copy of itself
                    // becomes its first sub and serves as the anchor. Any saved chain is cleared.
                    if (!BaseLinkElement.IsGroup(groupElement))
                    {
                        anchorSub = new SubLinkElement(groupElement);
                        OlmAnalysis.ClearLoss(anchorSub);

                        groupElement.SubLinkElements.Add(anchorSub);
                        anchorPair.GroupElement = groupElement;
                        anchorPair.LinkElement = groupElement;

                        groupSavedSubElement = null;
                    }
                    else
                    {
                        // Inside an existing group, the anchor is chosen in one of three ways. It
                        // is the group's last sub when the match was the group entry itself. It is
                        // the sub created by the previous merge when the same pair is merged again
                        // in a row. Otherwise it is the matched sub.
                        SubLinkElement subElt = matchedPair.LinkElement as SubLinkElement;
                        if (subElt == null)
                        {
                            anchorSub = groupElement.SubLinkElements[groupElement.SubLinkElements.Count - 1];
                        }
                        else if (anchorPair.GroupElement == groupElement && anchorPair.LinkElement == matchedPair.LinkElement && groupSavedSubElement != null)
                        {
                            anchorSub = groupSavedSubElement;
                        }
                        else
                        {
                            anchorSub = groupElement.SubLinkElements[groupElement.SubLinkElements.IndexOf(subElt)];
                        }
                    }

                    // The new sub takes the next-event attributes and the LinkEnd and
                    // ValidFiberSection statuses from the anchor, and has its measures and
                    // LinkStart cleared, so the chain's last splitter carries the end flags.
                    // Saving it in groupSavedSubElement lets a further merge on the same event be
                    // inserted after it.
                    elementSub = new SubLinkElement(matchedPair.LinkElement);
                    groupSavedSubElement = elementSub;
                    anchorPair = matchedPair;
                    matchedElement.linkElement = elementSub;
                    groupElement.SubLinkElements.Insert(groupElement.SubLinkElements.IndexOf(anchorSub) + 1, elementSub);
                    OlmAnalysis.MoveNextAttribute(anchorSub, elementSub);
                    OlmAnalysis.MoveStatus(anchorSub, elementSub, LinkElementStatus.LinkEnd | LinkElementStatus.ValidFiberSection, EventStatus.HasLaunchLevelProblem);
                    OlmAnalysis.ClearElementMeasure(matchedElement.linkElement, true, true, true, false, true);
                    OlmAnalysis.ClearLinkSpanStatus(matchedElement.linkElement, LinkElementStatus.LinkStart);
                }
                else
                {
                    // A normal match breaks any chain of merges, so the next merged element picks
                    // its anchor afresh.
                    groupSavedSubElement = null;
                    anchorPair.GroupElement = null;
                    anchorPair.LinkElement = null;
                }

                matchedElement.linkElement.Type = expectedElements[rank].Type;
                matchedElement.linkElement.TwoByNSplitter = expectedElements[rank].TwoByNSplitter;
                matchedElement.linkElement.Ratio = expectedElements[rank].Ratio;
                matchedElement.linkElement.ID = expectedElements[rank].ID;

                matchedElement.linkElement.Component = expectedElements[rank].Component;

                matchedElement.linkElement.Tag = expectedElements[rank].Tag;
                matchedElement.linkElement.TypicalLoss = expectedElements[rank].TypicalLoss;
                matchedElement.linkElement.Tag = expectedElements[rank].Tag;

                // A known expected ratio wins and is flagged TestResultsOverride. Otherwise the
                // ratio is derived from the measured loss, or set to 0 when that loss is NaN, only
                // a lower bound, or taken on the link end. Example: a measured 7.0 dB gives
                // GetSplitterRatio(7.0) = 4.
                if (expectedElements[rank].SplitterRatio > 0)
                {
                    matchedElement.linkElement.SplitterRatio = expectedElements[rank].SplitterRatio;
                    matchedElement.linkElement.Status |= LinkElementStatus.TestResultsOverride;
                }
                else
                {
                    ElementLoss loss = matchedElement.loss;

                    if (double.IsNaN(loss.value) || loss.isLowBoundValue || (matchedElement.linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                    {
                        matchedElement.linkElement.SplitterRatio = 0;
                    }
                    else
                    {
                        matchedElement.linkElement.SplitterRatio = GetSplitterRatio(loss.value);
                    }

                    matchedElement.linkElement.Status &= ~LinkElementStatus.TestResultsOverride;
                }

                // A splitter matched on the link-end element takes that place, so the LinkEnd flag
                // and launch-level problem are cleared across all elements and the link end is
                // removed.
                if ((matchedElement.linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                {
                    OlmAnalysis.ClearStatus(this.olmMeasurement.LinkElements, LinkElementStatus.LinkEnd, EventStatus.HasLaunchLevelProblem);
                    OlmAnalysis.RemoveLinkEnd(this.olmMeasurement);
                }
            }

            // When the element at the OTDR connector has become a splitter, its event is split in
            // two. The connector part ends up as an End-typed sub, and the splitter attributes
            // move to the sub at index 1.
            LinkElementPair connectorPair = LinkElementCollectionTools.GetOtdrConnectorElement(this.olmMeasurement.LinkElements);

            if (connectorPair.LinkElement != null && OlmAnalysis.IsSplitterType(connectorPair.LinkElement))
            {
                SubLinkElement connectorSub = null;
                // For a group, the matched sub is reused. Otherwise a sub copied from the element
                // is added to the element's group, and its events get fresh next RBS attributes.
                if (connectorPair.IsGroup)
                {
                    connectorSub = connectorPair.LinkElement as SubLinkElement;
                }
                else
                {
                    connectorSub = new SubLinkElement(connectorPair.LinkElement);
                    connectorPair.GroupElement.SubLinkElements.Add(connectorSub);

                    foreach (OlmPhysicalEvent olmPhysicalEvent in connectorSub.PhysicalEvents)
                    {
                        MultiPulseEventAttribute attributes = olmPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        attributes.NextRbs = new RbsAttribute();
                        attributes.NextRbsSinglePulse = new RbsAttribute();
                    }
                }

                // if splitter is at the end of the net, we add an end link element.
                // else there is already an end link element and we just add /clean it.

                if (connectorPair.GroupElement.SubLinkElements.Count == 1)
                {
                    // The new sub copies the element, loses LinkStart and the end-of-fiber and
                    // launch-level flags, and has its reflectance and previous RBS cleared before
                    // being appended after the connector sub.
                    SubLinkElement endSub = new SubLinkElement(connectorPair.LinkElement);
                    OlmAnalysis.ClearStatus(endSub, LinkElementStatus.LinkStart, EventStatus.EndOfFiber | EventStatus.HasLaunchLevelProblem);

                    foreach (OlmPhysicalEvent olmPhysicalEvent in endSub.PhysicalEvents)
                    {
                        olmPhysicalEvent.PhysicalEvent.ClearReflectance();
                        MultiPulseEventAttribute attributes = olmPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        attributes.PreviousRbs = new RbsAttribute();
                    }

                    connectorPair.GroupElement.SubLinkElements.Add(endSub);
                }
                else
                {
                    // With more than two subs, a fresh copy without LinkStart is inserted at index
                    // 1. Index 1 then receives the type, ratio, override flag and identity copied
                    // from the connector sub.
                    if (connectorPair.GroupElement.SubLinkElements.Count > 2)
                    {
                        connectorPair.GroupElement.SubLinkElements.Insert(1, new SubLinkElement(connectorPair.LinkElement));
                        SubLinkElement firstSub = connectorPair.GroupElement.SubLinkElements[1];
                        firstSub.Status = firstSub.Status & ~LinkElementStatus.LinkStart;
                    }

                    SubLinkElement secondSub = connectorPair.GroupElement.SubLinkElements[1];
                    secondSub.Type = connectorPair.LinkElement.Type;
                    secondSub.SplitterRatio = connectorSub.SplitterRatio;
                    if ((connectorSub.Status & LinkElementStatus.TestResultsOverride) == LinkElementStatus.TestResultsOverride)
                    {
                        secondSub.Status |= LinkElementStatus.TestResultsOverride;
                    }
                    secondSub.TwoByNSplitter = connectorSub.TwoByNSplitter;
                    secondSub.Ratio = connectorSub.Ratio;
                    secondSub.UnbalancedSplitterPassThru = connectorSub.UnbalancedSplitterPassThru;
                    secondSub.ID = connectorSub.ID;
                    secondSub.Tag = connectorSub.Tag;
                    secondSub.TypicalLoss = connectorSub.TypicalLoss;
                    secondSub.Component = connectorSub.Component;
                }

                // The connector sub is reset to a plain End with no ratio, override, 2xN flag,
                // typical loss, ID, tag, component or event loss, and the group itself is typed
                // End.
                connectorSub.Type = LinkElementType.End;
                connectorSub.SplitterRatio = 0;
                connectorSub.Status &= ~LinkElementStatus.TestResultsOverride;
                connectorSub.TwoByNSplitter = false;
                connectorSub.TypicalLoss = double.NaN;
                connectorSub.ID = string.Empty;
                connectorSub.Tag = string.Empty;
                connectorSub.Component = new LinkElementComponent();
                foreach (OlmPhysicalEvent olmPhysicalEvent in connectorSub.PhysicalEvents)
                {
                    olmPhysicalEvent.PhysicalEvent.ClearLoss();
                }

                connectorPair.GroupElement.Type = LinkElementType.End;
            }

            // Distributed-tap post-processing. Grouping for tap measurements runs only when
            // internal events are not flagged low-density. Internal-event grouping is always
            // called here, and it returns early unless merging is enabled with a numeric distance.
            if (tdTopology != null)
            {
                if (this.unbalancedSplitterTapMeasurement && tdTopology.InternalEventsLowDensityNet == false)
                {
                    this.FilterAndGroupElementsForUnbalancedSplitterTapMeasurement(bestMatchingElements, expectedElements);
                }

                this.GroupUnbalancedSplitterInternalEvents(
                    tdTopology.InternalEventsMergeWithinMaxDistance,
                    tdTopology.InternalEventsMaximumDistance);
            }
        }

        /// <summary>
        /// Gathers the span from the first matched element to the last, extended toward the link
        /// end, into one group element. When Final is set, it can also add placeholders for
        /// unmatched splitters and move end flags. It then hides the non-splitter subs of that
        /// group and sets its event losses to NaN.
        /// </summary>
        private void FilterAndGroupElementsForUnbalancedSplitterTapMeasurement(
            MatchedElementCollection matchedElements,
            LinkElementCollection expectedElements)
        {
            LinkElementCollection linkElements = this.olmMeasurement.LinkElements;
            GroupElementManager elementManager = new GroupElementManager(linkElements);

            BaseLinkElement firstElement = null;
            BaseLinkElement lastElement = null;

            int measuredElementCount = 0;
            // measuredElementCount counts the non-null entries. A search level that finds nothing
            // fills all later ranks with nulls, so nulls sit only at the tail and the matched
            // entries are ranks 0 to count-1.
            foreach (MatchedElement matchedElement in matchedElements)
            {
                if (matchedElement != null)
                {
                    if (firstElement == null)
                    {
                        firstElement = matchedElement.linkElement;
                    }
                    lastElement = matchedElement.linkElement;

                    measuredElementCount++;
                }
            }

            // The last element is pushed forward through the following non-group elements. It
            // stops before a LinkEnd element, or on the first ValidFiberSection element, which it
            // includes; if the last match itself has ValidFiberSection, the span ends there.
            if (lastElement != null)
            {
                bool searchingEnd = false;
                foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
                {
                    if (!BaseLinkElement.IsGroup(linkElement))
                    {
                        if ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                        {
                            break;
                        }
                        if (searchingEnd)
                        {
                            lastElement = linkElement;
                        }
                        if ((linkElement.Status & LinkElementStatus.ValidFiberSection) == LinkElementStatus.ValidFiberSection)
                        {
                            break;
                        }
                        searchingEnd |= linkElement == lastElement;
                    }
                }
            }

            // Grouping needs two distinct endpoints. With one matched element, the group already
            // holding it is used; with none, the last link element is used.
            LinkElement groupElement = null;
            if (firstElement != null && lastElement != firstElement)
            {
                groupElement = elementManager.GroupElements(firstElement, lastElement);
            }

            if (groupElement == null)
            {
                if (firstElement == null)
                {
                    groupElement = linkElements[linkElements.Count - 1];
                }
                else
                {
                    groupElement = LinkElementPair.IdentifyElementInCollection(firstElement, linkElements).GroupElement;
                }
            }

            if (this.final)
            {
                // Nothing was matched but a receive fiber is present, so the link end is removed
                // and its flags cleared.
                if (measuredElementCount == 0 && this.olmMeasurement.EffectiveReceiveFiberLength > 0.0)
                {
                    OlmAnalysis.RemoveLinkEnd(this.olmMeasurement);
                    OlmAnalysis.ClearStatus(linkElements, LinkElementStatus.LinkEnd, EventStatus.HasLaunchLevelProblem);
                }

                bool hasLinkEnd = (groupElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd;
                bool hasConnector = (groupElement.Status & LinkElementStatus.ValidFiberSection) == LinkElementStatus.ValidFiberSection;

                // Expected splitters left unmatched become synthetic subs placed at the position
                // of the group's last sub. A plain element is first turned into a group, with a
                // GroupStart copy of itself as its first sub.
                if (measuredElementCount < matchedElements.Count)
                {
                    if (!groupElement.IsGroup())
                    {
                        SubLinkElement startSub = new SubLinkElement(groupElement);
                        startSub.Status &= ~LinkElementStatus.LinkStart;
                        startSub.Status |= LinkElementStatus.GroupStart;

                        groupElement.Status |= LinkElementStatus.GroupStart;
                        groupElement.SubLinkElements.Add(startSub);
                    }

                    double position = groupElement.SubLinkElements[groupElement.SubLinkElements.Count - 1].Position;
                    SubLinkElement previousGroupedElement = null;

                    for (int rank = measuredElementCount; rank < expectedElements.Count; rank++)
                    {
                        SubLinkElement subLinkElement = new SubLinkElement(expectedElements[rank]);
                        subLinkElement.Position = position;

                        foreach (OlmPhysicalEvent olmPhysicalEvent in groupElement.PhysicalEvents)
                        {
                            OlmPhysicalEvent unbalancedSplitterEvent = new OlmPhysicalEvent();
                            unbalancedSplitterEvent.Wavelength = olmPhysicalEvent.Wavelength;
                            unbalancedSplitterEvent.PhysicalEvent = new Ralsanex.Otdr.PhysicalEvent();
                            unbalancedSplitterEvent.PhysicalEvent.Position = olmPhysicalEvent.PhysicalEvent.Position;
                            unbalancedSplitterEvent.PhysicalEvent.CursorA = olmPhysicalEvent.PhysicalEvent.CursorA;
                            unbalancedSplitterEvent.PhysicalEvent.CursorB = olmPhysicalEvent.PhysicalEvent.CursorA;
                            unbalancedSplitterEvent.PhysicalEvent.Status = EventStatus.IsAutoGenerated;

                            subLinkElement.PhysicalEvents.Add(unbalancedSplitterEvent);
                        }

                        SubLinkElement lastSubElement = groupElement.SubLinkElements[groupElement.SubLinkElements.Count - 1];
                        // When the group has a link end or connector, placeholders go just before
                        // the last sub so that sub stays last. After the first insertion, the last
                        // sub is not the previous placeholder, so the rest follow in order before
                        // it. Otherwise every placeholder is appended.
                        if ((hasLinkEnd || hasConnector) &&
                            groupElement.SubLinkElements[groupElement.SubLinkElements.Count - 1] != previousGroupedElement &&
                            !OlmAnalysis.IsOtdrConnector(lastSubElement))
                        {
                            groupElement.SubLinkElements.Insert(groupElement.SubLinkElements.Count - 1, subLinkElement);
                        }
                        else
                        {
                            groupElement.SubLinkElements.Add(subLinkElement);
                        }

                        previousGroupedElement = subLinkElement;
                    }
                }

                // The first sub inherits the group's LinkStart, and the group's own loss is
                // cleared.
                if (hasLinkEnd)
                {
                    SubLinkElement endSub = groupElement.SubLinkElements[0];
                    endSub.Status = endSub.Status | (groupElement.Status & LinkElementStatus.LinkStart);
                    OlmAnalysis.ClearLoss(groupElement);
                }

                // LinkEnd, GroupStart and ValidFiberSection move from the first sub to the last,
                // so the group's end flags sit on its final sub.
                if (hasLinkEnd && groupElement.SubLinkElements.Count > 1)
                {
                    groupElement.SubLinkElements[groupElement.SubLinkElements.Count - 1].Status |= LinkElementStatus.LinkEnd;
                    groupElement.SubLinkElements[0].Status &= ~LinkElementStatus.LinkEnd;

                    if ((groupElement.Status & LinkElementStatus.GroupStart) == LinkElementStatus.GroupStart)
                    {
                        // start at start
                        groupElement.SubLinkElements[groupElement.SubLinkElements.Count - 1].Status |= LinkElementStatus.GroupStart;
                        groupElement.SubLinkElements[0].Status &= ~LinkElementStatus.GroupStart;
                    }

                    if (hasConnector)
                    {
                        // connector at bottom
                        groupElement.SubLinkElements[groupElement.SubLinkElements.Count - 1].Status |= LinkElementStatus.ValidFiberSection;
                        groupElement.SubLinkElements[0].Status &= ~LinkElementStatus.ValidFiberSection;
                    }
                }

                // When the group's first event is end-of-fiber, only the first sub keeps that flag
                // on its events; every other sub has it cleared.
                if ((groupElement.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
                {
                    bool firstSub = true;
                    foreach (SubLinkElement subLinkElement in groupElement.SubLinkElements)
                    {
                        if (firstSub)
                        {
                            foreach (OlmPhysicalEvent olmPhysicalEvent in subLinkElement.PhysicalEvents)
                            {
                                olmPhysicalEvent.PhysicalEvent.Status |= EventStatus.EndOfFiber;
                            }

                            firstSub = false;
                        }
                        else
                        {
                            foreach (OlmPhysicalEvent olmPhysicalEvent in subLinkElement.PhysicalEvents)
                            {
                                olmPhysicalEvent.PhysicalEvent.Status &= ~EventStatus.EndOfFiber;
                            }
                        }
                    }
                }
            }

            // Hiding pass: non-splitter subs without start, end or connector flags are hidden.
            // While every sub seen so far is hidden, splitter subs keep their position; once a
            // visible sub has been passed, later splitter subs get a NaN position. Every event in
            // the group has its loss set to NaN.
            bool enforceHiddenStatus = true;

            foreach (SubLinkElement subLinkElement in groupElement.SubLinkElements)
            {
                if (subLinkElement.Type != LinkElementType.Splitter && subLinkElement.Type != LinkElementType.UnbalancedSplitter)
                {
                    if ((subLinkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd | LinkElementStatus.ValidFiberSection)) == 0)
                    {
                        subLinkElement.Hidden = true;
                    }
                }
                else if (!enforceHiddenStatus)
                {
                    subLinkElement.Position = double.NaN;
                }

                if (!subLinkElement.Hidden)
                {
                    enforceHiddenStatus = false;
                }

                foreach (OlmPhysicalEvent olmPhysicalEvent in subLinkElement.PhysicalEvents)
                {
                    olmPhysicalEvent.PhysicalEvent.Loss = double.NaN;
                }
            }

            // The following element's preceding fiber-section length is set to NaN; a group that
            // is last in the list has no such element.
            int groupElementRank = linkElements.IndexOf(groupElement);

            if (groupElementRank < linkElements.Count - 1)
            {
                linkElements[groupElementRank + 1].PreviousFiberSection.Length = double.NaN;
            }
        }

        /// <summary>
        /// Runs internal-event grouping with merging forced on, at a tolerance chosen by the
        /// caller.
        /// </summary>
        public void GroupUnbalancedSplitterInternalEventsForDebug(double tolerance)
        {
            this.GroupUnbalancedSplitterInternalEvents(true, tolerance);
        }

        /// <summary>
        /// Pulls events lying within tolerance of an unbalanced splitter into its group: first the
        /// events to the right of each splitter, then those to its left. Nothing happens when
        /// merging is off or the tolerance is NaN.
        /// </summary>
        private void GroupUnbalancedSplitterInternalEvents(bool merge, double tolerance)
        {
            if (!merge || double.IsNaN(tolerance))
            {
                return;
            }

            LinkAnalysis linkAnalysis = new LinkAnalysis(this.olmMeasurement);
            LinkElementCollection elements = this.olmMeasurement.LinkElements;

            for (int rank = 0; rank < elements.Count; rank++)
            {
                BaseLinkElement element = null;
                // In the forward pass, every unbalanced sub of a group has its internal-event
                // status updated, and the last one found becomes the reference position.
                if (BaseLinkElement.IsGroup(elements[rank]))
                {
                    foreach (SubLinkElement subLinkElement in elements[rank].SubLinkElements)
                    {
                        if (subLinkElement.Type == LinkElementType.UnbalancedSplitter)
                        {
                            element = subLinkElement;
                            this.UpdateValidInternalEventStatus(subLinkElement, elements[rank], tolerance, linkAnalysis);
                        }
                    }
                }
                else if (elements[rank].Type == LinkElementType.UnbalancedSplitter)
                {
                    element = elements[rank];
                }

                if (element != null)
                {
                    // innerRank is never advanced. Each round reads elements[rank + 1] again after
                    // GroupWithUnbalancedSplitterLeft has run, and stops when that element is too
                    // far, cannot be grouped, or the list ends. For a group, its first sub is
                    // compared.
                    int innerRank = rank + 1;
                    while (innerRank < elements.Count)
                    {
                        BaseLinkElement innerElement = elements[innerRank];
                        if (BaseLinkElement.IsGroup(innerElement))
                        {
                            innerElement = elements[innerRank].SubLinkElements[0];
                        }

                        // A NaN position fails the less-than test and stops the loop. Example:
                        // splitter at 1000 m with tolerance 5 m: an element at 1003 m is grouped,
                        // one at 1006 m stops the scan.
                        if (!(innerElement.Position < element.Position + tolerance) || !linkAnalysis.CanGroupWithUSplitterLeft(innerElement))
                        {
                            break;
                        }

                        linkAnalysis.GroupWithUnbalancedSplitterLeft(innerElement);
                    }
                }
            }

            // The backward pass takes the first unbalanced sub of each group (hence the break) and
            // compares it against the last sub of the preceding entries, grouping those closer
            // than tolerance to the left.
            for (int rank = elements.Count - 1; rank >= 0; rank--)
            {
                BaseLinkElement element = null;
                if (BaseLinkElement.IsGroup(elements[rank]))
                {
                    foreach (SubLinkElement subLinkElement in elements[rank].SubLinkElements)
                    {
                        if (subLinkElement.Type == LinkElementType.UnbalancedSplitter)
                        {
                            element = subLinkElement;
                            this.UpdateValidInternalEventStatus(subLinkElement, elements[rank], tolerance, linkAnalysis);
                            break;
                        }
                    }
                }
                else if (elements[rank].Type == LinkElementType.UnbalancedSplitter)
                {
                    element = elements[rank];
                }

                if (element != null)
                {
                    int innerRank = rank - 1;
                    while (innerRank >= 0)
                    {
                        BaseLinkElement innerElement = elements[innerRank];
                        if (BaseLinkElement.IsGroup(innerElement))
                        {
                            innerElement = elements[innerRank].SubLinkElements[elements[innerRank].SubLinkElements.Count - 1];
                        }

                        if (!(innerElement.Position > element.Position - tolerance) || !linkAnalysis.CanGroupWithUSplitterRight(innerElement))
                        {
                            break;
                        }

                        linkAnalysis.GroupWithUnbalancedSplitterRight(innerElement);
                    }
                }
            }
        }

        /// <summary>
        /// Moves startIndex past the stretch near the instrument for line measurements. A last-mile
        /// case holds when an expected splitter is under 10 m from its predecessor. An expected
        /// Start with a known fiber length gives an extra offset, clamped to 3 to 200 m and reduced
        /// by 2 m.
        /// </summary>
        private void AddPonXplorerBlindzone(ref int startIndex)
        {
            bool isPonLastMeasurement = false;
           
            bool hasMergedSplitterPreselectLength = false;
            double mergedSplitterPreselectLength = 20; // 18 for deviceAttachedLength after 2m for margin.

            foreach (LinkElement expectedElement in this.olmMeasurement.ExpectedLinkElements)
            {
                if (expectedElement.Type == LinkElementType.Splitter && expectedElement.PreviousFiberSection != null &&
                     !double.IsNaN(expectedElement.PreviousFiberSection.Length) && expectedElement.PreviousFiberSection.Length < 10.0) // implicit allowed length of 10m
                {
                    isPonLastMeasurement = true;
                }
                else if (expectedElement.Type == LinkElementType.Start && expectedElement.PreviousFiberSection != null &&
                     !double.IsNaN(expectedElement.PreviousFiberSection.Length))
                {
                    mergedSplitterPreselectLength = expectedElement.PreviousFiberSection.Length;
                    mergedSplitterPreselectLength = Math.Max(3, mergedSplitterPreselectLength); //merged underBuiltFibre
                    mergedSplitterPreselectLength = Math.Min(200, mergedSplitterPreselectLength); //merged underBuiltFibre
                    mergedSplitterPreselectLength -= 2.0; // back off start margin.
                    hasMergedSplitterPreselectLength = true;
                }
            }

            // The loop has no break, so startIndex ends on the last non-group Connector at or
            // after the start, or stays put when there is none.
            for (int rank = startIndex; rank < this.BaseElements.Count; rank++)
            {
                BaseLinkElement element = this.BaseElements[rank];

                if (!BaseLinkElement.IsGroup(element) && element.Type == LinkElementType.Connector)
                {
                    startIndex = rank;
                }
            }

            // Example: connector at 0 m, Start fiber 1 m clamped to 3 m then reduced to 1 m, not
            // last mile: startPos = 0 + 1 + 50 = 51 m. The search then starts at the first
            // non-group element beyond 51 m, or at the last non-group element if none lies beyond.
            double startPos = this.BaseElements[startIndex].Position;
            if (hasMergedSplitterPreselectLength)
            {
                startPos += mergedSplitterPreselectLength;
            }

            if (!isPonLastMeasurement)
            {
                startPos += 50;
            }

            for (int rank = startIndex; rank < this.BaseElements.Count; rank++)
            {
                BaseLinkElement element = this.BaseElements[rank];

                if (!BaseLinkElement.IsGroup(element))
                {
                    startIndex = rank;
                    if (element.Position > startPos)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search over assignments. The splitter at rank is tried on each element from
        /// matchingStart on, and the remaining splitters are solved recursively from the next
        /// element, so splitters keep their order along the fiber. It returns the best total score
        /// and puts the path in bestMatchingElements. groupResidualLoss is the loss still available
        /// after earlier splitters.
        /// </summary>
        private double FindBestCorrelation(
            LinkElementCollection expectedElements,
            int rank,
            int matchingStart,
            ElementLoss groupResidualLoss,
            out MatchedElementCollection bestMatchingElements,
            bool undetectedMergeTest,
            bool isLineMeasurement)
        {
            bestMatchingElements = new MatchedElementCollection();

            // Past the last expected splitter: an empty path scoring 0.
            if (rank >= expectedElements.Count)
            {
                return 0.0;
            }

            // A cache hit returns a clone and skips depth and call counting. Keys round the
            // residual to 0.1 dB, so residuals of 5.04 and 4.96 share the entry "5.0".
            string key = this.MakeKey(rank, matchingStart, undetectedMergeTest, groupResidualLoss.value);
            if (this.explorationTree.ContainsKey(key))
            {
                bestMatchingElements = (MatchedElementCollection)this.explorationTree[key].Clone();
                return bestMatchingElements.correlation;
            }

            this.depth++;
            this.maxDepth = Math.Max(this.depth, this.maxDepth);
            this.callCount++;

            MatchedElementCollection matchingElements;
            ExpectedSplitter expectedSplitter = new ExpectedSplitter(expectedElements[rank], isLineMeasurement);

            for (int matchingRank = matchingStart; matchingRank < this.BaseElements.Count; matchingRank++)
            {
                BaseLinkElement candidate = this.BaseElements[matchingRank];

                // Candidate loss is the lowest over wavelengths, or a lower bound or estimate when
                // events are saturated or missing. Under a merge test, the carried residual
                // replaces it.
                ElementLoss opticalLoss = this.GetMinimumLossEstimateOverWavelength(candidate);
                if (undetectedMergeTest)
                {
                    opticalLoss = groupResidualLoss;
                }

                ElementLoss residualLoss = opticalLoss;

                // Group entries are never candidates. Their loss becomes the residual for the subs
                // that follow them in baseElements, even when it is NaN.
                if (BaseLinkElement.IsGroup(candidate))
                {
                    groupResidualLoss = opticalLoss; // even when NaN at first level
                    continue;
                }

                // Splices, connectors and start elements are never matched to a splitter.
                if (candidate.Type == LinkElementType.Splice || candidate.Type == LinkElementType.Connector || candidate.Type == LinkElementType.Start)
                {
                    continue;
                }

                // Penalty for link-end, link-start or fiber-section elements, subtracted after the
                // recursion.
                double ciCorrelation = this.GetElementPenalty(candidate, expectedSplitter);

                // A candidate is considered when its loss may reach the detection minimum, is only
                // a lower bound, is unknown, or, when the ratio is unknown, reaches the minimum
                // possible loss.
                if (opticalLoss.CanContain(expectedSplitter.DetectionMinLoss) ||
                    opticalLoss.isLowBoundValue ||
                    ((double.IsNaN(expectedSplitter.DetectionMinLoss) && opticalLoss.value >= expectedSplitter.MinPossibleLoss) ||
                    double.IsNaN(opticalLoss.value)))
                {
                    double correlation = 0.0;

                    // A sub-element is dropped when its group's loss is known and too small for
                    // this splitter. It is also dropped when the group loss is NaN and the sub is
                    // not a link end whose group has a PreviousRbs not in noise.
                    if (BaseLinkElement.IsSub(candidate))
                    {
                        ElementLoss groupLoss = this.GetGroupLoss(candidate);
                        if (groupLoss.value < expectedSplitter.DetectionMinLoss && !groupLoss.isLowBoundValue ||
                            double.IsNaN(groupLoss.value) && ((candidate.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.LinkEnd ||
                                                              !this.CheckIfElementHasValidPreviousRbs(candidate)))
                        {
                            continue; // group loss is 0 dB
                        }
                    }

                    // An unknown or estimated loss on a sub is scored by
                    // ComputeSubEventCorrelation from the run of subs around it, which may also
                    // fill a NaN residual. Every other case scores the loss directly.
                    if (double.IsNaN(opticalLoss.value) || opticalLoss.isEstimatedValue)
                    {
                        if (!BaseLinkElement.IsSub(candidate))
                        {
                            correlation = this.ComputeElementLossCorrelation(expectedSplitter, opticalLoss, 0.0);
                        }
                        else
                        {
                            correlation = this.ComputeSubEventCorrelation(expectedSplitter, candidate, ref groupResidualLoss, residualLoss);
                        }
                    }
                    else
                    {
                        correlation = this.ComputeElementLossCorrelation(expectedSplitter, opticalLoss, 0.0);
                    }

                    // A zero score on a link-end element is replaced, so the end can still take a
                    // splitter.
                    if (correlation == 0.0 && (candidate.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                    {
                        correlation = 0.55; // can contain dead link length, especially when distance to device end > 18
                    }

                    // Path score = this element's score + the best score of the remaining
                    // splitters from the next element - the element penalty. The residual passed
                    // on drops by this splitter's detection minimum, or by 2.5 dB when the ratio
                    // is unknown. Example: residual 20 dB with a 1x8 expected: the next rank sees
                    // 20 - 8.5 = 11.5 dB.
                    if (correlation != 0.0)
                    {
                        double? minDetectionLoss = expectedSplitter.DetectionMinLoss;

                        if (double.IsNaN(minDetectionLoss.Value))
                        {
                            minDetectionLoss = splitterDetectionMinLoss[0];
                        }

                        correlation = correlation + this.FindBestCorrelation(
                            expectedElements, rank + 1, matchingRank + 1, groupResidualLoss - minDetectionLoss.Value,
                            out matchingElements, false, this.olmMeasurement.Line != null);
                        correlation -= ciCorrelation;

                        // At rank 0 on last-mile or line measurements, the score is replaced by
                        // the current best plus or minus 0.1. A candidate lying earlier than the
                        // best path's first element scores higher; one lying later scores lower
                        // and can never replace it.
                        if (rank == 0 && (OlmAnalysis.IsPonLastMileMeasurement(this.olmMeasurement) || isLineMeasurement) && bestMatchingElements.Count > 0)
                        {
                            if (bestMatchingElements[0].linkElement.Position > candidate.Position)
                            {
                                correlation = bestMatchingElements.correlation + TemplateMatching.lossTolerance;
                            }
                            else if (bestMatchingElements[0].linkElement.Position < candidate.Position)
                            {
                                correlation = bestMatchingElements.correlation - TemplateMatching.lossTolerance;
                            }
                        }

                        // The candidate is inserted at the head of the sub-path, with its own
                        // loss, or the carried loss, as it stood before the residual reduction.
                        matchingElements.Insert(0, new MatchedElement(candidate, residualLoss, undetectedMergeTest));
                        correlation -= this.ComputeContextPenalty(matchingElements);
                        matchingElements.correlation = correlation;

                        // Stored under the candidate's index rather than matchingStart, and as a
                        // clone, because callers insert into this path object.
                        key = this.MakeKey(rank, matchingRank, undetectedMergeTest, groupResidualLoss.value);
                        this.explorationTree[key] = (MatchedElementCollection)matchingElements.Clone();

                        if (correlation > bestMatchingElements.correlation)
                        {
                            bestMatchingElements = (MatchedElementCollection)this.explorationTree[key].Clone();
                        }

                        // undetected merged splitter
                        bool isMergedSplitter = false;
                        // When the best path so far has an unmatched entry or uses a link-end
                        // element, the same candidate is also tried as holding this splitter and
                        // the next one together.
                        foreach (MatchedElement matchedElement in bestMatchingElements)
                        {
                            if (matchedElement == null || (matchedElement.linkElement.Status & LinkElementStatus.LinkEnd) != 0)
                            {
                                isMergedSplitter = true;
                                break;
                            }
                        }

                        // A merge needs known ratios for this splitter and the next. Example: 20
                        // dB event, 1x4 then 1x8 expected: 20 - 5.5 = 14.5 > 8.5, so the event is
                        // also tried as both.
                        if (isMergedSplitter && expectedElements[rank].SplitterRatio != 0 && rank < expectedElements.Count - 1 && expectedElements[rank + 1].SplitterRatio != 0)
                        {
                            if (!BaseLinkElement.IsSub(candidate))
                            {
                                groupResidualLoss = opticalLoss;
                            }

                            ExpectedSplitter nextExpectedSplitter = new ExpectedSplitter(expectedElements[rank + 1], this.olmMeasurement.Line != null);

                            if (groupResidualLoss - minDetectionLoss.Value > nextExpectedSplitter.DetectionMinLoss)
                            {
                                ElementLoss nominalLoss = new ElementLoss(minDetectionLoss.Value, opticalLoss.isLowBoundValue);
                                // This splitter is scored as if it took exactly its detection
                                // minimum. The next rank is then searched from the same element
                                // with the leftover loss, and an extra 0.15 is subtracted.
                                correlation = this.ComputeElementLossCorrelation(expectedSplitter, nominalLoss, 0.0);

                                correlation = correlation + this.FindBestCorrelation(
                                    expectedElements, rank + 1, matchingRank, groupResidualLoss - minDetectionLoss.Value, out matchingElements, true, this.olmMeasurement.Line != null);
                                correlation -= ciCorrelation + 0.15;

                                if ((OlmAnalysis.IsPonLastMileMeasurement(this.olmMeasurement) || (isLineMeasurement)) &&
                                    rank == 0 && bestMatchingElements.Count > 0)
                                {
                                    if (bestMatchingElements[0].linkElement.Position > candidate.Position)
                                    {
                                        correlation = bestMatchingElements.correlation + TemplateMatching.lossTolerance;
                                    }
                                    else if (bestMatchingElements[0].linkElement.Position < candidate.Position)
                                    {
                                        correlation = bestMatchingElements.correlation - TemplateMatching.lossTolerance;
                                    }
                                }

                                matchingElements.Insert(0, new MatchedElement(candidate, residualLoss, undetectedMergeTest));
                                correlation -= this.ComputeContextPenalty(matchingElements);
                                matchingElements.correlation = correlation;

                                key = this.MakeKey(rank, matchingRank, undetectedMergeTest, groupResidualLoss.value);
                                this.explorationTree[key] = (MatchedElementCollection)matchingElements.Clone();

                                if (correlation > bestMatchingElements.correlation)
                                {
                                    // The merge path replaces the best path only when it scores
                                    // higher.
                                    bestMatchingElements.correlation = correlation;
                                    bestMatchingElements = (MatchedElementCollection)this.explorationTree[key].Clone();
                                }
                            }
                        }

                        // In a merge test, only the first acceptable element from matchingStart is
                        // used.
                        if (undetectedMergeTest)
                        {
                            break;
                        }

                        undetectedMergeTest = false;
                    }
                }
            }

            // No acceptable element: nulls are filled for this rank and every later one, and the
            // score stays 0.
            if (bestMatchingElements.Count == 0)
            {
                for (int unfilledRank = rank; unfilledRank < expectedElements.Count; unfilledRank++)
                {
                    bestMatchingElements.Add(null);
                }
            }

            this.depth--;
            return bestMatchingElements.correlation;
        }

        /// <summary>
        /// Key text such as 2-17-False-11.5. The residual is formatted with one decimal in the
        /// current culture, and NaN prints as that culture's NaN symbol.
        /// </summary>
        private string MakeKey(int rank, int elementIndex, bool undetectedMerge, double residualLoss)
        {
            return String.Format("{0}-{1}-{2}-{3:F1}",
                rank, elementIndex, undetectedMerge, residualLoss);
        }

        /// <summary>
        /// True when any event of the element's group has a PreviousRbs not in noise; the element
        /// itself is used when it is not a sub. Events without a MultiPulseEventAttribute tag do
        /// not count.
        /// </summary>
        private bool CheckIfElementHasValidPreviousRbs(BaseLinkElement element)
        {
            LinkElement groupElement = (LinkElement)this.GetParentGroup(element);

            foreach (OlmPhysicalEvent olmPhysicalEvent in groupElement.PhysicalEvents)
            {
                MultiPulseEventAttribute attributes = olmPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

                if (attributes != null && !attributes.PreviousRbs.IsInNoise)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns 0.0, so subtracting it leaves scores unchanged.
        /// </summary>
        private double ComputeContextPenalty(MatchedElementCollection matchedElements)
        {
            return 0.0;
        }

        /// <summary>
        /// Takes the lowest loss across wavelengths from non-saturated events. Only when none of
        /// them gives a value is the highest saturated loss used, flagged as a lower bound. For a
        /// sub, the value is capped by the group's loss; Math.Min returns NaN when the group loss
        /// is NaN.
        /// </summary>
        private ElementLoss GetMinimumLossOverWavelength(BaseLinkElement element)
        {
            ElementLoss loss = new ElementLoss();

            double footprintLoss = double.NaN;
            double saturationLoss = double.NaN;

            foreach (OlmPhysicalEvent olmPhysicalEvent in element.PhysicalEvents)
            {
                if ((olmPhysicalEvent.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated)
                {
                    saturationLoss = DspTools.Max(saturationLoss, olmPhysicalEvent.PhysicalEvent.Loss);
                }
                else
                {
                    footprintLoss = DspTools.Min(footprintLoss, olmPhysicalEvent.PhysicalEvent.Loss);
                }
            }

            // Example: 1310 nm not saturated at 4.1 dB and 1550 nm saturated at 9.0 dB gives 4.1
            // dB. Both saturated, at 9.0 and 11.0 dB, gives a lower bound of 11.0 dB.
            if (double.IsNaN(footprintLoss) && !double.IsNaN(saturationLoss))
            {
                loss.isLowBoundValue = true;
                loss.value = saturationLoss;
            }
            else
            {
                loss.value = footprintLoss;
            }

            if (BaseLinkElement.IsSub(element) && !double.IsNaN(loss.value))
            {
                ElementLoss groupLoss = this.GetGroupLoss(element);
                loss.value = Math.Min(loss.value, groupLoss.value);
            }

            return loss;
        }

        /// <summary>
        /// Like GetMinimumLossOverWavelength, except that losses on a link-end element are handled
        /// like saturated ones, as lower bounds. When no loss is measured at all, the smallest
        /// multi-pulse estimated loss is used, flagged both as an estimate and as a lower bound.
        /// </summary>
        private ElementLoss GetMinimumLossEstimateOverWavelength(BaseLinkElement element)
        {
            ElementLoss loss = new ElementLoss();

            double footprintLoss = double.NaN;
            double saturationLoss = double.NaN;
            double estimatedLoss = double.NaN;
            double estimatedLossError = double.NaN;

            foreach (OlmPhysicalEvent olmPhysicalEvent in element.PhysicalEvents)
            {
                if ((olmPhysicalEvent.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated ||
                    (element.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                {
                    saturationLoss = DspTools.Max(saturationLoss, olmPhysicalEvent.PhysicalEvent.Loss);
                }
                else
                {
                    footprintLoss = DspTools.Min(footprintLoss, olmPhysicalEvent.PhysicalEvent.Loss);
                }

                MultiPulseEventAttribute attributes = olmPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (attributes != null)
                {
                    // Keeps the error of the smallest estimate together with that estimate.
                    if (double.IsNaN(estimatedLoss) || estimatedLoss > attributes.EstimatedLoss)
                    {
                        estimatedLossError = attributes.LossError;
                        estimatedLoss = DspTools.Min(estimatedLoss, attributes.EstimatedLoss);
                    }
                }
            }

            if (double.IsNaN(footprintLoss) && double.IsNaN(saturationLoss))
            {
                loss.isLowBoundValue = true;
                loss.isEstimatedValue = true;
                loss.value = estimatedLoss;
            }
            else if (double.IsNaN(footprintLoss) && !double.IsNaN(saturationLoss))
            {
                loss.isLowBoundValue = true;
                loss.value = saturationLoss;
            }
            else
            {
                loss.value = footprintLoss;
            }

            // standardDeviation is set from that error whichever branch set the value, and it
            // switches CanContain to its 2-sigma test.
            loss.standardDeviation = estimatedLossError;

            if (BaseLinkElement.IsSub(element) && !double.IsNaN(loss.value))
            {
                ElementLoss groupLoss = this.GetGroupLoss(element);
                loss.value = Math.Min(loss.value, groupLoss.value);
            }

            return loss;
        }

        /// <summary>
        /// Bound from curve level minus local noise per wavelength. The smallest margin among
        /// events without a launch-level problem is returned with lowBoundFound true. If every
        /// event has that problem, the largest margin is returned with lowBoundFound false.
        /// </summary>
        private void GetBoundLossOverWavelength(BaseLinkElement element, out double lossBound, out bool lowBoundFound)
        {
            double minLossBound = double.NaN;
            double maxLossBound = double.NaN;

            foreach (OlmPhysicalEvent olmPhysicalEvent in element.PhysicalEvents)
            {
                double loss = olmPhysicalEvent.PhysicalEvent.CurveLevel - olmPhysicalEvent.PhysicalEvent.LocalNoise;

                if ((olmPhysicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == 0)
                {
                    minLossBound = DspTools.Min(minLossBound, loss);
                }
                else
                {
                    maxLossBound = DspTools.Max(maxLossBound, loss);
                }
            }

            if (double.IsNaN(minLossBound))
            {
                lossBound = maxLossBound;
                lowBoundFound = false;
            }
            else
            {
                lossBound = minLossBound;
                lowBoundFound = true;
            }
        }

        /// <summary>
        /// Loss value with flags. isLowBoundValue means the true loss is at least value
        /// (saturation, noise or link end). isEstimatedValue means value comes from multi-pulse
        /// estimates. A known standardDeviation widens CanContain.
        /// </summary>
        internal class ElementLoss : ICloneable
        {
            public double value;
            public bool isLowBoundValue;
            public bool isEstimatedValue;
            public double standardDeviation;

            public ElementLoss()
            {
                this.value = double.NaN;
                this.isLowBoundValue = false;
                this.isEstimatedValue = false;
                this.standardDeviation = double.NaN;
            }

            /// <summary>
            /// The second argument sets isLowBoundValue; standardDeviation stays NaN.
            /// </summary>
            public ElementLoss(double value, bool isUnderEstimated)
                : this()
            {
                this.value = value;
                this.isLowBoundValue = isUnderEstimated;
            }

            public ElementLoss(double value, bool isLowBoundValue, bool isEstimatedValue)
                : this()
            {
                this.value = value;
                this.isLowBoundValue = isLowBoundValue;
                this.isEstimatedValue = isEstimatedValue;
            }

            /// <summary>
            /// Loss across a span, from the left event's estimated curve level to the right event's
            /// estimated end level. It is a lower bound when the left level is at or above
            /// saturation, or when the right level is at or below end noise. This constructor does
            /// not chain to the default one, so isEstimatedValue stays false.
            /// </summary>
            public ElementLoss(MultiPulseEventAttribute leftAttribute, MultiPulseEventAttribute rightAttribute)
            {
                this.value = leftAttribute.EstimatedCurveLevel - rightAttribute.EstimatedEndLevel;

                // we ensure the value is an estimation when loss is to high
                if (leftAttribute.EstimatedCurveLevel >= leftAttribute.PreviousRbs.SaturationLevel || rightAttribute.EstimatedEndLevel <= rightAttribute.EndNoiseLevel)
                {
                    this.isLowBoundValue = true;
                }

                this.standardDeviation = leftAttribute.LossError;
            }

            /// <summary>
            /// Resets value and both flags, but keeps standardDeviation.
            /// </summary>
            public void Clear()
            {
                this.value = double.NaN;
                this.isLowBoundValue = false;
                this.isEstimatedValue = false;
            }

            public bool IsNaN()
            {
                return double.IsNaN(this.value);
            }

            /// <summary>
            /// Whether this loss can reach templateLoss. With a known standard deviation, it passes
            /// unless the value is proven below templateLoss - 2 sigma: value 5.0, sigma 0.6 and
            /// template 6.0 pass, since 5.0 &gt;= 4.8. A lower bound or a NaN value always passes
            /// that test. Without sigma, the value must reach templateLoss unless it is a lower
            /// bound.
            /// </summary>
            public bool CanContain(double templateLoss)
            {
                if (!double.IsNaN(this.standardDeviation))
                {
                    return !(this < templateLoss - 2 * this.standardDeviation);
                }

                return this >= templateLoss || this.isLowBoundValue;
            }

            /* operators */

            public static bool operator <(ElementLoss loss, double value)
            {
                // < and <= are false for a lower bound, because the true loss may be higher; > and
                // >= compare the value alone.
                return loss.value < value && !loss.isLowBoundValue;
            }

            public static bool operator >(ElementLoss loss, double value)
            {
                return loss.value > value;
            }

            public static bool operator <=(ElementLoss loss, double value)
            {
                return loss.value <= value && !loss.isLowBoundValue;
            }

            public static bool operator >=(ElementLoss loss, double value)
            {
                return loss.value >= value ;
            }

            public static ElementLoss operator -(ElementLoss loss, double value)
            {
                // Subtraction keeps the lower-bound flag but drops isEstimatedValue and resets
                // standardDeviation to NaN.
                return new ElementLoss(loss.value - value, loss.isLowBoundValue);
            }

            /* helpers */
            public override string ToString()
            {
                // Example: 12.345, estimated and a lower bound, prints >~12.35dB, with the decimal
                // separator of the current culture.
                string value = string.Format("{0:F2}dB", this.value);

                if (this.isEstimatedValue)
                {
                    value = "~" + value;
                }

                if (this.isLowBoundValue)
                {
                    value = ">" + value;
                }

                return value;
            }

            #region ICloneable Members

            /// <summary>
            /// Shallow copy; every field is a value type, so the copy does not share state with the
            /// source.
            /// </summary>
            public virtual object Clone()
            {
                ElementLoss clone = (ElementLoss)this.MemberwiseClone();
                return clone;
            }

            #endregion
        }

        /// <summary>
        /// Loss of the enclosing group under the estimate rules, or a NaN ElementLoss when no group
        /// entry precedes the sub in baseElements.
        /// </summary>
        private ElementLoss GetGroupLoss(BaseLinkElement element)
        {
            element = this.GetParentGroup(element);

            if (element != null)
            {
                return this.GetMinimumLossEstimateOverWavelength(element);
            }

            return new ElementLoss();
        }

        /// <summary>
        /// Walks back from a sub through baseElements to the nearest group entry, which depends on
        /// each group being listed before its subs. Elements that are not subs are returned
        /// unchanged.
        /// </summary>
        private BaseLinkElement GetParentGroup(BaseLinkElement element)
        {
            if (BaseLinkElement.IsSub(element))
            {
                for (int rank = this.baseElements.IndexOf(element); rank >= 0; rank--)
                {
                    if (BaseLinkElement.IsGroup(this.baseElements[rank]))
                    {
                        return this.baseElements[rank];
                    }
                }

                return null;
            }

            return element;
        }

        /// <summary>
        /// A NaN nominal loss, meaning the ratio is unknown, selects the unknown-ratio scoring;
        /// otherwise the score measures the distance to the nominal loss.
        /// </summary>
        private double ComputeElementLossCorrelation(ExpectedSplitter expectedSplitter, ElementLoss elementLoss, double lossPenalty)
        {
            if (double.IsNaN(expectedSplitter.NominalLoss))
            {
                return this.ComputeUnknownRatioCorrelation(elementLoss, lossPenalty);
            }

            return this.ComputeKnownRatioCorrelation(expectedSplitter, elementLoss, lossPenalty);
        }

        /// <summary>
        /// Widens the element to the run of adjacent subs whose own minimum loss is NaN, on each
        /// side; an end that is not a SubLinkElement comes back null. Example: subs A (3 dB), B
        /// (NaN), C (NaN), D (2 dB), starting at C: first is B, last is C.
        /// </summary>
        private void IdentifyLocalGroup(BaseLinkElement element, out SubLinkElement firstSub, out SubLinkElement lastSub)
        {
            int elementRank = this.baseElements.IndexOf(element);
            firstSub = null;
            lastSub = null;

            // search for first SubElement
            int firstRank = elementRank;
            while (firstRank > 0 && BaseLinkElement.IsSub(this.baseElements[firstRank - 1]) &&
                double.IsNaN(this.GetMinimumLossOverWavelength(this.baseElements[firstRank - 1]).value))
            {
                firstRank--;
            }

            // search for last SubElement
            int lastRank = elementRank;
            while (lastRank < this.baseElements.Count - 1 && BaseLinkElement.IsSub(this.baseElements[lastRank + 1]) &&
                double.IsNaN(this.GetMinimumLossOverWavelength(this.baseElements[lastRank + 1]).value))
            {
                lastRank++;
            }

            firstSub = this.baseElements[firstRank] as SubLinkElement;
            lastSub = this.baseElements[lastRank] as SubLinkElement;
        }

        /// <summary>
        /// Scores a sub with unknown or estimated loss from the loss across its local run of subs,
        /// taken from multi-pulse levels. The candidate's own estimate is ranked among the run to
        /// set the penalty.
        /// </summary>
        private double ComputeSubEventCorrelation(ExpectedSplitter expectedSplitter, BaseLinkElement element,
            ref ElementLoss residualLoss, ElementLoss matchingLoss)
        {
            SubLinkElement firstSub;
            SubLinkElement lastSub;
            this.IdentifyLocalGroup(element, out firstSub, out lastSub);

            if (firstSub == null || lastSub == null)
            {
                return 0.0;
            }

            double lossWavelength = double.NaN;

            ElementLoss opticalLoss = new ElementLoss();
            // Per wavelength, the smallest span loss is kept, preferring a real value over a lower
            // bound: a lower bound replaces the current pick only when that pick is also a lower
            // bound.
            foreach (OlmPhysicalEvent olmPhysicalEventFirst in firstSub.PhysicalEvents)
            {
                OlmPhysicalEvent olmPhysicalEventLast = lastSub.PhysicalEvents.FindByWavelength(olmPhysicalEventFirst.Wavelength);

                MultiPulseEventAttribute attributesFirst = olmPhysicalEventFirst.PhysicalEvent.Tag as MultiPulseEventAttribute;
                MultiPulseEventAttribute attributesLast = olmPhysicalEventLast.PhysicalEvent.Tag as MultiPulseEventAttribute;

                if (attributesFirst != null && attributesLast != null)
                {
                    ElementLoss opticalTestLoss = new ElementLoss(attributesFirst, attributesLast);
                    if ((opticalTestLoss.value < opticalLoss.value && (!opticalTestLoss.isLowBoundValue || opticalLoss.isLowBoundValue)) ||
                        double.IsNaN(opticalLoss.value))
                    {
                        opticalLoss = opticalTestLoss;
                        lossWavelength = olmPhysicalEventFirst.Wavelength;
                    }
                }
            }

            // A NaN residual is filled from the span loss; because it is passed by ref, the
            // caller's residual changes too.
            if (double.IsNaN(residualLoss.value))
            {
                residualLoss = opticalLoss;
            }

            // The residual, not the span, must reach the detection minimum, and a lower-bound
            // residual always passes that check.
            if (double.IsNaN(opticalLoss.value) || residualLoss < expectedSplitter.DetectionMinLoss)
            {
                return 0.0;
            }

            // Collects the estimated loss of every element in the run at the chosen wavelength.
            List<double> subLoss = new List<double>();
            for (int rank = this.baseElements.IndexOf(firstSub); rank <= this.baseElements.IndexOf(lastSub); rank++)
            {
                MultiPulseEventAttribute attributes = this.baseElements[rank].PhysicalEvents.FindByWavelength(lossWavelength).PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (attributes != null && !double.IsNaN(attributes.EstimatedLoss))
                {
                    subLoss.Add(attributes.EstimatedLoss);
                }
            }

            // No attributes on the candidate at the chosen wavelength: score 0.
            MultiPulseEventAttribute characterizationAttributes = element.PhysicalEvents.FindByWavelength(lossWavelength).PhysicalEvent.Tag as MultiPulseEventAttribute;
            if (characterizationAttributes == null)
            {
                return 0.0;
            }

            MultiPulseEventAttribute currentAttributes = element.PhysicalEvents.FindByWavelength(lossWavelength).PhysicalEvent.Tag as MultiPulseEventAttribute;
            subLoss.Sort();

            // index is 0 for the largest loss in the run and grows for smaller ones; a loss not
            // found keeps the largest index. Example: run losses 1.0, 3.0 and 6.0: a candidate at
            // 6.0 gets index 0 and penalty 2, one at 1.0 gets index 2 and penalty 4.
            int index = subLoss.Count - 1;
            for (int rank = 0; rank < subLoss.Count; rank++)
            {
                if (Math.Abs(subLoss[rank] - currentAttributes.EstimatedLoss) < double.Epsilon)
                {
                    index = subLoss.Count - 1 - rank;
                    break;
                }
            }

            matchingLoss = (ElementLoss)residualLoss.Clone();

            return this.ComputeElementLossCorrelation(expectedSplitter, residualLoss, 2.0 + index);
        }

        /// <summary>
        /// Scores 1 when the loss equals the nominal, falling linearly by up to 0.2 as it moves a
        /// full possible-loss range away, minus a penalty scaled by the same range. An estimated
        /// value adds 1 to the penalty, and a lower bound adds 2.
        /// </summary>
        private double ComputeKnownRatioCorrelation(ExpectedSplitter expectedSplitter, ElementLoss elementLoss, double lossPenalty)
        {
            double correlationMinLoss = expectedSplitter.DetectionMinLoss;
            double bestLossCorrelation = 0.0;

            if (elementLoss.isEstimatedValue)
            {
                lossPenalty += 1.0;
            }
            // A lower bound is tested against 1.5 dB instead of the detection minimum, and 1.5 dB
            // is added to it before it is compared with the nominal loss.
            if (elementLoss.isLowBoundValue)
            {
                lossPenalty += 2.0;
                correlationMinLoss = twoByNOffset;
                bestLossCorrelation = twoByNOffset;
            }

            if (!elementLoss.CanContain(correlationMinLoss))
            {
                return 0.0;
            }

            // A NaN loss that passed the test, which means a lower bound, gets a flat 0.5.
            if (double.IsNaN(elementLoss.value))
            {
                return 0.5;
            }

            // Example with nominal 7.2, detection 6.0, range 2.5 to 28 and no penalty: loss 7.2
            // scores 1.0, loss 6.0 scores 1 - 0.2 * 1.2 / 25.5 = 0.991, and loss 30 scores 1 - 0.2
            // * 22.8 / 25.5 = 0.821. Max lifts a value let through by the sigma test up to the
            // minimum.
            double splitterLoss = 1.0 - 0.2 * Math.Min(1.0, Math.Abs(Math.Max(elementLoss.value + bestLossCorrelation, correlationMinLoss) - expectedSplitter.NominalLoss) /
                (expectedSplitter.MaxPossibleLoss - expectedSplitter.MinPossibleLoss)); // 0.8 by default

            // Example: a penalty of 2 over the default 25.5 dB range costs 0.0157.
            double penalty = lossPenalty * 0.2 / (expectedSplitter.MaxPossibleLoss - expectedSplitter.MinPossibleLoss); // 0.000 to 0.40

            return splitterLoss - penalty;
        }

        /// <summary>
        /// Score for a splitter of unknown ratio: 0.55 at 2.5 dB, rising linearly to 0.75 at 28 dB
        /// and above. Lower bounds get a flat 0.55, and each penalty unit costs 0.2 / 25.5.
        /// </summary>
        private double ComputeUnknownRatioCorrelation(ElementLoss elementLoss, double lossPenalty)
        {
            double correlationMinLoss = minSplitterLoss;

            if (elementLoss.isEstimatedValue)
            {
                lossPenalty += 1.0;
            }

            // during old_splitter measurements, we can have splitter competation at the end of otdr trace.
            if (elementLoss.isLowBoundValue)
            {
                correlationMinLoss = twoByNOffset;
            }

            // A loss below the minimum is rejected unless it is both estimated and a lower bound.
            // Example: 10 dB scores 0.55 + 0.2 * 7.5 / 25.5 = 0.609.
            if (elementLoss.value < correlationMinLoss)
            {
                if (!elementLoss.isEstimatedValue || !elementLoss.isLowBoundValue)
                {
                    return 0.0;
                }
            }

            double penalty = lossPenalty * 0.2 / 25.5; // 0.000 to 0.040 -> max 10.2dB
            if (elementLoss.isLowBoundValue)
            {
                return 0.55 - penalty;
            }

            return 0.55 - penalty + 0.2 * (Math.Min(elementLoss.value, maxSplitterLoss) - minSplitterLoss) / 25.5;
        }

        private void TestOperators()
        {
            ElementLoss a = new ElementLoss(10.0, false);

            a = new ElementLoss(10.0, true);

            a = new ElementLoss(10.0, false, true);
            a.standardDeviation = 1.0;

            a = new ElementLoss(10.0, true, true);
            a.standardDeviation = 1.0;
        }

        /// <summary>
        /// Checks ComputeElementLossCorrelation against tables of scores for the loss list: known
        /// ratio (nominal 7.2, detection 6.0) or unknown ratio, plain or lower-bound loss, and
        /// penalty 0, 2 or 3. The first table that does not match throws InvalidProgramException.
        /// </summary>
        private void TestCorrelationFunction()
        {
            double[] loss = { 0.0, 1.4, twoByNOffset, 1.6, minSplitterLoss, 4.5, 5.6, 5.7, 5.8, 5.9, 6.0, 6.1, 7.1, 7.2, 7.3, 8.6, 8.7, 8.8, 27, maxSplitterLoss, 30.0 };

            double[] result = {     0.0,   // 1x.
                                    0.0,
                                    0.0,
                                    0.0,
                                    0.0,
                                    0.000, 0.0, 0.0, 0.0, 0.0, // 10
                                    0.991, 0.991, 0.999, 1.000, 0.999,
                                    0.989, 0.988, 0.987, 0.845, 0.837, // 20
                                    0.821   };

            // normal mode
            bool success = this.CheckCorrelationFunction(loss, result, 7.2, 6.0, false, 0.0);
            if (!success)
            {
                throw new InvalidProgramException("Bad correlation function P=L, 1xR");
            }

            result = new double[]{  0.000, // 1x.
                                    0.000,
                                    0.000,
                                    0.000,
                                    0.550,
                                    0.566, 0.574, 0.575, 0.576, 0.577, // 10
                                    0.577, 0.578, 0.586, 0.587, 0.588,
                                    0.598, 0.599, 0.599, 0.742, 0.750, // 20
                                    0.750};

            // with start/end at detection threshold
            success = this.CheckCorrelationFunction(loss, result, double.NaN, double.NaN, false, 0.0);
            if (!success)
            {
                throw new InvalidProgramException("Bad correlation function P=L, 1x?");
            }

            result = new double[]{  0.000, // max
                                    0.000,
                                    0.975,
                                    0.975,
                                    0.975,
                                    0.975, 0.984, 0.984, 0.984, 0.983, // 10
                                    0.982, 0.981, 0.973, 0.973, 0.972,
                                    0.962, 0.961, 0.960, 0.817, 0.809, // 20
                                    0.794 };

            // reverse mode
            success = this.CheckCorrelationFunction(loss, result, 7.2, 6.0, true, 0.0);
            if (!success)
            {
                throw new InvalidProgramException("Bad correlation function P>L, 1xR");
            }

            result = new double[]{  0.000, // 1xiR
                                    0.000,
                                    0.550,
                                    0.550,
                                    0.550,
                                    0.550, 0.550, 0.550, 0.550, 0.550, // 10
                                    0.550, 0.550, 0.550, 0.550, 0.550,
                                    0.550, 0.550, 0.550, 0.550, 0.550, // 20
                                    0.550};

            // with start/end at detection threshold
            success = this.CheckCorrelationFunction(loss, result, double.NaN, double.NaN, true, 0.0);
            if (!success)
            {
                throw new InvalidProgramException("Bad correlation function P>L, 1x?");
            }

            result = new double[]{  0.000, // 1x.
                                    0.000,
                                    0.000,
                                    0.000,
                                    0.000,
                                    0.000, 0.000, 0.000, 0.000, 0.000, // 10
                                    0.975, 0.976, 0.984, 0.984, 0.984,
                                    0.973, 0.973, 0.972, 0.829, 0.821, // 20
                                    0.805 };

            // normal mode
            success = this.CheckCorrelationFunction(loss, result, 7.2, 6.0, false, 2.0);
            if (!success)
            {
                throw new InvalidProgramException("Bad correlation function Sub Pres=L, 1xR");
            }

            result = new double[]{  0.000, // 1x.
                                    0.000,
                                    0.000,
                                    0.000,
                                    0.534,
                                    0.550, 0.559, 0.559, 0.560, 0.561, // 10
                                    0.562, 0.563, 0.570, 0.571, 0.572,
                                    0.582, 0.583, 0.584, 0.726, 0.734, // 20
                                    0.734};

            // with start/end at detection threshold
            success = this.CheckCorrelationFunction(loss, result, double.NaN, double.NaN, false, 2.0);
            if (!success)
            {
                throw new InvalidProgramException("Bad correlation function Sub Pres=L, 1x?");
            }

            result = new double[]{  0.000, // max
                                    0.000,
                                    0.959,
                                    0.959,
                                    0.959,
                                    0.959, 0.968, 0.969, 0.968, 0.967, // 10
                                    0.966, 0.965, 0.958, 0.957, 0.956,
                                    0.946, 0.945, 0.944, 0.802, 0.794, // 20
                                    0.778 };

            // reverse mode
            success = this.CheckCorrelationFunction(loss, result, 7.2, 6.0, true, 2.0);
            if (!success)
            {
                throw new InvalidProgramException("Bad correlation function Sub Pres>L, 1xR");
            }

            result = new double[]{  0.000, // 1xiR
                                    0.000,
                                    0.534,
                                    0.534,
                                    0.534,
                                    0.534, 0.534, 0.534, 0.534, 0.534, // 10
                                    0.534, 0.534, 0.534, 0.534, 0.534,
                                    0.534, 0.534, 0.534, 0.534, 0.534, // 20
                                    0.534};

            // with start/end at detection threshold
            success = this.CheckCorrelationFunction(loss, result, double.NaN, double.NaN, true, 2.0);
            if (!success)
            {
                throw new InvalidProgramException("Bad correlation function Sub Pres>L, 1x?");
            }

            result = new double[]{  0.000, // 1x.
                                    0.000,
                                    0.000,
                                    0.000,
                                    0.000,
                                    0.000, 0.000, 0.000, 0.000, 0.000, // 10
                                    0.967, 0.968, 0.976, 0.976, 0.976,
                                    0.965, 0.965, 0.964, 0.821, 0.813, // 20
                                    0.798 };

            // normal mode
            success = this.CheckCorrelationFunction(loss, result, 7.2, 6.0, false, 3.0);
            if (!success)
            {
                throw new InvalidProgramException("Bad correlation function Sub Pest=L, 1xR");
            }

            result = new double[]{  0.000, // 1x.
                                    0.000,
                                    0.000,
                                    0.000,
                                    0.526,
                                    0.542, 0.551, 0.552, 0.552, 0.553, // 10
                                    0.554, 0.555, 0.563, 0.563, 0.564,
                                    0.574, 0.575, 0.576, 0.719, 0.726, // 20
                                    0.726};

            // with start/end at detection threshold
            success = this.CheckCorrelationFunction(loss, result, double.NaN, double.NaN, false, 3.0);
            if (!success)
            {
                throw new InvalidProgramException("Bad correlation function Sub Pest=L, 1x?");
            }

            result = new double[]{  0.000, // max
                                    0.000,
                                    0.951,
                                    0.951,
                                    0.951,
                                    0.951, 0.960, 0.961, 0.960, 0.959,
                                    0.958, 0.958, 0.950, 0.949, 0.948,
                                    0.938, 0.937, 0.936, 0.794, 0.786,
                                    0.770 };

            // reverse mode
            success = this.CheckCorrelationFunction(loss, result, 7.2, 6.0, true, 3.0);
            if (!success)
            {
                throw new InvalidProgramException("Bad correlation function Sub Pest>L, 1xR");
            }

            result = new double[]{  0.000, // 1xiR
                                    0.000,
                                    0.526,
                                    0.526,
                                    0.526,
                                    0.526, 0.526, 0.526, 0.526, 0.526, // 10
                                    0.526, 0.526, 0.526, 0.526, 0.526,
                                    0.526, 0.526, 0.526, 0.526, 0.526, // 20
                                    0.526};

            // with start/end at detection threshold
            success = this.CheckCorrelationFunction(loss, result, double.NaN, double.NaN, true, 3.0);
            if (!success)
            {
                throw new InvalidProgramException("Bad correlation function Sub Pest>L, 1x?");
            }

        }

        /// <summary>
        /// Returns false on a length mismatch, or at the first score off by more than 0.001. The
        /// test splitter keeps the default 2.5 to 28 dB range.
        /// </summary>
        private bool CheckCorrelationFunction(double[] loss, double[] result, double splitterNominalLoss, double splitterMinLoss, bool lossUnderEstimated, double lossPenalty)
        {
            bool isValid = true;

            if (loss.Length != result.Length)
            {
                return false;
            }

            ExpectedSplitter expectedSplitter = new ExpectedSplitter();
            expectedSplitter.NominalLoss = splitterNominalLoss;
            expectedSplitter.DetectionMinLoss = splitterMinLoss;

            for (int rank = 0; rank < loss.Length; rank++)
            {
                ElementLoss testedLoss = new ElementLoss(loss[rank], lossUnderEstimated);
                double markovRatio = this.ComputeElementLossCorrelation(expectedSplitter, testedLoss, lossPenalty);
                double error = Math.Abs(markovRatio - result[rank]);
                if (error > 0.001)
                {
                    isValid = false;
                    break;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Marks at most two events as Splice: the first one past the start with loss
        /// over 1.2 dB, and a later one found before the first valid fiber section. If no later
        /// event qualifies, the link-end event is used, unless the first joint already sits in a
        /// group that holds the link end.
        /// </summary>
        public void IdentifyCouplers()
        {
            if (this.OlmMeasurement == null)
            {
                throw new ArgumentNullException("OlmMeasurement");
            }

            // Consolidation couplers are searched on CWDM or DWDM traces (trace types 1 and 2) unless
            // detection is limited to multi-couplers. With OnlyMono they are also searched on any
            // consolidation measurement.
            bool traceType12 = this.OlmMeasurement.OtdrTraceType == OtdrTraceType.Cwdm ||
                this.OlmMeasurement.OtdrTraceType == OtdrTraceType.Dwdm;

            bool identifyConsolidationCoupler =
                (this.OlmMeasurement.CouplerDetection != CouplerDetectionType.OnlyMultiCoupler && traceType12) ||
                (this.OlmMeasurement.CouplerDetection == CouplerDetectionType.OnlyMono && OlmAnalysis.IsConsolidationMeasurement(this.OlmMeasurement));

            if (!identifyConsolidationCoupler)
            {
                return;
            }

            // firstCouplerPair is the first element over 1.2 dB. couplerPair is the last later one
            // that qualifies. backupCouplerPair is the link-end element, used when no later one
            // qualifies.
            LinkElementPair firstCouplerPair = new LinkElementPair();
            LinkElementPair couplerPair = new LinkElementPair();
            LinkElementPair backupCouplerPair = new LinkElementPair();

            bool beginningOfOlm = false;
            LinkElement backupElement = null;

            // backupElement tracks the group whose subs are being walked, and a plain element
            // clears it. A sub with NaN loss can then fall back to its group's first event.
            foreach (BaseLinkElement fbtSplitterElement in this.olmMeasurement.LinkElements.GetLinkElementsEnumerator())
            {
                if (BaseLinkElement.IsGroup(fbtSplitterElement))
                {
                    backupElement = fbtSplitterElement as LinkElement;
                }
                else
                {
                    if (!BaseLinkElement.IsSub(fbtSplitterElement))
                    {
                        backupElement = null;      
                    }

                    beginningOfOlm |= (fbtSplitterElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart;

                    if (beginningOfOlm)
                    {
                        // The LinkStart element itself is checked only when a launch fiber is
                        // present.
                        if (this.olmMeasurement.LaunchFiberLength != 0.0 ||
                            (fbtSplitterElement.Status & LinkElementStatus.LinkStart) != LinkElementStatus.LinkStart)
                        {
                            double loss = fbtSplitterElement.PhysicalEvents[0].PhysicalEvent.Loss;
                            if (double.IsNaN(loss) && backupElement != null)
                            {
                                loss = backupElement.PhysicalEvents[0].PhysicalEvent.Loss;
                            }

                            if (loss > 1.2)
                            {
                                if (firstCouplerPair.LinkElement != null)
                                {
                                    // A later element must not be the link end. When it shares the
                                    // first element's group, it needs more than 2.4 dB. Each
                                    // qualifying element overwrites couplerPair.
                                    if ((fbtSplitterElement.Status & LinkElementStatus.LinkEnd) == 0 &&
                                        (backupElement == null || backupElement != firstCouplerPair.GroupElement || loss > 2.4))
                                    {
                                        couplerPair = new LinkElementPair(backupElement, fbtSplitterElement);
                                    }
                                }
                                else
                                {
                                    firstCouplerPair = new LinkElementPair(backupElement, fbtSplitterElement);

                                    firstCouplerPair.LinkElement.Type = LinkElementType.Splice;
                                }
                            }

                            if ((fbtSplitterElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                            {
                                backupCouplerPair = new LinkElementPair(backupElement, fbtSplitterElement);
                            }

                            // Scanning stops after the first ValidFiberSection element.
                            if ((fbtSplitterElement.Status & LinkElementStatus.ValidFiberSection) == LinkElementStatus.ValidFiberSection)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // The link end is used as the fallback unless the first element is a sub of a group
            // that carries LinkEnd.
            if (couplerPair.LinkElement == null && backupCouplerPair.LinkElement != null)
            {
                if (firstCouplerPair.GroupElement == null || !firstCouplerPair.IsGroup || (firstCouplerPair.GroupElement.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.LinkEnd)
                {
                    couplerPair = backupCouplerPair;
                }
            }

            if (couplerPair.LinkElement != null)
            {
                couplerPair.LinkElement.Type = LinkElementType.Splice;
            }
        }

        /// <summary>
        /// Flags the End, Connector or Virtual subs of the group that lie within tolerance of the
        /// unbalanced splitter sub as internal events. Example: tolerance 2 m with the splitter at
        /// 500 m: a connector at 501.5 m is flagged.
        /// </summary>
        internal void UpdateValidInternalEventStatus(SubLinkElement subUnbSplit, LinkElement groupElement, double tolerance, LinkAnalysis linkAnalysis)
        {
            foreach (SubLinkElement splEvt in groupElement.SubLinkElements)
            {
                if (splEvt.Type == LinkElementType.End ||
                    splEvt.Type == LinkElementType.Connector ||
                    splEvt.Type == LinkElementType.Virtual)
                {
                    if (Math.Abs(splEvt.Position - subUnbSplit.Position) <= tolerance)
                    {
                        linkAnalysis.AddInternalEventStatus(splEvt);
                    }
                }
            }
        }


        /// <summary>
        /// Loss expectations for one expected splitter: nominal loss, detection minimum, and the
        /// possible-loss range that scales scores. The default constructor leaves nominal and
        /// detection at NaN with a range of 2.5 to 28 dB.
        /// </summary>
        internal class ExpectedSplitter
        {
            private double detectionMinLoss = double.NaN;
            private double nominalLoss = double.NaN;
            private double minPossibleLoss = minSplitterLoss;
            private double maxPossibleLoss = maxSplitterLoss;

            /// <summary>
            /// Coupler split ratios with parallel minimum-loss tables for the through and tap
            /// ports, interpolated by GetCouplerMinLoss.
            /// </summary>
            private static readonly float[] couplerRatios = new float[] { 0.01f, 0.02f, 0.03f, 0.05f, 0.1f, 0.2f, 0.25f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.75f, 0.8f, 0.85f, 0.9f, 0.93f, 0.95f, 0.99f };
            private static readonly double[] couplerThruMinLoss = new double[] { 15.33, 11.65, 11.07, 10.1, 8.34, 6.12, 5.33, 4.66, 3.57, 2.7, 2.04, 1.41, 1.15, 0.94, 0.65, 0.44, 0.3, 0.23, 0.12 };
            private static readonly double[] couplerTapMinLoss = new double[] { 0.1, 0.1, 0.1, 0.1, 0.32, 0.81, 1.07, 1.37, 1.97, 2.7, 3.67, 4.79, 5.55, 6.58, 7.2, 9.13, 10.5, 11.65, 18.06 };
            private static readonly double couplerMinExcessLoss = 0.1;

            public ExpectedSplitter()
            {
            }

            /// <summary>
            /// A pass-through unbalanced splitter gets a 0 to 20 dB range. Other unbalanced
            /// splitters get 20.5 dB as the top; without a typical loss, the bottom rises by the
            /// coupler through loss minus 0.15. Example: ratio 0.3 gives -10 log10(0.7) = 1.55 dB,
            /// so the minimum is 2.5 + 1.40 = 3.90 dB. A 2xN splitter's minimum becomes 1.0, except
            /// in the pass-through case, which returns first.
            /// </summary>
            public ExpectedSplitter(BaseLinkElement expectedElement, bool isLineMeasurement)
            {
                this.nominalLoss = ComputeNominalLoss(expectedElement);
                this.detectionMinLoss = GetSplitterMinLoss(expectedElement, isLineMeasurement);

                if (expectedElement.Type == LinkElementType.UnbalancedSplitter && expectedElement.UnbalancedSplitterPassThru)
                {
                    this.minPossibleLoss = 0.0;
                    this.maxPossibleLoss = 20.0;
                    return;
                }
                else if (expectedElement.Type == LinkElementType.UnbalancedSplitter)
                {
                    if (!double.IsNaN(expectedElement.TypicalLoss))
                    {
                        this.minPossibleLoss = minSplitterLoss;
                        this.maxPossibleLoss = 20.5;
                    }
                    else
                    {
                        double couplerNominalLoss = -10.0 * Math.Log10(1f - expectedElement.Ratio);
                        this.minPossibleLoss = minSplitterLoss + Math.Max(0.0, couplerNominalLoss - 0.15);
                        this.maxPossibleLoss = 20.5;
                    }
                }

                if (expectedElement.TwoByNSplitter)
                {
                    this.minPossibleLoss = 1.0;
                }
            }

            public double DetectionMinLoss
            {
                get { return this.detectionMinLoss; }
                set { this.detectionMinLoss = value; }
            }

            public double NominalLoss
            {
                get { return this.nominalLoss; }
                set { this.nominalLoss = value; }
            }

            public double MinPossibleLoss
            {
                get { return this.minPossibleLoss; }
            }

            public double MaxPossibleLoss
            {
                get { return this.maxPossibleLoss; }
            }

            private double GetCouplerThruMinLoss(float ratio)
            {
                return this.GetCouplerMinLoss(ratio, couplerRatios, couplerThruMinLoss);
            }

            private double GetCouplerTapMinLoss(float ratio)
            {
                return this.GetCouplerMinLoss(ratio, couplerRatios, couplerTapMinLoss);
            }

            /// <summary>
            /// Clamps to the first or last table value outside the ratio range and interpolates
            /// linearly between neighbours. Example: through loss at 0.15 lies between 0.1 (8.34
            /// dB) and 0.2 (6.12 dB), giving 6.12 + 22.2 * 0.05 = 7.23 dB.
            /// </summary>
            private double GetCouplerMinLoss(float ratio, float[] ratios, double[] loss)
            {
                if (ratio <= ratios[0])
                {
                    return loss[0];
                }

                if (ratio >= ratios[ratios.Length - 1])
                {
                    return loss[ratios.Length - 1];
                }

                for (int rank = 1; rank < ratios.Length; rank++)
                {
                    if (ratio == ratios[rank])
                    {
                        return loss[rank];
                    }

                    if (ratio < ratios[rank])
                    {
                        return loss[rank] - (loss[rank] - loss[rank - 1]) / (ratios[rank] - ratios[rank - 1]) * (ratios[rank] - ratio);
                    }
                }

                return double.NaN;
            }

            /// <summary>
            /// Index of the smallest listed ratio at or above the element's ratio: 8 gives 2, 3
            /// rounds up to 4 and gives 1, and 0 or 1 gives 0.
            /// </summary>
            private int GetSplitterIndex(BaseLinkElement element)
            {
                int splitterRatio = element.SplitterRatio;
                int splitterIndex = 0;

                for (splitterIndex = 0; splitterIndex < splitterRatios.Length; splitterIndex++)
                {
                    if (splitterRatio <= splitterRatios[splitterIndex])
                    {
                        break;
                    }
                }

                return splitterIndex;
            }

            /// <summary>
            /// For a pass-through unbalanced splitter, the detection minimum is 90% of its typical
            /// loss, or the coupler through-port minimum. Otherwise it is the table value for the
            /// ratio (0 for 1x1). An unbalanced tap then uses the component's typical loss less
            /// about 10%, or adds the coupler tap minimum. 2xN subtracts 1.5 dB, and a line
            /// measurement subtracts 5 log10(ratio). Example: 1x8 2xN on a line measurement: 8.5 -
            /// 1.5 - 4.52 = 2.48 dB.
            /// </summary>
            private double GetSplitterMinLoss(BaseLinkElement element, bool isLineMeasurement)
            {
                double minLoss = 0.0;
                if (element.Type == LinkElementType.UnbalancedSplitter && element.UnbalancedSplitterPassThru)
                {
                    if (!double.IsNaN(element.TypicalLoss))
                    {
                        minLoss = Math.Abs(element.TypicalLoss - element.TypicalLoss * lossTolerance);
                    }
                    else
                    {
                        minLoss = this.GetCouplerThruMinLoss(element.Ratio);
                    }
                }
                else
                {
                    if (element.SplitterRatio == 1)
                    {
                        minLoss = 0.0;
                    }
                    else
                    {
                        int index = this.GetSplitterIndex(element);
                        minLoss = splitterDetectionMinLoss[index];
                    }

                    if (element.Type == LinkElementType.UnbalancedSplitter)
                    {
                        if (element.Component != null && !double.IsNaN(element.Component.SubLinkElements[0].TypicalLoss))
                        {
                            minLoss = Math.Abs(element.Component.SubLinkElements[0].TypicalLoss - Math.Max(element.Component.SubLinkElements[0].TypicalLoss, minLoss) * lossTolerance);
                        }
                        else
                        {
                            minLoss += this.GetCouplerTapMinLoss(element.Ratio);
                        }
                    }
                }

                if (element.TwoByNSplitter)
                {
                    minLoss -= twoByNOffset;
                }

                if (isLineMeasurement)
                {
                    minLoss -= 5.0 * Math.Log10((double)element.SplitterRatio);
                }

                return minLoss;
            }

            /// <summary>
            /// Pass-through unbalanced splitters use their typical loss, else -10 log10(ratio) +
            /// 0.1, else infinity. Other splitters with a ratio use the table (0 for 1x1), and
            /// unbalanced taps use the component's typical loss or add the coupler loss; 2xN then
            /// subtracts 1.5 dB. Without a ratio the result is NaN. Example: 1x8 unbalanced tap
            /// with ratio 0.3: 10.7 + 1.55 + 0.1 = 12.35 dB.
            /// </summary>
            private double ComputeNominalLoss(BaseLinkElement element)
            {
                double nominalLoss = double.NaN;

                if (element.Type == LinkElementType.UnbalancedSplitter && element.UnbalancedSplitterPassThru)
                {
                    if (!double.IsNaN(element.TypicalLoss))
                    {
                        nominalLoss = element.TypicalLoss;
                    }
                    else if (element.Ratio > 0)
                    {
                        nominalLoss = -10.0 * Math.Log10(element.Ratio) + couplerMinExcessLoss;
                    }
                    else
                    {
                        nominalLoss = double.PositiveInfinity;
                    }
                }
                else if (element.SplitterRatio > 0)
                {
                    if (element.SplitterRatio == 1)
                    {
                        nominalLoss = 0.0;
                    }
                    else
                    {
                        int index = this.GetSplitterIndex(element);
                        nominalLoss = splitterNominalLoss[index];
                    }

                    if (element.Type == LinkElementType.UnbalancedSplitter)
                    {
                        if (element.Component != null && !double.IsNaN(element.Component.SubLinkElements[0].TypicalLoss))
                        {
                            nominalLoss = element.Component.SubLinkElements[0].TypicalLoss;
                        }
                        else
                        {
                            double couplerNominalLoss = double.PositiveInfinity;
                            if (element.Ratio < 1)
                            {
                                couplerNominalLoss = -10.0 * Math.Log10(1f - element.Ratio) + couplerMinExcessLoss;
                            }

                            nominalLoss += couplerNominalLoss;
                        }
                    }

                    if (element.TwoByNSplitter)
                    {
                        nominalLoss -= twoByNOffset;
                    }
                }

                return nominalLoss;
            }
        }

        /// <summary>
        /// Detection minimum exactly as ExpectedSplitter computes it, including the unbalanced, 2xN
        /// and line-measurement adjustments.
        /// </summary>
        public static double GetSplitterDetectionMinLoss(BaseLinkElement element, bool isLineMeasurement)
        {
            ExpectedSplitter expectedSplitter = new ExpectedSplitter(element, isLineMeasurement);

            return expectedSplitter.DetectionMinLoss;
        }

        /// <summary>
        /// Table detection minimum minus 5 log10(ratio), without the unbalanced or 2xN adjustments.
        /// 1x1 returns 0, and ratio 0 gets no correction. Example: 1x32 gives 14.6 - 7.53 = 7.07
        /// dB.
        /// </summary>
        public static double GetSplitterDetectionMinLossFromCO(BaseLinkElement element)
        {
            int index = GetSplitterIndex(element);
            double lossCorrection = 0.0;

            if (element.SplitterRatio > 0)
            {
                lossCorrection = 5.0 * Math.Log10(element.SplitterRatio);
            }

            if (element.SplitterRatio == 1)
            {
                return 0;
            }
            
            return splitterDetectionMinLoss[index] - lossCorrection;
        }

        public static double GetSplitterNominalLoss(BaseLinkElement element)
        {
            ExpectedSplitter expectedSplitter = new ExpectedSplitter(element, false);
            return expectedSplitter.NominalLoss;
        }

        /// <summary>
        /// Nominal loss plus 5 log10(ratio). Example: a balanced 1x32 gives 17.3 + 7.53 = 24.83 dB.
        /// </summary>
        public static double GetSplitterNominalLossFromCO(BaseLinkElement element)
        {
            return GetSplitterNominalLoss(element) + 5.0 * Math.Log10((double)element.SplitterRatio);
        }

        /// <summary>
        /// Same lookup as ExpectedSplitter.GetSplitterIndex, for the static helpers.
        /// </summary>
        private static int GetSplitterIndex(BaseLinkElement element)
        {
            int splitterRatio = element.SplitterRatio;
            int splitterIndex = 0;

            for (splitterIndex = 0; splitterIndex < splitterRatios.Length; splitterIndex++)
            {
                if (splitterRatio <= splitterRatios[splitterIndex])
                {
                    break;
                }
            }

            return splitterIndex;
        }

        /// <summary>
        /// Ratio from loss: below 2.5 dB gives 0; otherwise it is the first ratio whose detection
        /// window holds loss + 0.1, else 128. Example: 7.0 dB tests 7.1 against 2.5 to 6 (no), then
        /// 5.5 to 9.0 (yes), and returns 4. 30 dB is clipped to 28 and returns 128.
        /// </summary>
        internal static int GetSplitterRatio(double loss)
        {
            loss = Math.Min(loss, maxSplitterLoss);

            if (loss < splitterDetectionMinLoss[0])
            {
                return 0;
            }

            int rank = 0;

            while (rank < splitterRatios.Length - 1)
            {
                if (loss + lossTolerance < splitterDetectionMinLoss[rank] ||
                    loss + lossTolerance > splitterDetectionMaxLoss[rank])
                {
                    rank++;
                }
                else
                {
                    break;
                }
            }

            return splitterRatios[rank];
        }

        /// <summary>
        /// Penalty subtracted from a candidate's path score. Link-end elements cost 5.0 in
        /// distributed-tap measurements outside low-density nets, and 0.49 otherwise. A link start
        /// costs 0.5 loss units and a plain fiber-section element 0.2, each times 0.2 over the
        /// splitter's loss range (0.0039 and 0.0016 on the default range); in tap measurements with
        /// a topology, a fiber section costs 1.
        /// </summary>
        private double GetElementPenalty(BaseLinkElement element, ExpectedSplitter expectedSplitter)
        {
            if (element == null)
            {
                return 0.0;
            }

            double penalty = 0.0;

            if ((element.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
            {
                DistributedTapTopology tdTopology = this.olmMeasurement.Topology as DistributedTapTopology;
                if (tdTopology != null && unbalancedSplitterTapMeasurement && !tdTopology.InternalEventsLowDensityNet)
                {
                    penalty += 5.0;
                }
                else
                {
                    penalty += 0.49; // X11R1 : NOK test on this value = 0.456
                }
            }

            if ((element.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
            {
                double typicalLoss = 0.5;

                penalty += typicalLoss * 0.2 / (expectedSplitter.MaxPossibleLoss - expectedSplitter.MinPossibleLoss);
            }

            if ((element.Status & LinkElementStatus.ValidFiberSection) == LinkElementStatus.ValidFiberSection &&
                (element.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) == 0)
            {
                if (this.olmMeasurement.Topology != null && unbalancedSplitterTapMeasurement)
                {
                    penalty += 1;
                }
                else
                {
                    double typicalLoss = 0.2;
                    penalty += typicalLoss * 0.2 / (expectedSplitter.MaxPossibleLoss - expectedSplitter.MinPossibleLoss);
                }
            }
            
            return penalty;
        }
    }
}
