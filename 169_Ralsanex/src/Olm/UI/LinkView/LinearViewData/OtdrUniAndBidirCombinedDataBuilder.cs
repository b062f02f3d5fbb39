/*
 * Builds a link-view data model from one or more OTDR measurement pairs, each a single-pulse or
 * bidirectional trace, by merging their events into one shared linked list of element lists. The
 * constructors validate the pairs, attach a primary builder to each pair, fill its direction,
 * length and loopback details, and decide whether BA pairs are reversed when they are mixed with
 * other directions. After Initialize, BuildElements walks each pair's events, gives each a span
 * class, turns the visible ones into OtdrLinkEvent objects and places them in the list. The first
 * pair seeds the list; later pairs are matched against it or inserted by position or by number,
 * while positionBasedNodeList records each inserted node. BuildLinkInformation and the refresh,
 * numbering, loop and group-index methods then read and rewrite that same list, using
 * OriginalLinkMeasurement as the link-level reference.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.Data;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Properties;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using MeasurementBuilderBase = Ralsanex.FastReporter.LinkViewData.LinearViewData.MeasurementBuilderBase;

#endregion

using Convert = System.Convert;
namespace Ralsanex.Olm.UI.LinkView.LinearViewData
{
    /// <summary>
    /// Holds all built state in instance fields, so one instance holds one link view; Clear empties
    /// the pairs, the element linked list and the recorded node list together.
    /// </summary>
    public class OtdrUniAndBidirCombinedDataBuilder : MeasurementBuilderBase
    {
        /// <summary>
        /// Model returned by LinkViewSpecific; its ElementsLinkedList is the merged list that every
        /// build, match, numbering and refresh method in this class reads and writes.
        /// </summary>
        private readonly LinkViewDataModel linkViewSpecificAdoptee;
        /// <summary>
        /// Order matters: the pair at index 0 seeds the linked list directly in MatchElements and
        /// CreateIElement, and with a reference it is also the OriginalLinkMeasurement.
        /// </summary>
        private readonly List<MeasurementPair> measurementPairs;
        /// <summary>
        /// Side list of nodes that UpdateElementLinkedListByPosition searches for the node to
        /// insert before; each insertion made by the update methods also records the new node here,
        /// and Initialize and Clear empty it.
        /// </summary>
        private readonly List<ElementNode> positionBasedNodeList = new List<ElementNode>();

        /// <summary>
        /// Shared instance that computes each event's status, both when an element is created and
        /// when the events are refreshed.
        /// </summary>
        private readonly OtdrEventOperations objEventOperations = OtdrEventOperations.GetInstance();
        private const string LOSS_UNIT = "dB";

        /// <summary>
        /// Picks the first pair as OriginalLinkMeasurement instead of the shortest one, and is
        /// passed on to element numbering.
        /// </summary>
        private bool hasReference;
        /// <summary>
        /// Cache for OriginalLinkMeasurement, filled on the first read that finds pairs; nothing in
        /// this class clears it afterwards.
        /// </summary>
        private MeasurementPair linkMeasurement;
        /// <summary>
        /// Gates every step of ResetMergeGroupIndex; Initialize sets it back to false.
        /// </summary>
        private bool measurementsContainGroup;
        /// <summary>
        /// Set through IsLoopbackMeasurement and copied onto every pair by Initialize; it turns on
        /// loop span classes, the per-pair LoopStatus and BuildCableLoopSpanDetails.
        /// </summary>
        private bool isLoopbackMeasurement;

        /// <summary>
        /// Shared by both public constructors: creates an empty model around a new LinkInformation
        /// and sets the global status to be computed from the measurement.
        /// </summary>
        private OtdrUniAndBidirCombinedDataBuilder()
        {
            linkViewSpecificAdoptee = new LinkViewDataModel(new LinkInformation());
            measurementPairs = new List<MeasurementPair>();
            linkViewSpecificAdoptee.LinkInformation.GlobalStatusCalculationWay = GlobalStatusCalculationWay.FromMeasurement;
        }

        /// <summary>
        /// Validation runs before the pair is stored, so a null pair or null primary measurement
        /// throws ArgumentNullException and leaves the list empty; SetRevertBA then creates the
        /// pair's builder.
        /// </summary>
        public OtdrUniAndBidirCombinedDataBuilder(MeasurementPair targetMeasurement) : this()
        {
            ValidateTargetMeasurement(targetMeasurement);
            measurementPairs.Add(targetMeasurement);
            SetRevertBA(measurementPairs);
        }


        /// <summary>
        /// Every pair is validated before any is added, so one bad entry rejects the whole list; a
        /// null list throws ArgumentNullException.
        /// </summary>
        public OtdrUniAndBidirCombinedDataBuilder(List<MeasurementPair> targetMeasurements) : this()
        {
            ValidateTargetMeasurement(targetMeasurements);
            measurementPairs.AddRange(targetMeasurements);
            // At this point targetMeasurements and measurementPairs hold the same pairs, so
            // builders and details are set on the stored pairs.
            SetRevertBA(targetMeasurements);
        }


        /// <summary>
        /// Copies the builder's loopback flag onto each pair; since Initialize calls this,
        /// IsLoopbackMeasurement must be set before Initialize for the pairs to see it.
        /// </summary>
        private void SetLoopbackDetails(List<MeasurementPair> targetMeasurements)
        {
            targetMeasurements.ForEach(measurePair => { measurePair.PrimaryMeasureDetails.IsLoopbackMeasurement = isLoopbackMeasurement; });
        }


        /// <summary>
        /// Checks the list itself and then each pair in turn, throwing at the first null pair or
        /// null primary measurement.
        /// </summary>
        private void ValidateTargetMeasurement(List<MeasurementPair> measurePairs)
        {
            if (measurePairs == null)
                throw new ArgumentNullException("TargetMeasurements shouldn't be null");
            foreach (var measurePair in measurePairs)
            {
                ValidateTargetMeasurement(measurePair);
            }

        }

        /// <summary>
        /// Creates each pair's primary builder, fills its details, and sets BALinkElementReverted
        /// only when BA pairs are mixed with pairs of another direction. Example: directions [AB,
        /// BA] give containsBA true and allBaMeasures false, so reversal is on; [BA, BA] and [AB,
        /// AB] leave it off, and an empty list leaves it off because containsBA stays false.
        /// </summary>
        private void SetRevertBA(List<MeasurementPair> measurePairs)
        {
            var containsBA = false;
            var allBaMeasures = true;

            foreach (var measurePair in measurePairs)
            {
                // The builder must be stored on the pair before BuildPrimaryMeasurementDetails
                // runs, because the direction read just below comes from that builder, and later
                // build steps read PrimaryMeasurementBuilder from the pair.
                var primaryData = PrimaryMeasurementBuilderFactory.CreatePrimaryMeasurementBuilder(measurePair);
                measurePair.PrimaryMeasurementBuilder = primaryData;
                BuildPrimaryMeasurementDetails(measurePair, primaryData);

                if (measurePair.PrimaryMeasureDetails.Direction == MeasureDirection.BA)
                {
                    containsBA = true;
                }
                else
                {
                    allBaMeasures = false;
                }
            }

            if (containsBA && !allBaMeasures)
            {
                // Only ever set to true here; no method in this class sets it back to false.
                BALinkElementReverted = true;
            }
        }


        /// <summary>
        /// Rejects a null pair or a pair without a primary measurement, both with
        /// ArgumentNullException.
        /// </summary>
        private void ValidateTargetMeasurement(MeasurementPair measurePair)
        {
            if (measurePair == null)
                throw new ArgumentNullException("MeasurePair shouldn't be null");
            if (measurePair.PrimaryMeasurement == null)
                throw new ArgumentNullException("Primary measurement should be of type OLM");
        }


        /// <summary>
        /// Called with OriginalLinkMeasurement, so the length, its status and the global status all
        /// come from the same pair.
        /// </summary>
        private void BuildLinkInformation(MeasurementPair measurementPair)
        {
            if (measurementPair.PrimaryMeasurement != null)
            {
                // Length must be assigned first: GetLinkLengthStatus writes its Status onto this
                // new Length object.
                linkViewSpecificAdoptee.LinkInformation.Length = measurementPair.PrimaryMeasurementBuilder.BuildLinkLength(measurementPair.PrimaryMeasurement);
                GetLinkLengthStatus(OriginalLinkMeasurement);
                measurementPair.PrimaryMeasurementBuilder.UpdateGlobalStatus(linkViewSpecificAdoptee, measurementPair.PrimaryMeasurement);
            }
            else
                throw new ArgumentException("Primary measurement should be of type OLM");
        }


        /// <summary>
        /// Only Fail and Pass map to a definite status. Every other state gives Unknown.
        /// </summary>
        private Status GetLinkViewStatus(MeasureState measureState)
        {
            var status = Status.Unknown;
            if (measureState == MeasureState.Fail)
                status = Status.Fail;
            else if (measureState == MeasureState.Pass)
                status = Status.Pass;
            return status;
        }


        /// <summary>
        /// Copies only position, type and status into a new event; loss, reflectance and other
        /// values keep their defaults.
        /// </summary>
        private PhysicalEvent GetLinkElementFromSubElement(SubEvent subLinkElement)
        {
            var linkElement = new PhysicalEvent {Position = subLinkElement.Position, Type = subLinkElement.Type, Status = subLinkElement.Status};
            return linkElement;
        }


        private void GetOlmLinkElementDiagnosticDetails(PhysicalEvent linkElement, OtdrLinkEvent olmLinkElement, ThresholdsValidator olmThresholdValidator)
        {
        }


        /// <summary>
        ///     This method will change the link element extremity status like A to B and B to A.
        /// </summary>
        /// <param name="otdrEvent">The link element.</param>
        /// <returns>Returns reverted extremities status</returns>
        private static EventStatus SwapLinkExtremity(PhysicalEvent otdrEvent)
        {
            // Works on a copy of the status value, so the event's own Status is never changed;
            // only the returned value is swapped.
            var status = otdrEvent.Status;
            // Swaps only when exactly one extremity flag is set. Example: SpanStart|Reflection
            // becomes SpanEnd|Reflection, while a status with both SpanStart and SpanEnd, or with
            // neither, comes back unchanged.
            if (((int) status & (int) EventStatus.SpanStart) != 0 && ((int) status & (int) EventStatus.SpanEnd) == 0)
            {
                status &= ~(EventStatus.SpanStart);
                status |= EventStatus.SpanEnd;
            }
            else if (((int) status & (int) EventStatus.SpanEnd) != 0 && ((int) status & (int) EventStatus.SpanStart) == 0)
            {
                status &= ~(EventStatus.SpanEnd);
                status |= EventStatus.SpanStart;
            }
            return status;
        }


        /// <summary>
        ///     This method will calculate the Link View OTDR link element current location.
        /// </summary>
        /// <param name="linkElement">The OTDR link element.</param>
        /// <param name="foundB">if set to <c>true</c> [found b].</param>
        /// <param name="foundA">if set to <c>true</c> [found a].</param>
        /// <param name="measurementPair">The test measurement.</param>
        /// <param name="isReverseBA">if set to <c>true</c> [is reverse ba].</param>
        /// <returns>Returns Link View OTDR link element SpanInfo.</returns>
        private SpanInfo GetOtdrLinkElementSpanInfo(PhysicalEvent linkElement, ref bool foundB, ref bool foundA, MeasurementPair measurementPair, bool isReverseBA)
        {
            // BeforeA is the default when no branch below assigns a class.
            var spanInfo = SpanInfo.BeforeA;
            var status = linkElement.Status;
            // realStatus keeps the unswapped flags, because the end-of-fiber test further down
            // must look at the event's own SpanEnd bit rather than the swapped one.
            var realStatus = linkElement.Status;

            // Reversed BA pairs have their A and B extremities swapped before classification, so
            // they match the orientation of the AB pairs.
            if (isReverseBA && measurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.BA)
            {
                status = SwapLinkExtremity(linkElement);
            }

            var spanInfoSet = false;

            // Loop classes are read for loopback measurements and for pairs whose builder reported
            // a loopback extract.
            if (isLoopbackMeasurement || measurementPair.PrimaryMeasureDetails.LoopbackExtract)
            {
                // An event carrying both LoopStart and LoopEnd gets LoopA|LoopB; one carrying only
                // one of them gets the matching single class.
                if (((int) status & (int) EventStatus.LoopStart) == (int) EventStatus.LoopStart && ((int) status & (int) EventStatus.LoopEnd) == (int) EventStatus.LoopEnd)
                {
                    spanInfo = SpanInfo.LoopA;
                    spanInfo |= SpanInfo.LoopB;
                    spanInfoSet = true;
                }
                else if (((int) status & (int) EventStatus.LoopStart) != 0)
                {
                    spanInfo = SpanInfo.LoopA;
                    spanInfoSet = true;
                }
                else if (((int) status & (int) EventStatus.LoopEnd) != 0)
                {
                    spanInfo = SpanInfo.LoopB;
                    spanInfoSet = true;
                }
            }

            // Equivalent to "not a loopback measurement, or no loop flag found", so for a loopback
            // measurement a loop class found above is final; for a loopback extract alone,
            // classification continues and may combine with the loop bits.
            if (isLoopbackMeasurement && !spanInfoSet || !isLoopbackMeasurement)
            {
                if (((int) status & (int) EventStatus.SpanStart) == (int) EventStatus.SpanStart)
                {
                    // A start event counts as both A and B when it also carries SpanEnd, or when
                    // it carries EndOfFiber and its unswapped status has no SpanEnd. Example:
                    // EndOfFiber|SpanStart without reversal gives PositionA|PositionB and marks
                    // both extremities found.
                    if (((int) status & (int) EventStatus.EndOfFiber) == (int) EventStatus.EndOfFiber && ((int) realStatus & (int) EventStatus.SpanEnd) != (int) EventStatus.SpanEnd || ((int) status & (int) EventStatus.SpanEnd) == (int) EventStatus.SpanEnd)
                    {
                        // For a loopback extract the position bits are ORed so any loop bits set
                        // above are kept; otherwise the class is replaced.
                        if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                        {
                            spanInfo |= SpanInfo.PositionA;
                            spanInfo |= SpanInfo.PositionB;
                        }
                        else
                        {
                            spanInfo = SpanInfo.PositionA;
                            spanInfo |= SpanInfo.PositionB;
                        }

                        foundA = foundB = true;
                    }
                    else
                    {
                        if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                        {
                            // Keeps LoopA or LoopB when one was set above, giving for example
                            // LoopA|PositionA; without loop bits the class becomes plain
                            // PositionA.
                            if ((spanInfo & SpanInfo.LoopB) == SpanInfo.LoopB || (spanInfo & SpanInfo.LoopA) == SpanInfo.LoopA)
                            {
                                spanInfo |= SpanInfo.PositionA;
                            }
                            else
                            {
                                spanInfo = SpanInfo.PositionA;
                            }
                        }
                        else
                        {
                            spanInfo = SpanInfo.PositionA;
                        }
                        foundA = true;
                    }
                }
                else if (((int) status & (int) EventStatus.SpanEnd) == (int) EventStatus.SpanEnd)
                {
                    if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                    {
                        if ((spanInfo & SpanInfo.LoopB) == SpanInfo.LoopB || (spanInfo & SpanInfo.LoopA) == SpanInfo.LoopA)
                        {
                            spanInfo |= SpanInfo.PositionB;
                        }
                        else
                        {
                            spanInfo = SpanInfo.PositionB;
                        }
                    }
                    else
                    {
                        spanInfo = SpanInfo.PositionB;
                    }
                    foundB = true;
                }
                else if (((int) status & (int) EventStatus.EndOfFiber) == (int) EventStatus.EndOfFiber)
                {
                    spanInfo = SpanInfo.AfterB;
                }
                else if (((int) status & (int) EventStatus.None) == (int) EventStatus.None)
                {
                    // Plain events take their class from the extremities already seen in this
                    // pass: none seen gives BeforeA whatever the position, A seen without B gives
                    // BetweenAB, and both seen gives AfterB.
                    if (linkElement.Position <= 0 && !foundA)
                        spanInfo = SpanInfo.BeforeA;
                    else if (!foundA)
                        spanInfo = SpanInfo.BeforeA;
                    else if (!foundB & foundA)
                        spanInfo = SpanInfo.BetweenAB;
                    else
                        spanInfo = SpanInfo.AfterB;
                }
            }

            return spanInfo;
        }

        /// <summary>
        ///     This will fill the previous fiber section length to the current link element.
        /// </summary>
        /// <param name="olmLinkElement">The target link element.</param>
        private void GetOlmLinkElementPreviousFiberSectionLengthForReverse(OtdrLinkEvent olmLinkElement)
        {
            // Used instead of AddSectionData for reversed BA elements, passing the element's own
            // pair's event collection from its primary builder.
            GetPreviousSectionLengthForReverse(olmLinkElement, ((IPrimaryMeasurementBuilder) olmLinkElement.MeasurementPair.PrimaryMeasurementBuilder).LinkELements(olmLinkElement.MeasurementPair.PrimaryMeasurement));
        }


        private void GetOlmLinklementDiagnostics(ThresholdsValidator thresholdsValidator, OtdrLinkEvent olmLinkElement)
        {
        }


        /// <summary>
        /// Ignores the validator and the source event and sets NotSpecified.
        /// </summary>
        private void GetOlmLinkElementStatus(ThresholdsValidator olmLinkElementThresholdValidator, PhysicalEvent linkElement, OtdrLinkEvent olmLinkElement)
        {
            olmLinkElement.Status = Status.NotSpecified;
        }


        /// <summary>
        ///     This method will fill the Link View OTDR Link elements for corresponding Link element in OLM
        /// </summary>
        /// <param name="measurementPair">The test Measurement.</param>
        private void BuildOlmElements(MeasurementPair measurementPair)
        {
            // Mask of span classes to hide; each Show flag clears its own bit. Example:
            // ShowElementsBeforeA true and ShowElementsAfterB false leave only AfterB in the mask,
            // so an AfterB event is skipped while a PositionA|PositionB event is kept.
            var hiddenElementStatus =
                SpanInfo.BeforeA
                | SpanInfo.AfterB;
            if (ShowElementsBeforeA)
                hiddenElementStatus = hiddenElementStatus & ~(SpanInfo.BeforeA);
            if (ShowElementsAfterB)
                hiddenElementStatus = hiddenElementStatus & ~(SpanInfo.AfterB);

            // The matching cursors and matching type are reset for every pair, so matching for
            // this pair does not continue from the previous pair's positions.
            EventsMatchingMechanism.LastUsedNodeIndexLeftToRight = EventsMatchingMechanism.LastUsedNodeIndexRightToLeft = -1;
            EventsMatchingMechanism.EventMatchingType = MatchBy;

            var sortedElementsForMatching = new List<OtdrLinkEvent>();

            if (measurementPair.PrimaryMeasurement != null)
            {
                var primaryBuilder = measurementPair.PrimaryMeasurementBuilder as IPrimaryMeasurementBuilder;
                var linkElements = primaryBuilder.LinkELements(measurementPair.PrimaryMeasurement);
                var direction = measurementPair.PrimaryMeasureDetails.Direction;

                List<PhysicalEvent> reversedElements = null;
                // Reversal applies only to BA pairs when directions are mixed; CreateIElement
                // tests the same condition to pick the reversed position path.
                if (BALinkElementReverted && direction == MeasureDirection.BA)
                {
                    // reversedElements sets the walk order, while linkElements keeps the original
                    // order that CreateIElement uses to find first and last connectors.
                    reversedElements = linkElements.Reverse().ToList();
                }
                else
                {
                    reversedElements = linkElements.ToList();
                }


                var primaryThresholdsValidator = primaryBuilder.GetThresholdsValidator(measurementPair.PrimaryMeasurement);

                // Loop display modes default to off and are filled only for loopback-extract
                // pairs; with all three off, a loopback-extract pair creates no elements in the
                // walk below.
                var displayFromLoopStartToLastElement = false;
                var displayFromFirstElementToLoopEnd = false;
                var displayFirstElementToLoopStartWhenInvertedBA = false;

                if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                {
                    FindLoopDetails(linkElements, ref displayFromLoopStartToLastElement, ref displayFromFirstElementToLoopEnd, ref displayFirstElementToLoopStartWhenInvertedBA,
                        direction);
                }
                // Counts only the elements actually created for this pair and becomes each
                // element's FiberElementDetails.Index. Example: events [hidden BeforeA, A, splice,
                // B] give indices 0, 1 and 2.
                var indexInFiber = 0;
                var foundA = false;
                var foundB = false;
                var loopStartFound = false;
                var loopEndFound = false;
                var loopEndReached = false;
                var loopStartFoundBA = false;
                var loopEndFoundBA = false;

                foreach (var linkElement in reversedElements)
                {
                    // Null entries are skipped without touching any of the flags.
                    if (linkElement == null) continue;

                    // foundA and foundB keep their values across iterations, so how a plain event
                    // is classed depends on the extremities met earlier in the walk order.
                    var spInfo = GetOtdrLinkElementSpanInfo(linkElement, ref foundA, ref foundB, measurementPair, BALinkElementReverted);

                    if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                    {
                        // Set before the element is created, so the LoopA element itself is
                        // included, along with every later visible element.
                        if (displayFromLoopStartToLastElement && (spInfo & SpanInfo.LoopA) != 0)
                        {
                            loopEndFoundBA = true;
                        }
                    }

                    // Elements whose span class overlaps the hidden mask are dropped here and do
                    // not advance indexInFiber.
                    if ((spInfo & hiddenElementStatus) == 0)
                    {
                        if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                        {
                            // The three loop modes are tried in order and at most one creates the
                            // element; an element that fits none of them is not created.
                            if (displayFromFirstElementToLoopEnd && !loopEndReached)
                            {
                                indexInFiber = CreateIElement(measurementPair, spInfo, primaryThresholdsValidator, sortedElementsForMatching, linkElements, indexInFiber, linkElement, direction,
                                    ref loopStartFound, ref loopEndFound);
                            }
                            else if (displayFromLoopStartToLastElement & loopEndFoundBA)
                            {
                                indexInFiber = CreateIElement(measurementPair, spInfo, primaryThresholdsValidator, sortedElementsForMatching, linkElements, indexInFiber, linkElement, direction,
                                    ref loopStartFound, ref loopEndFound);
                            }
                            else if (displayFirstElementToLoopStartWhenInvertedBA && !loopStartFoundBA)
                            {
                                indexInFiber = CreateIElement(measurementPair, spInfo, primaryThresholdsValidator, sortedElementsForMatching, linkElements, indexInFiber, linkElement, direction,
                                    ref loopStartFound, ref loopEndFound);
                            }

                            // The stop flags are updated after creation, so the first LoopB
                            // element (or LoopA element for the inverted case) is still included
                            // and only later elements are left out.
                            if (displayFromFirstElementToLoopEnd)
                            {
                                if ((spInfo & SpanInfo.LoopB) != 0)
                                {
                                    loopEndReached = true;
                                }
                            }
                            else if (displayFirstElementToLoopStartWhenInvertedBA && (spInfo & SpanInfo.LoopA) != 0)
                            {
                                loopStartFoundBA = true;
                            }
                        }
                        else
                        {
                            // Without a loopback extract every visible element is created.
                            indexInFiber = CreateIElement(measurementPair, spInfo, primaryThresholdsValidator, sortedElementsForMatching, linkElements, indexInFiber, linkElement, direction,
                                ref loopStartFound, ref loopEndFound);
                        }
                    }
                }


                if (!foundB && BALinkElementReverted && direction == MeasureDirection.BA)
                {
                    // Throws when the flag received through the first ref slot of
                    // GetOtdrLinkElementSpanInfo is still false for a reversed BA pair; the
                    // exception ends BuildElements, so later pairs are not built.
                    throw new ArgumentException(Resources.Message_BElementNotFound);
                }

                if (isLoopbackMeasurement)
                {

                    // LoopStatus is Pass only when elements marking both the loop start and the
                    // loop end were created for this pair; otherwise it is Fail.
                    if (loopStartFound & loopEndFound)
                        measurementPair.PrimaryMeasureDetails.LoopStatus = Status.Pass;
                    else
                        measurementPair.PrimaryMeasureDetails.LoopStatus = Status.Fail;
                }


                // Elements of the first pair were placed one by one during creation; later pairs
                // are matched only now, in the order kept by sortedElementsForMatching.
                if (measurementPairs.IndexOf(measurementPair) != 0)
                {
                    foreach (var linkElement in sortedElementsForMatching)
                    {

                        MatchElements(measurementPair, linkElement);
                    }
                }
                // Recomputed after each pair, so after the last pair it reflects the whole merged
                // list.
                linkViewSpecificAdoptee.LinkInformation.LinkElementsStatus = GetLinkElementsStatus();
            }
            else
                throw new ArgumentException("Primary measurement should be of type OLM");
        }

        /// <summary>
        /// Gives the event's position as seen from A: only a single-pulse trace whose locations run
        /// from B to A is reversed; a null trace, another direction or any exception during
        /// reversal returns the event as it is.
        /// </summary>
        private PhysicalEvent GetRevertedPhysicalEvent(SinglePulseTrace currentTrace, object phyEvent)
        {
            try
            {
                if (currentTrace != null && currentTrace.FiberInformation.LocationsDirection == LocationsDirection.BToA)
                {
                    return EventAnalysis.ReverseEvent(phyEvent as PhysicalEvent, currentTrace);
                }

                return phyEvent as PhysicalEvent;
            }
            catch
            {
                return phyEvent as PhysicalEvent;
            }
        }


        /// <summary>
        /// Looks up the event in the trace's EventTable and takes the entry just before it as the
        /// preceding fiber section, or null when that entry is not a FiberSection.
        /// </summary>
        private void AddSectionData(MeasurementPair measurementPair, PhysicalEvent baseLinkElement, List<OtdrLinkEvent> sortedElementsForMatching, OtdrLinkEvent olmElement)
        {
            var indexOfBaseLinkElement = 0;
            var isSinglePulse = false;

            // The primary measurement must be a SinglePulseTrace or a BidirectionalTrace; any
            // other type fails the cast in the else branch.
            if (measurementPair.PrimaryMeasurement is SinglePulseTrace)
            {
                indexOfBaseLinkElement = ((SinglePulseTrace) measurementPair.PrimaryMeasurement).EventTable.IndexOf(baseLinkElement);
                isSinglePulse = true;
            }
            else
            {
                indexOfBaseLinkElement = ((BidirectionalTrace) measurementPair.PrimaryMeasurement).EventTable.IndexOf(baseLinkElement);
            }

            // The first entry of the table has no preceding section, so it gets no section data.
            if (indexOfBaseLinkElement != 0)
            {
                FiberSection fiberSection = null;
                if (isSinglePulse)
                {
                    fiberSection = ((SinglePulseTrace) measurementPair.PrimaryMeasurement).EventTable[indexOfBaseLinkElement - 1] as FiberSection;
                }
                else
                {
                    fiberSection = ((BidirectionalTrace) measurementPair.PrimaryMeasurement).EventTable[indexOfBaseLinkElement - 1] as FiberSection;
                }

                if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                {
                    // For loopback extracts the first pair always gets section data, but a later
                    // pair only once sortedElementsForMatching already holds elements; since
                    // CreateIElement adds the element to that list after this call, a later pair's
                    // first created element gets none.
                    if (measurementPairs.IndexOf(measurementPair) == 0)
                    {
                        UpdateSectionData(olmElement, baseLinkElement, fiberSection);
                    }
                    else if (sortedElementsForMatching.Count != 0)
                    {
                        UpdateSectionData(olmElement, baseLinkElement, fiberSection);
                    }
                }
                else
                {
                    UpdateSectionData(olmElement, baseLinkElement, fiberSection);
                }
            }
            

        }


        /// <summary>
        /// Stops at the first element for which FindTypeOfLoop reports any mode; otherwise the out
        /// values of the last element examined remain.
        /// </summary>
        private void FindLoopDetails(PhysicalEventCollection linkElements, ref bool displayFromLoopStartToLastElement, ref bool displayFromFirstElementToLoopEnd, ref bool displayFirstElementToLoopStartWhenInvertedBA, MeasureDirection measurementDirection)
        {
            foreach (var linkElement in linkElements)
            {
                FindTypeOfLoop(linkElement, out displayFromLoopStartToLastElement, out displayFromFirstElementToLoopEnd, out displayFirstElementToLoopStartWhenInvertedBA, measurementDirection);
                if (displayFromFirstElementToLoopEnd | displayFromLoopStartToLastElement | displayFirstElementToLoopStartWhenInvertedBA)
                {
                    return;
                }
            }
        }


        private void FindTypeOfLoop(PhysicalEvent linkElement, out bool displayFromLoopStartToLastElement, out bool displayFromFirstElementToLoopEnd, out bool displayFirstElementToLoopStartWhenInvertedBA, MeasureDirection direction)
        {
             displayFromLoopStartToLastElement = false;
             displayFromFirstElementToLoopEnd = false;
             displayFirstElementToLoopStartWhenInvertedBA = false;
        }



        /// <summary>
        ///     This method will fill the Link View OTDR Link element into OLM.
        /// </summary>
        /// <param name="olmLinkElementThresholdValidator">The current element threshold validator.</param>
        /// <param name="indexInFiber">The current element index in fiber section.</param>
        /// <param name="linkElement">The target OTDR element.</param>
        private int CreateIElement(MeasurementPair measurementPair, SpanInfo spInfo, ThresholdsValidator olmLinkElementThresholdValidator, List<OtdrLinkEvent> sortedElementsForMatching,
            PhysicalEventCollection linkElements, int indexInFiber, PhysicalEvent linkElement, MeasureDirection measurementDirection, ref bool loopStartFound, ref bool loopEndFound)
        {
            OtdrLinkEvent olmLinkElement = null;

            if (BALinkElementReverted && measurementDirection == MeasureDirection.BA)
            {
                // Only the reported position comes from the reversed event; the element itself
                // keeps the original event, whose status drives the type.
                var reversedEvent = GetRevertedPhysicalEvent(measurementPair.PrimaryMeasurement as SinglePulseTrace, linkElement);

                olmLinkElement = new OtdrLinkEvent(measurementPair, linkElement);
                GetOlmLinkElementData(linkElement, olmLinkElement);
                olmLinkElement.Position = new DataEntity(reversedEvent.Position);

                // First and last connector are decided by the index in the original, unreversed
                // collection, so in a reversed pair the last original event becomes LastConnector;
                // end of fiber is not considered here.
                if (linkElements.IndexOf(linkElement) == linkElements.Count - 1)
                {
                    GetLinkElementType(linkElement, olmLinkElement, ElementLocation.LastConnector, false);
                }
                else if (linkElements.IndexOf(linkElement) == 0)
                {
                    GetLinkElementType(linkElement, olmLinkElement, ElementLocation.FirstConnector, false);
                }
                else
                {
                    GetLinkElementType(linkElement, olmLinkElement, ElementLocation.None, false);
                }

                GetOlmLinkElementPreviousFiberSectionLengthForReverse(olmLinkElement);
            }
            else
            {
                olmLinkElement = new OtdrLinkEvent(measurementPair, linkElement);
                GetOlmLinkElementData(linkElement, olmLinkElement);
                olmLinkElement.Position = new DataEntity(linkElement.Position);

                // In the normal path only the first event is marked as first connector; passing
                // true lets an end-of-fiber reflective event become LastConnector inside
                // GetLinkElementType.
                if (linkElements.IndexOf(linkElement) == 0)
                {
                    GetLinkElementType(linkElement, olmLinkElement, ElementLocation.FirstConnector, true);
                }
                else
                {
                    GetLinkElementType(linkElement, olmLinkElement, ElementLocation.None, true);
                }

                AddSectionData(measurementPair, linkElement, sortedElementsForMatching, olmLinkElement);
            }

            // Index is the value before the increment. Example: the third created element gets
            // Index 2 and the method returns 3.
            var fiberElementData = new FiberElementData
            {
                Index = indexInFiber
            };
            olmLinkElement.FiberElementDetails = fiberElementData;

            olmLinkElement.SpanInfo = spInfo;
            objEventOperations.GetEventStatus(olmLinkElement.MeasurementPair.PrimaryMeasurement, olmLinkElement);
            GetOlmLinkElementDiagnosticDetails(linkElement, olmLinkElement, olmLinkElementThresholdValidator);

            // First-pair elements go straight into the linked list; later pairs are collected and
            // matched after their whole pass.
            if (measurementPairs.IndexOf(measurementPair) == 0)
            {
                MatchElements(measurementPair, olmLinkElement);
            }
            else
            {
                AddElementToSortedList(sortedElementsForMatching, olmLinkElement);
            }

            indexInFiber++;

            // Loop flags change only for loopback measurements.
            if (isLoopbackMeasurement)
            {
                CheckLoopStartEndFound(olmLinkElement, ref loopEndFound, ref loopStartFound);
            }
            return indexInFiber;
        }


        /// <summary>
        /// Flags only ever turn true. Example: an element with LoopA|LoopB sets both; one with
        /// LoopA alone sets only loopStartFound.
        /// </summary>
        private void CheckLoopStartEndFound(OtdrLinkEvent olmLinkElement, ref bool loopEndFound, ref bool loopStartFound)
        {
            if (isLoopbackMeasurement)
            {
                if ((olmLinkElement.SpanInfo & SpanInfo.LoopA) == SpanInfo.LoopA && (olmLinkElement.SpanInfo & SpanInfo.LoopB) == SpanInfo.LoopB)
                {
                    loopStartFound = true;
                    loopEndFound = true;
                }
                else if ((olmLinkElement.SpanInfo & SpanInfo.LoopA) == SpanInfo.LoopA)
                {
                    loopStartFound = true;
                }
                else if ((olmLinkElement.SpanInfo & SpanInfo.LoopB) == SpanInfo.LoopB)
                {
                    loopEndFound = true;
                }
            }
        }


        /// <summary>
        /// Example under ByNumber: positions -5, -2 and 10 arriving in that order give [-2, -5,
        /// 10], since each negative element is put in front of those already queued and others are
        /// appended; other matching types keep creation order.
        /// </summary>
        private void AddElementToSortedList(List<OtdrLinkEvent> sortedElementsForMatching, OtdrLinkEvent olmLinkElement)
        {
            if (MatchBy == MatchingType.ByNumber)
            {
                if (olmLinkElement.Position.Value < 0)
                {
                    sortedElementsForMatching.Insert(0, olmLinkElement);
                }
                else
                {
                    sortedElementsForMatching.Insert(sortedElementsForMatching.Count, olmLinkElement);
                }
            }
            else
            {
                sortedElementsForMatching.Add(olmLinkElement);
            }
        }


        /// <summary>
        ///     This method will fill the link measurement specific details like Link Length, loopback details.
        /// </summary>
        /// <param name="measurementPair">The test measurement.</param>
        /// <param name="primaryBuilder">The primary measurement builder.</param>
        private void BuildPrimaryMeasurementDetails(MeasurementPair measurementPair, IPrimaryMeasurementBuilder primaryBuilder)
        {
            measurementPair.PrimaryMeasureDetails.Direction = primaryBuilder.UpdateMeasurementDirection(measurementPair.PrimaryMeasurement);
            measurementPair.PrimaryMeasureDetails.Identifiers = measurementPair.PrimaryMeasureDetails.Identifiers;
            measurementPair.PrimaryMeasureDetails.LinkLength = primaryBuilder.BuildLinkLength(measurementPair.PrimaryMeasurement);
            measurementPair.PrimaryMeasureDetails.LoopbackExtract = primaryBuilder.LoopbackExtract(measurementPair.PrimaryMeasurement);
        }

        /// <summary>
        ///     This method will match last element positioned(from fiber reginster) in the linkelements list with the helof link
        ///     elements from Link view.
        /// </summary>
        private void MatchElements(MeasurementPair measurementPair, OtdrLinkEvent olmSubLinkElement)
        {
            if (measurementPairs.IndexOf(measurementPair) == 0)
            {
                var elementList = new ElementList(olmSubLinkElement);
                linkViewSpecificAdoptee.SetLinkedElement(elementList);
                positionBasedNodeList.Add(linkViewSpecificAdoptee.ElementsLinkedList.Tail);
            }
            else
            {
                ElementNode targetNodeToPlace;

                if (!EventsMatchingMechanism.IsElementMatched(linkViewSpecificAdoptee, olmSubLinkElement, out targetNodeToPlace, BALinkElementReverted))
                {
                    if (MatchBy == MatchingType.ByPosition)
                    {
                        UpdateElementLinkedListByPosition(olmSubLinkElement, targetNodeToPlace);
                    }
                    else
                    {
                        UpdateElementLinkedListByNumber(olmSubLinkElement, targetNodeToPlace);
                    }
                }
            }
        }

        /// <summary>
        /// Puts an unmatched element in its own new node, either before the node the matcher
        /// returned or at the place its position falls among the recorded nodes.
        /// </summary>
        private void UpdateElementLinkedListByPosition(OtdrLinkEvent olmLinkElement, ElementNode targetNodeToPlace)
        {
            var elementList = new ElementList(olmLinkElement);

            // Positions of each recorded node's first element are converted to int, the new
            // element's position is added and the list is sorted ascending, so an index in this
            // list predicts where the new node falls.
            var positionsList = (positionBasedNodeList.Select(node => Convert.ToInt32(node.Value[0].Position.Value)).Select(dummy => (double)dummy).ToList());
            positionsList.Add(Convert.ToInt32(olmLinkElement.Position.Value));
            positionsList.Sort();

            if (targetNodeToPlace != null)
            {
                // With a target node the new node goes right before it and is recorded at the
                // target's place in the side list, after which all node indices are renumbered.
                linkViewSpecificAdoptee.ElementsLinkedList.InsertBefore(targetNodeToPlace, elementList);

                var insertedNode = linkViewSpecificAdoptee.ElementsLinkedList.Find(elementList);
                if (insertedNode != null)
                {
                    var indexToInsert = positionBasedNodeList.FindIndex(node => node.Equals(targetNodeToPlace));
                    if (indexToInsert != -1)
                        positionBasedNodeList.Insert(indexToInsert, insertedNode);
                }
                ResetElementListIndex();
            }
            else
            {
                // Negative positions use the first occurrence and others the last, so with equal
                // values a negative element lands before its equals and a positive one after.
                // Example: recorded positions 0, 100 and 250 with new 180 sort to [0, 100, 180,
                // 250], giving index 2.
                var index = olmLinkElement.Position.Value < 0 ? positionsList.IndexOf(Convert.ToInt32(olmLinkElement.Position.Value)) : positionsList.LastIndexOf(Convert.ToInt32(olmLinkElement.Position.Value));

                // Example: recorded positions 0, 100 and 250 in a three-node list with new 400
                // give index 3, equal to the count, so the node is appended; new -10 gives index 0
                // and goes before the head.
                if (index == linkViewSpecificAdoptee.ElementsLinkedList.Count)
                {
                    linkViewSpecificAdoptee.SetLinkedElement(elementList);
                    var node = linkViewSpecificAdoptee.ElementsLinkedList.Find(elementList);
                    if (node != null)
                        positionBasedNodeList.Add(node);
                }
                else if (index == 0)
                {
                    linkViewSpecificAdoptee.ElementsLinkedList.InsertBefore(linkViewSpecificAdoptee.ElementsLinkedList.Head, elementList);
                    var node = linkViewSpecificAdoptee.ElementsLinkedList.Find(elementList);
                    if (node != null)
                        positionBasedNodeList.Add(node);
                }
                else
                {
                    ElementNode nextNode = null;
                    // Continuing the example with new 180, the node to insert before is the one
                    // whose position is positionsList[3], that is 250.
                    var nextElementPos = positionsList[index + 1];
                    // For positive positions the first node with the wanted position wins; for
                    // non-positive ones the scan keeps going, so the last matching non-positive
                    // node before the first positive node wins.
                    foreach (var node in positionBasedNodeList)
                    {
                        if (Convert.ToInt32(node.Value[0].Position.Value) > 0)
                        {
                            if (Convert.ToInt32(node.Value[0].Position.Value) == nextElementPos)
                            {
                                nextNode = node;
                                break;
                            }
                            if (nextNode != null)
                            {
                                break;
                            }
                        }
                        else if (Convert.ToInt32(node.Value[0].Position.Value) == nextElementPos)
                        {
                            nextNode = node;
                        }
                    }

                    // When no recorded node has the next position, the element is not inserted at
                    // all.
                    if (nextNode == null)
                        return;

                    linkViewSpecificAdoptee.ElementsLinkedList.InsertBefore(nextNode, elementList);
                    var node1 = linkViewSpecificAdoptee.ElementsLinkedList.Find(elementList);
                    if (node1 != null)
                        positionBasedNodeList.Add(node1);


                    ResetElementListIndex();
                }
            }
        }

        /// <summary>
        /// Same as the position variant, but without a target node the new node goes before the
        /// head for a negative position and at the tail otherwise. Example: on an empty list a
        /// negative position gives index 0, which equals the count 0, so the append branch runs.
        /// </summary>
        private void UpdateElementLinkedListByNumber(OtdrLinkEvent olmLinkElement, ElementNode targetNodeToPlace)
        {
            var elementList = new ElementList(olmLinkElement);


            if (targetNodeToPlace != null)
            {
                linkViewSpecificAdoptee.ElementsLinkedList.InsertBefore(targetNodeToPlace, elementList);

                var insertedNode = linkViewSpecificAdoptee.ElementsLinkedList.Find(elementList);
                if (insertedNode != null)
                {
                    var indexToInsert = positionBasedNodeList.FindIndex(node => node.Equals(targetNodeToPlace));
                    if (indexToInsert != -1)
                        positionBasedNodeList.Insert(indexToInsert, insertedNode);
                }
                ResetElementListIndex();
            }
            else
            {
                var index = olmLinkElement.Position.Value < 0 ? 0 : linkViewSpecificAdoptee.ElementsLinkedList.Count;

                if (index == linkViewSpecificAdoptee.ElementsLinkedList.Count)
                {
                    linkViewSpecificAdoptee.SetLinkedElement(elementList);
                    var node = linkViewSpecificAdoptee.ElementsLinkedList.Find(elementList);
                    if (node != null)
                        positionBasedNodeList.Add(node);
                }
                else if (index == 0)
                {
                    linkViewSpecificAdoptee.ElementsLinkedList.InsertBefore(linkViewSpecificAdoptee.ElementsLinkedList.Head, elementList);
                    var node = linkViewSpecificAdoptee.ElementsLinkedList.Find(elementList);
                    if (node != null)
                        positionBasedNodeList.Add(node);
                }

            }
        }


        /// <summary>
        ///     This will set the element list index based their positions for future reference.
        /// </summary>
        private void ResetElementListIndex()
        {
            var node = linkViewSpecificAdoptee.ElementsLinkedList.Head;
            var i = 0;
            do
            {
                node.Value.Index = i;
                node = node.Next;
                i++;
            } while (i != linkViewSpecificAdoptee.ElementsLinkedList.Count && node != linkViewSpecificAdoptee.ElementsLinkedList.Head);
        }


        /// <summary>
        ///     This function will get the Link View overall elements status based on other elements status.
        /// </summary>
        /// <returns>Returns Link View overall elements status.</returns>
        private Status GetLinkElementsStatus()
        {
            var elementsStatus = Status.Unknown;
            if (linkViewSpecificAdoptee.ElementsLinkedList != null)
            {
                foreach (var elementList in linkViewSpecificAdoptee.ElementsLinkedList)
                {
                    if (elementList.ElementListStatus == Status.Fail)
                    {
                        elementsStatus = Status.Fail;
                        break;
                    }
                    if (elementList.ElementListStatus == Status.Pass && elementsStatus == Status.Unknown)
                        elementsStatus = Status.Pass;
                }
            }
            return elementsStatus;
        }


        /// <summary>
        ///     This method will the Link Length status of the Link View.
        /// </summary>
        /// <param name="measurementPair">The test measurement.</param>
        private void GetLinkLengthStatus(MeasurementPair measurementPair)
        {
            linkViewSpecificAdoptee.LinkInformation.Length.Status = measurementPair.PrimaryMeasurementBuilder.GetLinkLengthStatus(measurementPair.PrimaryMeasurement);
        }


        /// <summary>
        ///     This method updates the entire loss status of Link View based on it corresponding OTDR Measurement.
        /// </summary>
        /// <param name="measurementPair">The Test measurement.</param>
        private void RefreshLinkLosses(MeasurementPair measurementPair)
        {
            measurementPair.PrimaryMeasurementBuilder.RefreshLinkLossStatus(linkViewSpecificAdoptee, measurementPair.PrimaryMeasurement);
        }


        /// <summary>
        ///     This method will update the entire Link elements diagnostic details based on the corresponding OTDR measurement.
        /// </summary>
        private void RefreshLinkEvents()
        {
            if (linkViewSpecificAdoptee != null)
            {
                AnomalyFinder.ThresholdsAnomalyCalculated = false;

                var linkElementNode = linkViewSpecificAdoptee.ElementsLinkedList.Head;

                do
                {
                    foreach (IEvent linkElement in linkElementNode.Value)
                    {
                        var primaryMeasurementBuilder = linkElement.MeasurementPair.PrimaryMeasurementBuilder as IPrimaryMeasurementBuilder;
                        objEventOperations.GetEventStatus(linkElement.MeasurementPair.PrimaryMeasurement, (OtdrLinkEvent) linkElement);
                        GetOlmLinkElementData(linkElement.OriginalLinkElement, (OtdrLinkEvent) linkElement);

                        primaryMeasurementBuilder.UpdateDiagnostics(linkElement, linkElement.MeasurementPair.PrimaryMeasurement);
                    }
                    linkElementNode.Value.Refresh();
                    linkElementNode = linkElementNode.Next;
                } while (linkElementNode != null);
            }
        }


        /// <summary>
        ///     This method will fill OTDR link elemnts data from OTDR Link element.
        /// </summary>
        /// <param name="newLinkElement">The element in OLM.</param>
        /// <param name="olmLinkElement">The elemenet in Link Layer.</param>
        private void GetOlmLinkElementData(PhysicalEvent newLinkElement, OtdrLinkEvent olmLinkElement)
        {
            var elementData = new ElementData();

            var wavelength = GetWavelength(olmLinkElement);
            var wavelengthLossReflectanceData = GetLossReflectanceDataOfEvent(newLinkElement, olmLinkElement, wavelength);
            elementData.WavelengthLossReflectanceData = wavelengthLossReflectanceData;

            if (olmLinkElement.IsSubElement)
            {
                var groupElement = olmLinkElement.GroupElement;
                var groupLossReflectanceData = GetGroupLossReflectanceDataOfEvent(groupElement, olmLinkElement);
                elementData.GroupData = groupLossReflectanceData;
            }

            olmLinkElement.LossReflectanceData = elementData;
        }


        private Dictionary<string, ElementLossReflectance> GetGroupLossReflectanceDataOfEvent(PhysicalEvent physicalEvent, OtdrLinkEvent olmLinkElement)
        {
            var wavelength = GetWavelength(olmLinkElement);
            return GetLossReflectanceDataOfEvent(physicalEvent, olmLinkElement, wavelength);
        }

        private Dictionary<string, ElementLossReflectance> GetLossReflectanceDataOfEvent(PhysicalEvent physicalEvent, OtdrLinkEvent olmLinkElement, string wavelength)
        {
            var dataEntity = new Dictionary<string, ElementLossReflectance>();

            if (dataEntity.ContainsKey(wavelength))
            {
                return dataEntity;
            }

            // Each value is stored twice: formatted for display through the current formatter,
            // with the event status passed along, and raw for calculation.
            var lossReflectanceEntity = new ElementLossReflectance
            {
                Loss = OtdrFormatter.CurrentFormatter.FormatLoss(physicalEvent.Loss, physicalEvent.Status),
                LossValueWithoutFormatting = physicalEvent.Loss,
                Reflectance = OtdrFormatter.CurrentFormatter.FormatReflectance(physicalEvent.Reflectance, physicalEvent.Status),
                ReflectanceValueWithoutFormatting = physicalEvent.Reflectance
            };

            dataEntity.Add(wavelength, lossReflectanceEntity);

            return dataEntity;
        }


        /// <summary>
        /// Refreshes the type with location None and end of fiber considered, so a reflective
        /// element takes the not-first-connector path here.
        /// </summary>
        private void UpdateLinkElementType(IEvent targetElement)
        {
            GetLinkElementType(targetElement.OriginalLinkElement, (OtdrLinkEvent) targetElement, ElementLocation.None, true);
        }


        /// <summary>
        ///     This method will fetch the link element type.
        /// </summary>
        /// <param name="linkElement">The Otdr link element.</param>
        /// <param name="olmLinkElement">The Olm link element</param>
        /// <param name="considerEndOfFiber">Determines whether to consider this Otdr event as end of fiber.</param>
        private void GetLinkElementType(PhysicalEvent linkElement, OtdrLinkEvent olmLinkElement, ElementLocation eventLocation, bool considerEndOfFiber)
        {
            if (((int) linkElement.Status & (int) EventStatus.CouplerPort) == (int) EventStatus.CouplerPort)
            {
                olmLinkElement.Type = ElementType.OtdrCoupler;
            }

            else if (((int) linkElement.Status & (int) EventStatus.Splitter) == (int) EventStatus.Splitter)
            {
                olmLinkElement.Type = ElementType.OtdrSplitter;
            }

            else
            {
                switch (linkElement.Type)
                {
                    case EventType.ContinuousFiber:
                        olmLinkElement.Type = ElementType.OtdrContinuousFiber;
                        break;

                    case EventType.EndOfAnalysis:
                        olmLinkElement.Type = ElementType.OtdrEndOfAnalysis;
                        break;

                    case EventType.PositiveSplice:
                        olmLinkElement.Type = ElementType.OtdrNegativeSplice;
                        break;

                    case EventType.NegativeSplice:
                        olmLinkElement.Type = ElementType.OtdrPositiveSplice;
                        break;

                    case EventType.Reflection:

                        olmLinkElement.Type = ElementType.OtdrReflective;

                        // Reflective events that are not the first connector become Echo when they
                        // carry SpanStart; the first connector becomes LaunchLevel.
                        if (eventLocation != ElementLocation.FirstConnector)
                        {
                            if (((int) linkElement.Status & (int) EventStatus.SpanStart) == (int) EventStatus.SpanStart)
                            {
                                olmLinkElement.Type = ElementType.OtdrEcho;
                            }

                            if (considerEndOfFiber && ((int) linkElement.Status & (int) EventStatus.EndOfFiber) == (int) EventStatus.EndOfFiber)
                            {
                                olmLinkElement.ElementLocation = ElementLocation.LastConnector;
                            }
                            else
                            {
                                olmLinkElement.ElementLocation = eventLocation;
                            }
                        }
                        else
                        {
                            olmLinkElement.Type = ElementType.OtdrLaunchLevel;
                            olmLinkElement.ElementLocation = eventLocation;
                        }
                        break;

                    case EventType.Unknown:
                        olmLinkElement.Type = ElementType.OtdrUnknown;
                        break;
                }
            }

            // Events with sub-events get the merge bit added on top of their type, except coupler
            // ports. Example: a splitter with two sub-events becomes OtdrSplitter|OtdrMergeEvent.
            if (linkElement.SubEvents.Count > 0 && ((int) linkElement.Status & (int) EventStatus.CouplerPort) != (int) EventStatus.CouplerPort)
            {
                olmLinkElement.Type |= ElementType.OtdrMergeEvent;
            }

            // Each call clears any custom name, so a refresh drops it as well.
            olmLinkElement.CustomElementName = string.Empty;
            olmLinkElement.CustomElement = false;
        }

        #region Properties, Fields and Embedded Structures.

        #region [Embedded Structures]

        /// <summary>
        /// Node Index range from the first to the last node of one merged group; its values are
        /// fixed at construction.
        /// </summary>
        private struct GroupRange
        {
            internal GroupRange(int startNodeIndex, int endNodeIndex)
            {
                StartGroupNodeIndex = startNodeIndex;
                EndGroupNodeIndex = endNodeIndex;
            }

            internal int StartGroupNodeIndex { get; }

            internal int EndGroupNodeIndex { get; }
        };

        #endregion

        /// <summary>
        ///     Gets or sets a value indicating whether this instance has reference.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance has reference; otherwise, <c>false</c>.
        /// </value>
        public override bool HasReference
        {
            get => hasReference;
            set => hasReference = value;
        }


        /// <summary>
        ///     Gets or sets a value indicating whether to show element before A.
        /// </summary>
        /// <value>
        ///     <c>true</c> if to show element before A; otherwise, <c>false</c>.
        /// </value>
        public override bool ShowElementsBeforeA { get; set; }


        /// <summary>
        ///     Gets a value indicating whether link element is reverted when failoption is B and A.
        /// </summary>
        /// <value>
        ///     <c>true</c> if ba link element reverted; otherwise, <c>false</c>.
        /// </value>
        public override bool BALinkElementReverted { get; protected set; }


        /// <summary>
        ///     Gets or sets a value indicating whether to show element after B.
        /// </summary>
        /// <value>
        ///     <c>true</c> if to show element after A; otherwise, <c>false</c>.
        /// </value>
        public override bool ShowElementsAfterB { get; set; }

        /// <summary>
        /// With a reference this is the first pair; otherwise it is the pair with the shortest span
        /// length, skipping NaN lengths and types other than the two trace kinds. Example: lengths
        /// [NaN, 1200, 950, 950] pick the third pair, since ties keep the earlier one; if every
        /// length is NaN the first pair is kept.
        /// </summary>
        public override MeasurementPair OriginalLinkMeasurement
        {
            get
            {
                // With no pairs the result is null and nothing is cached, so the next read tries
                // again.
                if (linkMeasurement == null)
                {
                    if (measurementPairs != null && measurementPairs.Count > 0)
                    {
                        if (hasReference)
                        {
                            linkMeasurement = measurementPairs[0];
                        }
                        else
                        {
                            var elementWithShortestLength = measurementPairs[0];
                            var shortestLength = double.NaN;

                            foreach (var measurementPair in measurementPairs)
                            {
                                var linkLength = double.NaN;
                                if (measurementPair.PrimaryMeasurement is SinglePulseTrace)
                                {
                                    linkLength = ((SinglePulseTrace) measurementPair.PrimaryMeasurement).SpansLength;
                                }
                                else if (measurementPair.PrimaryMeasurement is BidirectionalTrace)
                                {
                                    linkLength = new BidirectionalTraceMeasurements(measurementPair.PrimaryMeasurement as BidirectionalTrace).SpanLength;
                                }

                                if (!double.IsNaN(linkLength))
                                {
                                    if (double.IsNaN(shortestLength))
                                    {
                                        shortestLength = linkLength;
                                        elementWithShortestLength = measurementPair;
                                    }
                                    else
                                    {
                                        if (linkLength < shortestLength)
                                        {
                                            shortestLength = linkLength;
                                            elementWithShortestLength = measurementPair;
                                        }
                                    }
                                }
                            }

                            linkMeasurement = elementWithShortestLength;
                        }
                    }
                }
                return linkMeasurement;
            }
        }


        /// <summary>
        /// Reads and writes the tolerance held by EventsMatchingMechanism rather than a field of
        /// this class.
        /// </summary>
        public override double MatchingTolerance
        {
            get => EventsMatchingMechanism.MatchingTolerance;

            set => EventsMatchingMechanism.MatchingTolerance = value;
        }


        /// <summary>
        ///     Gets or sets a value indicating whether this instance is loopback measurement.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is measurement containing loop; otherwise, <c>false</c>.
        /// </value>
        public override bool IsLoopbackMeasurement
        {
            get => isLoopbackMeasurement;
            set => isLoopbackMeasurement = value;
        }

        /// <summary>
        /// Leaves linkMeasurement and BALinkElementReverted as they are; the pairs must be added
        /// again before another build.
        /// </summary>
        public override void Clear()
        {
            measurementPairs.Clear();
            linkViewSpecificAdoptee.ElementsLinkedList.RemoveAll();
            positionBasedNodeList.Clear();
        }

        #region [Base Class Member Override]

        public override LinkViewDataModel LinkViewSpecific => linkViewSpecificAdoptee;

        public override List<MeasurementPair> MeasurementPairs => measurementPairs;
        #endregion

        #endregion

        /// <summary>
        ///     It calls once during the process to Initialize <see cref="OtdrUniAndBidirCombinedDataBuilder.BuildElements" /> and
        ///     <see cref="OtdrUniAndBidirCombinedDataBuilder.BuildLinkInformation()" />.
        /// </summary>
        protected override void Initialize()
        {
            // Must run before BuildElements: it empties the recorded node list, clears the group
            // flag and pushes the loopback flag onto every pair.
            positionBasedNodeList.Clear();
            measurementsContainGroup = false;
            SetLoopbackDetails(measurementPairs);
        }

        #region [Build Measurement]

        /// <summary>
        ///     This method will fill the Link View primary measurement data to the Link View data model.
        /// </summary>
        public override void BuildElements()
        {
            // Pairs are built in list order, and the pair at index 0 seeds the linked list that
            // later pairs are matched against.
            measurementPairs.ForEach(measurementPair =>
                {
                    BuildOlmElements(measurementPair);
                }
            );
        }


        /// <summary>
        ///     This method will fill the Link View link related data to the Link View data model.
        /// </summary>
        public override void BuildLinkInformation()
        {
            // Uses the pair picked by OriginalLinkMeasurement, which caches it on this first read.
            BuildLinkInformation(OriginalLinkMeasurement);
        }

        #endregion

        #region [ReSetting the element index]

        /// <summary>
        ///     This method will update elements MergedGroupIndex to correct index so that all elements belongs to a
        /// </summary>
        public override void ResetMergeGroupIndex()
        {
            // Order matters: group indices are assigned first, groups sharing elements are merged,
            // standalone nodes between two nodes of one group are pulled into it, node lists per
            // group are rebuilt, and then expanders are set from the final indices.
            if (measurementsContainGroup)
            {
                 UpdateGroupIndex();
                 UpdateMergedGroupIndex();
                 UpdateNonSubElementInCable();
                 RefreshMergedGroupIndexes();
                 UpdateFiberElementDetails();
            }
        }

        /// <summary>
        /// Gives each node's sub-elements a merged group index: a new index for a new group, or the
        /// index of a group already recorded with the same pair and group element. Example: group
        /// G1 of pair P in the first grouped node gets 0; a later node holding G1 of P and G2 of Q
        /// gets 0 for both and adds G2; a node with only G3 gets 1.
        /// </summary>
        private void UpdateGroupIndex()
        {
            var checkedNodes = new Dictionary<int, Dictionary<PhysicalEvent, MeasurementPair>>();
            var index = -1;
            var linkElementNode = linkViewSpecificAdoptee.ElementsLinkedList.Head;
            do
            {
                if (linkElementNode.Value.HasSubElement)
                {
                    var linkElements = linkElementNode.Value;
                    // The first grouped node always opens index 0, and index then moves on to 1
                    // for the next new group.
                    if (index == -1)
                    {
                        index++;
                        var tempSubElementList = new Dictionary<PhysicalEvent, MeasurementPair>();
                       
                        if (linkElements.HasSubElement)
                        {
                            foreach (IEvent linkElement in linkElements)
                            {
                                if (linkElement.IsSubElement)
                                {
                                    linkElement.MergedGroupIndex = index;
                                    if (!tempSubElementList.ContainsKey(linkElement.GroupElement))
                                    {
                                        tempSubElementList.Add(linkElement.GroupElement, linkElement.MeasurementPair);
                                        if (checkedNodes.ContainsKey(index))
                                        {
                                            checkedNodes[index] = tempSubElementList;
                                        }
                                        else
                                        {
                                            checkedNodes.Add(index, tempSubElementList);
                                        }
                                    }
                                }
                            }
                            index++;
                        }
                    }
                    else
                    {
                        if (linkElements.HasSubElement)
                        {
                            var foundIndex = false;
                            var updatedIndex = -1;
                            Dictionary<PhysicalEvent, MeasurementPair> updatedTempSubEleList = null;
                            foreach (IEvent linkElement in linkElements)
                            {
                                if (linkElement.IsSubElement)
                                {
                                    foreach (var tempSubElementList in checkedNodes)
                                    {
                                        // Both checks run on the same recorded dictionary but need
                                        // not hit the same entry; if several recorded groups
                                        // match, the last one checked wins.
                                        if (tempSubElementList.Value.ContainsValue(linkElement.MeasurementPair) && tempSubElementList.Value.ContainsKey(linkElement.GroupElement))
                                        {
                                            updatedTempSubEleList = tempSubElementList.Value;
                                            linkElement.MergedGroupIndex = tempSubElementList.Key;
                                            foundIndex = true;
                                            updatedIndex = tempSubElementList.Key;
                                        }
                                    }
                                }
                            }

                            if (foundIndex)
                            {
                                foreach (IEvent linkElement in linkElements)
                                {
                                    if (linkElement.IsSubElement)
                                    {
                                        linkElement.MergedGroupIndex = updatedIndex;
                                        if (!updatedTempSubEleList.ContainsKey(linkElement.GroupElement))
                                        {
                                            updatedTempSubEleList.Add(linkElement.GroupElement, linkElement.MeasurementPair);
                                        }
                                    }
                                }
                            }
                           
                            else
                            {
                                var tempSubElementList = new Dictionary<PhysicalEvent, MeasurementPair>();
                                foreach (IEvent linkElement in linkElements)
                                {
                                    if (linkElement.IsSubElement)
                                    {
                                        // Assumes that in a new group no two sub-elements of the
                                        // node share a group element, since Add throws
                                        // ArgumentException on a repeated key.
                                        tempSubElementList.Add(linkElement.GroupElement, linkElement.MeasurementPair);
                                        linkElement.MergedGroupIndex = index;
                                    }
                                }
                                
                                checkedNodes.Add(index, tempSubElementList);
                                index++;
                            }
                        }

                       
                        
                    }
                }

                linkElementNode = linkElementNode.Next;
            } while (linkElementNode != null);
        }

        /// <summary>
        /// It will find to which node index the group should increment
        /// </summary>
        private int FindGroupRangeExistsInRanges(GroupRange range, List<GroupRange> ranges)
        {
            var betweenRangeIndex = -1;
            ranges.ForEach(groupRange =>
            {
                if (range.StartGroupNodeIndex > groupRange.StartGroupNodeIndex && range.EndGroupNodeIndex < groupRange.EndGroupNodeIndex)
                {
                    betweenRangeIndex = ranges.IndexOf(groupRange);
                }
            });
            return betweenRangeIndex;
        }


        /// <summary>
        /// Appends the nodes of each group nested inside another group's node range to the outer
        /// group's node list, keeps other groups as they are, and passes the result on.
        /// </summary>
        private void UpdateWhenAnotherGroupComesInBetweenGroup(Dictionary<int, List<ElementNode>> updatedMergedNodes)
        {
            var updatedMergedNodesList = new Dictionary<int, List<ElementNode>>();
            var groupRangeDictionary = new Dictionary<int, GroupRange>();
            foreach (var mergeNodes in updatedMergedNodes)
            {
                if (!groupRangeDictionary.ContainsKey(mergeNodes.Key))
                {
                    // The range runs from the first to the last node of the group's list, so each
                    // list must be non-empty and in node order.
                    var groupRange = new GroupRange(mergeNodes.Value[0].Value.Index, mergeNodes.Value[mergeNodes.Value.Count - 1].Value.Index);
                    groupRangeDictionary.Add(mergeNodes.Key, groupRange);
                }
            }

            var groupRanges = new List<GroupRange>(groupRangeDictionary.Values);

            // Keys and values of one dictionary enumerate in the same order, so position i in
            // groupRanges belongs to key groupRangeIndex[i].
            var groupRangeIndex = new List<int>(groupRangeDictionary.Keys);
            if (groupRanges.Count > 0)
            {
                foreach (var range in groupRanges)
                {
                    var foundChangedIndex = FindGroupRangeExistsInRanges(range, groupRanges);
                    var currentIndex = groupRanges.IndexOf(range);

                    if (foundChangedIndex != -1)
                    {
                        var outerKey = groupRangeIndex[foundChangedIndex];
                        var currentKey = groupRangeIndex[currentIndex];
                        if (updatedMergedNodesList.ContainsKey(outerKey))
                        {
                            // The range's list positions are mapped back to the group keys for
                            // this lookup.
                            updatedMergedNodesList[outerKey].AddRange(updatedMergedNodes[currentKey]);
                        }
                        else
                        {
                            updatedMergedNodesList.Add(outerKey, updatedMergedNodes[currentKey]);
                        }
                    }
                    else
                    {
                        var index = groupRangeIndex[currentIndex];
                        // The stored list is the same object as in updatedMergedNodes, so a later
                        // AddRange for this key also extends the input's list.
                        updatedMergedNodesList.Add(index, updatedMergedNodes[index]);
                    }
                }
            }
            UpdateCableElementDetails(updatedMergedNodesList);
        }


        /// <summary>
        /// Rebuilds the per-group node lists from the current merged indices and then recomputes
        /// cable details and group status from them.
        /// </summary>
        private void RefreshMergedGroupIndexes()
        {
            var updatedMergedNodes = new Dictionary<int, List<ElementNode>>();
            var linkElementNode = linkViewSpecificAdoptee.ElementsLinkedList.Head;

            do
            {
                foreach (var linkElement in linkElementNode.Value)
                {
                    // Each node is filed under the group of its first element with a group index;
                    // the break keeps a node from being added twice.
                    if (linkElement.MergedGroupIndex != -1)
                    {
                        if (((IEvent) linkElement).MergedGroupIndex == -1)
                            break;
                        if (!updatedMergedNodes.ContainsKey(linkElement.MergedGroupIndex))
                        {
                            var nodes = new List<ElementNode> {linkElementNode};
                            updatedMergedNodes.Add(linkElement.MergedGroupIndex, nodes);
                        }
                        else
                        {
                            updatedMergedNodes[linkElement.MergedGroupIndex].Add(linkElementNode);
                        }
                        break;
                    }
                }
                linkElementNode = linkElementNode.Next;
            } while (linkElementNode != null);

            UpdateCableElementDetails(updatedMergedNodes);
            UpdateCableGroupStatus(updatedMergedNodes);
        }


        /// <summary>
        /// Node lists are found again after the check because the check rewrites merged group
        /// indices, and the old lists would still use the former grouping.
        /// </summary>
        private void UpdateMergedGroupIndex()
        {
            CheckAndUpdateGroupElementExistsInPreviousMergedNodes(FindSameGroupIndexNodes());

            var newMergedNodes = FindSameGroupIndexNodes();
            UpdateCableElementDetails(newMergedNodes);
            UpdateWhenAnotherGroupComesInBetweenGroup(newMergedNodes);
        }


        /// <summary>
        /// Renumbers a later group to an earlier one when they share a group element. Example:
        /// group 0 holds G1 and group 1 has a node with G1, so all sub-elements of group 1 get 0; a
        /// group with only G2 is recorded under its own key.
        /// </summary>
        private static void CheckAndUpdateGroupElementExistsInPreviousMergedNodes(Dictionary<int, List<ElementNode>> mergedNodes)
        {
            var groupElementsDictionary = new Dictionary<int, List<PhysicalEvent>>();
            foreach (var mergeNodeKeyPairEntity in mergedNodes)
            {
                if (groupElementsDictionary.Count == 0)
                {
                    if (!groupElementsDictionary.ContainsKey(mergeNodeKeyPairEntity.Key))
                    {
                        var nodeList = mergeNodeKeyPairEntity.Value;
                        var groupElements = new List<PhysicalEvent>();
                        foreach (var otdrEvent in nodeList.Where(groupnode => groupnode.Value.HasSubElement).SelectMany(groupnode => groupnode.Value.Cast<IEvent>(), (groupnode, otdrEvent) => new {groupnode, otdrEvent}).Where(m => m.otdrEvent.IsSubElement)
                            .Where(m => !groupElements.Contains(m.otdrEvent.GroupElement)).Select(m => m.otdrEvent))
                        {
                            groupElements.Add(otdrEvent.GroupElement);
                        }

                        groupElementsDictionary.Add(mergeNodeKeyPairEntity.Key, groupElements);
                    }
                }
                else
                {
                    // Only the first node that shares a group element decides the new key; groups
                    // renumbered here are not added to the recorded dictionary.
                    var nodeList = mergeNodeKeyPairEntity.Value;
                    var subNodecontains = false;
                    var indexContains = -1;

                    foreach (var node in nodeList)
                    {
                        if (node.Value.HasSubElement)
                        {
                            var subEvents = node.Value.Cast<IEvent>().Where(otdrEvent => otdrEvent.IsSubElement);
                            
                            foreach (var otdrEvent in subEvents)
                            {
                                foreach (var indexElements in groupElementsDictionary.Where(indexElements => indexElements.Value.Contains(otdrEvent.GroupElement)))
                                {
                                    subNodecontains = true;
                                    indexContains = indexElements.Key;
                                    break;
                                }
                            }
                        }
                        if (subNodecontains)
                            break;
                    }

                    if (subNodecontains)
                    {
                        foreach (var node in nodeList)
                        {
                            if(!node.Value.HasSubElement)
                                continue;
                            foreach (IEvent otdrEvent in node.Value)
                            {
                                if (otdrEvent.IsSubElement)
                                {
                                    otdrEvent.MergedGroupIndex = indexContains;
                                }
                            }
                        }
                    }
                    else
                    {
                        var nodeGropElements = new List<PhysicalEvent>();
                        foreach (var otdrEvent in nodeList.Where(groupnode => groupnode.Value.HasSubElement).SelectMany(groupnode => groupnode.Value.Cast<IEvent>(), (groupnode, otdrEvent) => new {groupnode, otdrEvent}).Where(m => m.otdrEvent.IsSubElement)
                            .Where(m => !nodeGropElements.Contains(m.otdrEvent.GroupElement)).Select(m => m.otdrEvent))
                        {
                            nodeGropElements.Add(otdrEvent.GroupElement);
                        }

                        groupElementsDictionary.Add(mergeNodeKeyPairEntity.Key, nodeGropElements);
                    }
                }
            }
        }

        

        /// <summary>
        /// Marks sub-elements whose next element from the same pair and group follows directly in
        /// fiber order but sits more than one node further on, so other nodes lie between them.
        /// Example: Index 4 in node 10 and Index 5 in node 13 give 4 + 1 == 5 and 10 + 1 != 13, so
        /// an expander is attached.
        /// </summary>
        private void UpdateFiberElementDetails()
        {
            var node = linkViewSpecificAdoptee.ElementsLinkedList.Head;
            do
            {
                if (node.Value.HasSubElement)
                {
                    var baseEvent = node.Value.FirstOrDefault(subevent => subevent.IsSubElement);
                    if(baseEvent != null && baseEvent.CableElementDetails.MergedPosition != Direction.Right)
                    {
                        // This is the node's Index from ResetElementListIndex, so it is only
                        // meaningful after renumbering.
                        var index = node.Value.Index;
                        foreach (var linkElement in node.Value)
                        {
                            if (linkElement.IsSubElement && linkElement.FiberElementDetails.MergedPosition != Direction.Right)
                            {
                                var tempNextNode = node;
                                var prevEvtIndex = linkElement.FiberElementDetails.Index;
                                var prevElmntIndex = -1;
                                var nextEvtIndex = -1;
                                do
                                {
                                    tempNextNode = tempNextNode.NextNode;
                                    if (tempNextNode.Value.HasSubElement)
                                    {
                                        var found = false;
                                        foreach (var element in tempNextNode.Value)
                                        {
                                            if (element.MeasurementPair.Equals(linkElement.MeasurementPair) && element.MergedGroupIndex == linkElement.MergedGroupIndex && element.IsSubElement)
                                            {
                                                found = true;
                                                nextEvtIndex = element.FiberElementDetails.Index;
                                                prevElmntIndex = tempNextNode.Value.Index;
                                                break;
                                            }
                                        }
                                        if (found)
                                            break;
                                    }
                                } while (tempNextNode != null);

                                if (prevEvtIndex + 1 == nextEvtIndex && index + 1 != prevElmntIndex)
                                {
                                    var fiberElementExpander = new FiberElementExpander(node)
                                    {
                                        EligibleEpxander = true,
                                        NextFiberMergedNode = tempNextNode
                                    };
                                    linkElement.FiberElementDetails.Expander = fiberElementExpander;
                                    if (linkElement.FiberElementDetails.MergedPosition == Direction.Center)
                                        fiberElementExpander.PreviousExpanded = true;
                                }
                            }
                        }
                    }
                }
                node = node.Next;
            } while (node != null);
        }


        /// <summary>
        /// Walks backward from the previous node to the first node holding an element with a group
        /// index, and returns that index and node, or -1 and null. The search is skipped when the
        /// previous node carries the last index, and the walk ends once it reaches Head.
        /// </summary>
        private int GetPreviousSubElementNode(ElementNode linkElementNode, out ElementNode previousNode)
        {
            var mergedIndex = -1;
            var foundPrevSubLinkElement = false;
            previousNode = null;
            if (linkElementNode.PreviousNode.Value.Index >= 0 && linkElementNode.PreviousNode.Value.Index != linkViewSpecificAdoptee.ElementsLinkedList.Count - 1)
            {
                do
                {
                    if (linkElementNode != null && linkElementNode.PreviousNode != null)
                    {
                        foreach (var linkElement in linkElementNode.PreviousNode.Value)
                        {
                            if (linkElement.MergedGroupIndex != -1)
                            {
                                mergedIndex = linkElement.MergedGroupIndex;
                                foundPrevSubLinkElement = true;
                                previousNode = linkElementNode.PreviousNode;
                                break;
                            }
                        }
                        if (foundPrevSubLinkElement)
                            break;
                    }
                    linkElementNode = linkElementNode.PreviousNode;
                } while (linkElementNode != linkViewSpecificAdoptee.ElementsLinkedList.Head);
            }

            return mergedIndex;
        }


        /// <summary>
        /// Walks forward to the first node holding an element with a group index. Example: with
        /// nodes indexed 0 to 5 and a start at node 2, nodes 3 and 4 are examined and the walk
        /// stops before node 5; it is skipped when the next node has Index 0, or is the last node
        /// with no sub-element.
        /// </summary>
        private int GetNextSubElementNode(ElementNode linkElementNode, out ElementNode nextNode)
        {
            var mergedIndex = -1;
            var foundNextSubLinkElement = false;
            nextNode = null;
            if (linkElementNode.NextNode.Value.Index != linkViewSpecificAdoptee.ElementsLinkedList.Count - 1 || linkElementNode.NextNode.Value.HasSubElement)
            {
                if (linkElementNode.NextNode.Value.Index != 0)
                {
                    do
                    {
                        if (linkElementNode.NextNode != null)
                        {
                            foreach (var linkElement in linkElementNode.NextNode.Value)
                            {
                                if (linkElement.MergedGroupIndex != -1)
                                {
                                    mergedIndex = linkElement.MergedGroupIndex;
                                    foundNextSubLinkElement = true;
                                    nextNode = linkElementNode.NextNode;
                                    break;
                                }
                            }
                            if (foundNextSubLinkElement)
                                break;
                        }
                        linkElementNode = linkElementNode.NextNode;
                    } while (linkElementNode.NextNode.Value.Index != linkViewSpecificAdoptee.ElementsLinkedList.Count - 1);
                }
            }
            return mergedIndex;
        }


        /// <summary>
        /// A node without sub-elements joins a group when the nearest grouped nodes before and
        /// after it share the same index. Example: a splice between two nodes of group 2 gets 2 and
        /// is marked as a sub-element in its cable details.
        /// </summary>
        private void UpdateNonSubElementInCable()
        {
            var linkElementNode = linkViewSpecificAdoptee.ElementsLinkedList.Head;
            do
            {
                if (!linkElementNode.Value.HasSubElement)
                {

                    ElementNode prevSubElmntNode;
                    var prevSubElmntIndex = GetPreviousSubElementNode(linkElementNode, out prevSubElmntNode);

                    ElementNode nextSubElmntNode;
                    var nextSubElmntIndex = GetNextSubElementNode(linkElementNode, out nextSubElmntNode);


                    if (prevSubElmntIndex == nextSubElmntIndex && prevSubElmntIndex != -1)
                    {

                        foreach (var element in linkElementNode.Value)
                        {
                            element.MergedGroupIndex = prevSubElmntIndex;
                            element.CableElementDetails.IsSubElement = true;
                        }
                    }
                }
                linkElementNode = linkElementNode.NextNode;
            } while (linkElementNode != linkViewSpecificAdoptee.ElementsLinkedList.Head);
        }

        

        #endregion

        public override void DoElementNumbering()
        {
            ElementNumberingMechanism.DoElementNumbering(linkViewSpecificAdoptee, hasReference, OriginalLinkMeasurement);
        }

        #region [Cable Loop Span Details]

        /// <summary>
        /// This method finds the CabeSpan Details (pass or fail)
        /// </summary>
        public override void BuildCableLoopSpanDetails()
        {
            if (isLoopbackMeasurement)
            {
                var linkElementNode = linkViewSpecificAdoptee.ElementsLinkedList.Head;
                var cableLoopStartFound = false;
                var cableLoopEndFound = false;
                do
                {
                    var linkElements = linkElementNode.Value;
                    if (linkElements.Count == measurementPairs.Count)
                    {
                        var baseLinkElements = new List<IBaseElement>(linkElements);
                        // A node is classed by its first element's exact span class, so one with
                        // LoopA|PositionA matches none of the three cases below.
                        var spanInfo = baseLinkElements[0].SpanInfo;
                        if (spanInfo == SpanInfo.LoopA)
                        {
                            var linkElementCount = baseLinkElements.Where(m => (m.SpanInfo & SpanInfo.LoopA) == SpanInfo.LoopA || m.SpanInfo == (SpanInfo.LoopA | SpanInfo.LoopB)).Count();
                            if (linkElementCount == baseLinkElements.Count)
                            {
                                linkElements.HasCableLoopStart = true;
                                cableLoopStartFound = true;
                            }
                        }
                        if (spanInfo == SpanInfo.LoopB)
                        {
                            var linkElementCount = baseLinkElements.Where(m => (m.SpanInfo & SpanInfo.LoopB) == SpanInfo.LoopB || m.SpanInfo == (SpanInfo.LoopA | SpanInfo.LoopB)).Count();
                            if (linkElementCount == baseLinkElements.Count)
                            {
                                linkElements.HasCableLoopEnd = true;
                                cableLoopEndFound = true;
                            }
                        }

                        // When every element has both loop bits, the node marks both start and end
                        // and the walk ends; mixed combinations mark at most one side and end the
                        // walk, and if neither side fits the walk simply stops.
                        if (spanInfo == (SpanInfo.LoopA | SpanInfo.LoopB))
                        {
                            var linkElementCount = baseLinkElements.Where(m => m.SpanInfo == (SpanInfo.LoopA | SpanInfo.LoopB)).Count();

                            if (linkElementCount == baseLinkElements.Count)
                            {
                                linkElements.HasCableLoopStart = true;
                                linkElements.HasCableLoopEnd = true;
                                return;
                            }

                            var linkAElements = baseLinkElements.Where(m => (m.SpanInfo & SpanInfo.LoopA) == SpanInfo.LoopA);
                            var linkBElements = baseLinkElements.Where(m => (m.SpanInfo & SpanInfo.LoopB) == SpanInfo.LoopB);

                            if ((linkElementCount + linkAElements.Count()) == baseLinkElements.Count)
                            {
                                linkElements.HasCableLoopStart = true;
                                return;
                            }
                            if ((linkElementCount + linkBElements.Count()) == baseLinkElements.Count)
                            {
                                linkElements.HasCableLoopEnd = true;
                                return;
                            }
                            break;
                        }
                    }
                    // Stops early once both a start node and an end node have been marked.
                    if (cableLoopStartFound & cableLoopEndFound)
                        break;
                    linkElementNode = linkElementNode.NextNode;
                } while (linkElementNode != linkViewSpecificAdoptee.ElementsLinkedList.Head);
            }
        }
        #endregion

        #region [Refresh Element]

        /// <summary>
        ///     This methos will update the target Link View link element.
        /// </summary>
        /// <param name="targetElement">The target link element.</param>
        public override void RefreshLinkElement(IEvent targetElement)
        {
            var primaryMeasurementBuilder = targetElement.MeasurementPair.PrimaryMeasurementBuilder as IPrimaryMeasurementBuilder;
            primaryMeasurementBuilder.UpdateLinkElementStatus(targetElement.OriginalLinkElement, (OtdrLinkEvent) targetElement, targetElement.MeasurementPair.PrimaryMeasurement);

            UpdateLinkElementType(targetElement);
            GetOlmLinkElementData(targetElement.OriginalLinkElement, (OtdrLinkEvent) targetElement);

            OriginalLinkMeasurement.PrimaryMeasurementBuilder.UpdateGlobalStatus(linkViewSpecificAdoptee, OriginalLinkMeasurement.PrimaryMeasurement);
            primaryMeasurementBuilder.UpdateDiagnostics(targetElement, targetElement.MeasurementPair.PrimaryMeasurement);
            targetElement.CableElementDetails.Node.Value.BuildAnomalies(this);
        }

        /// <summary>
        ///     This method will refresh the entire Link View data model based on the corresponding OTDR measurement.
        /// </summary>
        public override void RefreshMeasurements()
        {
            if (measurementPairs != null && measurementPairs.Count > 0)
            {
                GetLinkLengthStatus(OriginalLinkMeasurement);
                RefreshLinkLosses(OriginalLinkMeasurement);
                OriginalLinkMeasurement.PrimaryMeasurementBuilder.UpdateGlobalStatus(linkViewSpecificAdoptee, OriginalLinkMeasurement.PrimaryMeasurement);

                measurementPairs.ForEach(
                    measurementPair =>
                    {
                        measurementPair.PrimaryMeasureDetails.Status = measurementPair.PrimaryMeasureDetails.Status;
                        measurementPair.PrimaryMeasureDetails.Direction = measurementPair.PrimaryMeasurementBuilder.UpdateMeasurementDirection(measurementPair.PrimaryMeasurement);
                        measurementPair.PrimaryMeasureDetails.Identifiers = measurementPair.PrimaryMeasureDetails.Identifiers;

                        // RefreshLinkEvents walks the whole list each time, so with N pairs every
                        // element is refreshed N times, the last pass coming after every direction
                        // has been updated.
                        RefreshLinkEvents();
                    }
                );

                var mergedNodes = FindSameGroupIndexNodes();

                UpdateCableElementDetails(mergedNodes);
                UpdateCableGroupStatus(mergedNodes);

                // The anomaly flag is cleared again just before BuildAnomalies, whatever the event
                // refresh left in it.
                AnomalyFinder.ThresholdsAnomalyCalculated = false;

                BuildAnomalies();
            }
        }

        #endregion

    }
}
