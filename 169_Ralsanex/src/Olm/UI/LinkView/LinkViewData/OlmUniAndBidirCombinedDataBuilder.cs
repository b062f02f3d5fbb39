/*
 * Builds one combined link view model from a list of OLM measurement pairs, each unidirectional or
 * bidirectional. The constructor checks the pairs, gives each one a primary measurement builder,
 * fills in its details and decides whether BA elements must be reversed. For each pair in list
 * order, BuildOlmElements turns the link elements into OlmLinkElement objects and classifies each
 * one as before A, between A and B, after B, or at a loop point. The first pair's elements seed
 * the shared ElementsLinkedList, and later pairs are matched into it by position or by number.
 * positionBasedNodeList tracks the nodes this class inserts. Once the list exists, the
 * merged-group methods number groups, fill gaps and attach expanders, and the refresh methods
 * recompute statuses from thresholds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;
using MeasureState = Ralsanex.Kernos.MeasureState;
using IMeasure = Ralsanex.Umm.IMeasure;

using ElementMatchingType = Ralsanex.FastReporter.LinkViewData.LinkViewData.MatchingType;
namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    /// <summary>
    /// Holds per-build state: the input pairs, the resulting model, and flags set while elements
    /// are built that later steps read back. BALinkElementReverted, isLoopbackMeasurement and
    /// AllLinkElementReverted steer almost every method. Change them only before elements are
    /// built.
    /// </summary>
    public class OlmUniAndBidirCombinedDataBuilder : MeasurementBuilderBase
    {
        #region Private Members

        /// <summary>
        /// The model exposed through LinkViewSpecific. Its ElementsLinkedList gets one ElementList
        /// per matched element slot, and its LinkInformation gets the link length, length status,
        /// global status and overall element status.
        /// </summary>
        private readonly LinkViewDataModel linkViewSpecificAdoptee;
        /// <summary>
        /// Pairs kept in input order. Index 0 is special: MatchElements, CreateIElement and
        /// AddSectionData test IndexOf(pair) == 0 to decide whether an element seeds the linked
        /// list directly or is collected and matched later.
        /// </summary>
        private readonly List<MeasurementPair> measurementPairs;
        /// <summary>
        /// Nodes that this class added to the linked list, in the order they were placed. Position
        /// matching reads each node's first element position from here. Clear and Initialize empty
        /// it, so it only describes the current build.
        /// </summary>
        private readonly List<ElementNode> positionBasedNodeList = new List<ElementNode>();

        /// <summary>
        /// When true, OriginalLinkMeasurement is always the first pair. When false, it is the pair
        /// with the shortest known link length. DoElementNumbering also receives it.
        /// </summary>
        private bool hasReference;

        /// <summary>
        /// Cache behind OriginalLinkMeasurement. It is filled on the first read that finds pairs
        /// and is then returned as is.
        /// </summary>
        private MeasurementPair linkMeasurement;
        /// <summary>
        /// Set when at least one visible group sub-element is created. ResetMergeGroupIndex does
        /// its merged-group work only when this is true.
        /// </summary>
        private bool measurementsContainGroup;
        /// <summary>
        /// Loopback mode for the whole builder, set through IsLoopbackMeasurement. Initialize
        /// copies it into every pair's details. Span classification, loop status and cable loop
        /// detection read it directly.
        /// </summary>
        private bool isLoopbackMeasurement;

        /// <summary>
        /// Creates the empty model, with its global status computed from the measurement. The
        /// public constructor chains here so the model and pair list exist before validation or
        /// SetRevertBa touches them.
        /// </summary>
        private OlmUniAndBidirCombinedDataBuilder()
        {
            linkViewSpecificAdoptee = new LinkViewDataModel(new LinkInformation());
            measurementPairs = new List<MeasurementPair>();
            // The global status comes from the measurement. BuildLinkInformation and the refresh
            // methods pass the model to UpdateGlobalStatus, which fills it in.
            linkViewSpecificAdoptee.LinkInformation.GlobalStatusCalculationWay =
                GlobalStatusCalculationWay.FromMeasurement;
        }

      
        /// <summary>
        /// The order of the three steps matters. Validation runs first, so a null list, null pair
        /// or missing primary measurement throws before anything is stored. SetRevertBa then
        /// attaches builders and details, which later build steps dereference without checks.
        /// </summary>
        public OlmUniAndBidirCombinedDataBuilder(List<MeasurementPair> targetMeasurements)
            : this()
        {
            // Throws ArgumentNullException for a null list, a null pair or a pair without a
            // primary measurement.
            ValidateTargetMeasurement(targetMeasurements);
            measurementPairs.AddRange(targetMeasurements);
            // Besides setting BALinkElementReverted, this call creates PrimaryMeasurementBuilder
            // and PrimaryMeasureDetails for every pair. Without it, BuildOlmElements would find no
            // builder and no direction.
            SetRevertBa(targetMeasurements);
        }

        /// <summary>
        /// Checks the list itself, then each pair through the single-pair overload.
        /// </summary>
        private void ValidateTargetMeasurement(List<MeasurementPair> measurePairs)
        {
            if (measurePairs == null)
            {
                throw new ArgumentNullException("TargetMeasurements shouldn't be null");
            }

            // The method group resolves to the MeasurementPair overload, so one bad pair stops the
            // whole constructor.
            measurePairs.ForEach(ValidateTargetMeasurement);
        }

        /// <summary>
        /// Creates and stores a builder for each pair, fills its details, then looks at the
        /// directions found. BALinkElementReverted becomes true only when BA pairs are mixed with
        /// non-BA pairs. For example, [AB, BA] gives containsBa true and allBaMeasures false, so BA
        /// elements are reversed. [BA, BA] leaves it false, and so does an empty list.
        /// </summary>
        private void SetRevertBa(List<MeasurementPair> measurePairs)
        {
            bool containsBa = false;
            bool allBaMeasures = true;
            measurePairs.ForEach(measurePair =>
            {
                // The factory picks the builder that matches this pair's measurement. The builder
                // is stored on the pair because every later step calls it through the pair.
                IPrimaryMeasurementBuilder m = PrimaryMeasurementBuilderFactory.CreatePrimaryMeasurementBuilder(measurePair);
                measurePair.PrimaryMeasurementBuilder = m;
                // Fills Direction before it is read two lines below. The reversal decision depends
                // on the direction the builder reports, not on anything stored earlier.
                BuildPrimaryMeasurementDetails(measurePair, m);

                if (measurePair.PrimaryMeasureDetails.Direction == MeasureDirection.BA)
                {
                    containsBa = true;
                    // Inside the ForEach lambda, return only ends this pair's iteration, so every
                    // pair still gets its builder and details.
                    return;
                }

                allBaMeasures = false;
                return;
            });

            // An all-BA list needs no reversal, because its elements already share one
            // orientation. Only a mixture forces BA elements into A-to-B order.
            if (containsBa && !allBaMeasures)
            {
                BALinkElementReverted = true;
            }
        }

        /// <summary>
        /// Checks one pair: a null pair or a null primary measurement throws ArgumentNullException.
        /// The measurement's type is not checked here.
        /// </summary>
        private void ValidateTargetMeasurement(MeasurementPair measurePair)
        {
            if (measurePair == null)
            {
                throw new ArgumentNullException("MeasurePair shouldn't be null");
            }

            if (measurePair.PrimaryMeasurement == null)
            {
                throw new ArgumentNullException("Primary measurement should be of type OLM");
            }
        }

        /// <summary>
        /// Pushes the builder-wide loopback flag into each pair's details. Initialize calls it, so
        /// IsLoopbackMeasurement must be set before building for the flag to reach the pairs.
        /// </summary>
        private void SetLoopbackDetails(List<MeasurementPair> targetMeasurements)
        {
            targetMeasurements.ForEach(measurePair =>
            {
                measurePair.PrimaryMeasureDetails.IsLoopbackMeasurement = isLoopbackMeasurement;
            });
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fills the model's link information from one pair. The builder computes the length, the
        /// length status is taken from OriginalLinkMeasurement, and the builder updates the global
        /// status. The parameterless override passes OriginalLinkMeasurement, so both refer to the
        /// same pair there.
        /// </summary>
        private void BuildLinkInformation(MeasurementPair measurementPair)
        {
            if (measurementPair != null && measurementPair.PrimaryMeasurement != null)
            {
                linkViewSpecificAdoptee.LinkInformation.Length =
                    measurementPair.PrimaryMeasurementBuilder.BuildLinkLength(
                        measurementPair.PrimaryMeasurement);
                // Writes Length.Status, so the Length object assigned just above must exist first.
                // Swapping these two steps would put the status on the previous length value.
                GetLinkLengthStatus(OriginalLinkMeasurement);
                measurementPair.PrimaryMeasurementBuilder.UpdateGlobalStatus(
                    linkViewSpecificAdoptee,
                    measurementPair.PrimaryMeasurement);
            }
            else
            {
                // A null pair or a pair without a primary measurement is rejected here. No link
                // information is written in that case.
                throw new ArgumentException("Primary measurement should be of type OLM");
            }
        }

        /// <summary>
        /// Maps a MeasureState to a view Status. Only Fail and Pass are recognised, and every other
        /// value gives Unknown. GetElementLossState only returns Fail, None or Pass, which map to
        /// Fail, Unknown and Pass.
        /// </summary>
        private Status GetLinkViewStatus(MeasureState measureState)
        {
            Status status = Status.Unknown;

            if (measureState == MeasureState.Fail)
            {
                status = Status.Fail;
            }
            else if (measureState == MeasureState.Pass)
            {
                status = Status.Pass;
            }

            return status;
        }

        /// <summary>
        /// Copies a sub-element's fields into a new LinkElement. This lets the span, type, data and
        /// diagnostic methods, which take a LinkElement, handle one sub-element of a group as if it
        /// were a standalone element.
        /// </summary>
        private LinkElement GetLinkElementFromSubElement(SubLinkElement subLinkElement)
        {
            LinkElement newLinkElement = new LinkElement();
            newLinkElement.Changed = subLinkElement.Changed;
            newLinkElement.Comment = subLinkElement.Comment;
            newLinkElement.LinkReports = subLinkElement.LinkReports;
            newLinkElement.PhysicalEvents = subLinkElement.PhysicalEvents;
            newLinkElement.Position = subLinkElement.Position;
            newLinkElement.Ratio = subLinkElement.Ratio;
            newLinkElement.SplitterRatio = subLinkElement.SplitterRatio;
            newLinkElement.Type = subLinkElement.Type;
            newLinkElement.Status = subLinkElement.Status;
            newLinkElement.PreviousFiberSection = subLinkElement.PreviousFiberSection;
            newLinkElement.TwoByNSplitter = subLinkElement.TwoByNSplitter;
            newLinkElement.CustomElementName = subLinkElement.CustomElementName;
            newLinkElement.Component = subLinkElement.Component;
            return newLinkElement;
        }

        /// <summary>
        /// Builds the diagnostic text for one element. A sub-element is judged in the context of
        /// its group, using the index stored in ActualSubElementIndexInGroup. Diagnosed is true
        /// whenever the validator returns at least one report, even if every description is empty.
        /// </summary>
        private void GetOlmLinkElementDiagnosticDetails(LinkElement linkElement,
                                                                    OlmLinkElement olmLinkElement, ThresholdsValidator olmThresholdValidator)
        {
            LinkReportCollection linkReports;
            if (olmLinkElement.IsSubElement)
            {
                int subElementIndex = olmLinkElement.ActualSubElementIndexInGroup;
                // The validator gets both the group and the one sub-element, so thresholds that
                // depend on the group apply to each part of it.
                linkReports =
                olmThresholdValidator.GetLinkReports(olmLinkElement.GroupElement,
                                                      olmLinkElement.GroupElement.SubLinkElements[subElementIndex]);
            }
            else
            {
                linkReports = olmThresholdValidator.GetLinkReports(linkElement);
            }

            List<string> diagnostics = new List<string>();
            if (linkReports != null && linkReports.Count > 0)
            {
                olmLinkElement.Diagnosed = true;
                // Reports whose Description equals string.Empty are dropped, so Diagnostics can be
                // empty while Diagnosed is true.
                diagnostics = (from linkReport in linkReports where linkReport.Description != string.Empty select linkReport.Description).ToList();
            }
            else
            {
                olmLinkElement.Diagnosed = false;
            }

            // Always assigned, as an empty list when there are no reports, so readers never see a
            // null Diagnostics after this call.
            olmLinkElement.Diagnostics = diagnostics;
        }

        /// <summary>
        /// Returns the element's status with LinkStart and LinkEnd swapped when exactly one of them
        /// is set. Other flags are kept. For example, LinkStart|EndOfFiber becomes
        /// LinkEnd|EndOfFiber. A status with both flags or neither is returned unchanged. The
        /// element itself is not modified.
        /// </summary>
        private static LinkElementStatus SwapLinkExtremity(BaseLinkElement element)
        {
            LinkElementStatus actualStatus = element.Status;
            if ((actualStatus & LinkElementStatus.LinkStart) != 0 &&
                (actualStatus & LinkElementStatus.LinkEnd) == 0)
            {
                actualStatus &= ~LinkElementStatus.LinkStart;
                actualStatus |= LinkElementStatus.LinkEnd;
            }
            else if ((actualStatus & LinkElementStatus.LinkEnd) != 0 &&
                    (actualStatus & LinkElementStatus.LinkStart) == 0)
            {
                actualStatus &= ~LinkElementStatus.LinkEnd;
                actualStatus |= LinkElementStatus.LinkStart;
            }

            return actualStatus;
        }

        /// <summary>
        /// Classifies one element by where it lies on the link. foundA and foundB are passed by ref
        /// and carry over between calls, so the result depends on which elements came before in the
        /// current walk. Callers must pass elements in display order: reversed for reverted BA,
        /// forward otherwise.
        /// </summary>
        private SpanInfo GetOlmLinkElementSpanInfo(BaseLinkElement linkElement, ref bool foundB, ref bool foundA,
                                              MeasurementPair measurementPair)
        {
            // The default when no rule below applies. An element with no end flags, no loop flags
            // and a zero position before A is found stays BeforeA.
            SpanInfo spInfo = SpanInfo.BeforeA;

            // actualStatus may be swapped below for reversed walks. expectedStatus keeps the
            // element's own flags for the end-of-fiber test.
            LinkElementStatus actualStatus = linkElement.Status;
            LinkElementStatus expectedStatus = linkElement.Status;

            // In a reversed walk the element that was B is met first, so its extremity flags are
            // swapped to read as A. That keeps foundA and foundB consistent with the reversed
            // order.
            if ((BALinkElementReverted && measurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.BA) ||
                AllLinkElementReverted)
            {
                actualStatus = SwapLinkExtremity(linkElement);
            }

            bool isLoopElementFound = false;
            // Loop flags are read only for loopback measurements or pairs marked as loopback
            // extracts. For other pairs the loop bits are never set.
            if (isLoopbackMeasurement || measurementPair.PrimaryMeasureDetails.LoopbackExtract)
            {
                // A single element that is both loop start and loop end is marked LoopA|LoopB.
                if ((actualStatus & LinkElementStatus.LoopStart) == LinkElementStatus.LoopStart &&
                    (actualStatus & LinkElementStatus.LoopEnd) == LinkElementStatus.LoopEnd)
                {
                    spInfo = SpanInfo.LoopA;
                    spInfo |= SpanInfo.LoopB;
                    isLoopElementFound = true;
                }
                else if ((actualStatus & LinkElementStatus.LoopStart) != 0)
                {
                    spInfo = SpanInfo.LoopA;
                    isLoopElementFound = true;
                }

                else
                {
                    if ((actualStatus & LinkElementStatus.LoopEnd) != 0)
                    {
                        spInfo = SpanInfo.LoopB;
                        isLoopElementFound = true;
                    }
                }
            }

            // This reduces to: not a loopback measurement, or a loopback measurement whose element
            // carried no loop flag. In a loopback measurement a loop element therefore gets only
            // loop bits. In an extract-only pair, loop bits and position bits can be combined on
            // one element.
            if ((isLoopbackMeasurement && !isLoopElementFound) || !isLoopbackMeasurement)
            {
                // After the optional swap, this element opens the link (A).
                if ((actualStatus & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                {
                    // The element also counts as B when it is both start and end, or when it is
                    // the end of fiber and was not originally flagged LinkEnd. For example, a
                    // single connector flagged LinkStart|LinkEnd yields PositionA|PositionB and
                    // sets both foundA and foundB.
                    if (((actualStatus & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber
                         && (expectedStatus & LinkElementStatus.LinkEnd) != LinkElementStatus.LinkEnd) ||
                        (actualStatus & LinkElementStatus.LinkEnd) ==
                        LinkElementStatus.LinkEnd)
                    {
                        // In an extract, the loop bits found above are kept by OR. Otherwise the
                        // value is replaced, which also drops the default BeforeA.
                        if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                        {
                            spInfo |= SpanInfo.PositionA;
                            spInfo |= SpanInfo.PositionB;
                        }
                        else
                        {
                            spInfo = SpanInfo.PositionA;
                            spInfo |= SpanInfo.PositionB;
                        }

                        foundA = true;
                        foundB = true;
                    }
                    else
                    {
                        if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                        {
                            // The OR is used only when a loop bit is present, because spInfo
                            // starts as BeforeA. OR-ing into that default would wrongly mark an A
                            // connector as BeforeA as well.
                            if ((spInfo & SpanInfo.LoopB) == SpanInfo.LoopB || (spInfo & SpanInfo.LoopA) == SpanInfo.LoopA)
                            {
                                spInfo |= SpanInfo.PositionA;
                            }
                            else
                                spInfo = SpanInfo.PositionA;
                        }
                        else
                            spInfo = SpanInfo.PositionA;

                        // From here on, later elements that are not ends count as BetweenAB rather
                        // than BeforeA.
                        foundA = true;
                    }
                }
                else
                {
                    // This is the B connector. The same keep-loop-bits rule applies before foundB
                    // is raised.
                    if ((actualStatus & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                    {
                        if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                        {
                            if ((spInfo & SpanInfo.LoopB) == SpanInfo.LoopB || (spInfo & SpanInfo.LoopA) == SpanInfo.LoopA)
                            {
                                spInfo |= SpanInfo.PositionB;
                            }
                            else
                                spInfo = SpanInfo.PositionB;
                        }
                        else
                            spInfo = SpanInfo.PositionB;
                        // After this, positive-position elements are classified AfterB.
                        foundB = true;
                    }
                    else
                    {
                        // The element is neither start nor end, so its place is decided from its
                        // position and from which ends have already been passed.
                        if ((actualStatus & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) == 0 ||
                            (actualStatus & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) ==
                            (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd))
                        {
                            double elementPosition = linkElement.Position;
                            if ((BALinkElementReverted &&
                                 measurementPair.PrimaryMeasureDetails.Direction ==
                                 MeasureDirection.BA) || AllLinkElementReverted)
                            {
                                // In a reversed walk, the position is measured from the other end
                                // using the builder's link length. The sign test below then refers
                                // to the displayed orientation.
                                elementPosition =
                                    BidirectionalLinkAnalysis.
                                        GetRevertedLinkElementPosition(
                                            linkElement,
                                            measurementPair.PrimaryMeasurementBuilder.BuildLinkLength(
                                                measurementPair.PrimaryMeasurement).Value);
                            }

                            // A positive position before B is classed BetweenAB even when A has
                            // not been found yet. For example, an element at 120 with foundA and
                            // foundB both false gives BetweenAB. Once B is found it becomes
                            // AfterB, keeping any loop bits in an extract.
                            if (elementPosition > 0)
                            {
                                if (!foundB)
                                {
                                    spInfo = SpanInfo.BetweenAB;
                                }
                                else
                                {
                                    if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                                    {
                                        if ((spInfo & SpanInfo.LoopB) == SpanInfo.LoopB || (spInfo & SpanInfo.LoopA) == SpanInfo.LoopA)
                                        {
                                            spInfo |= SpanInfo.AfterB;
                                        }
                                        else
                                            spInfo = SpanInfo.AfterB;
                                    }
                                    else
                                        spInfo = SpanInfo.AfterB;
                                }
                            }
                            else
                            {
                                // A zero or negative position is placed by the flags alone: after
                                // B if B was passed, between the ends if only A was, otherwise
                                // before A.
                                if (foundB)
                                {
                                    spInfo = SpanInfo.AfterB;
                                }
                                else if (foundA)
                                {
                                    spInfo = SpanInfo.BetweenAB;
                                }
                                else
                                {
                                    if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                                    {
                                        if ((spInfo & SpanInfo.LoopB) == SpanInfo.LoopB || (spInfo & SpanInfo.LoopA) == SpanInfo.LoopA)
                                        {
                                            spInfo |= SpanInfo.BeforeA;
                                        }
                                        else
                                            spInfo = SpanInfo.BeforeA;
                                    }
                                    else
                                        spInfo = SpanInfo.BeforeA;
                                }
                            }
                        }
                        else
                        {
                            if ((actualStatus & LinkElementStatus.EndOfFiber) ==
                                LinkElementStatus.EndOfFiber)
                            {
                                spInfo = SpanInfo.AfterB;
                            }
                            else
                            {
                                if ((actualStatus & LinkElementStatus.Virtual) == LinkElementStatus.Virtual)
                                {
                                    if (linkElement.Position <= 0 && !foundA)
                                    {
                                        spInfo = SpanInfo.BeforeA;
                                    }
                                    else if (!foundA)
                                    {
                                        spInfo = SpanInfo.BeforeA;
                                    }
                                    else if (!foundB & foundA)
                                    {
                                        spInfo = SpanInfo.BetweenAB;
                                    }
                                    else
                                    {
                                        spInfo = SpanInfo.AfterB;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The result is a flags value. Callers test it against hidden-zone masks and the LoopA
            // and LoopB bits.
            return spInfo;
        }

        /// <summary>
        /// Asks the base class for the previous fiber section length of a reversed element. The
        /// builder's complete element list for that element's own measurement is passed along.
        /// </summary>
        private void GetOlmLinkElementPreviousFiberSectionLengthForReverse(OlmLinkElement olmLinkElement)
        {
            GetPreviousSectionLengthForReverse(olmLinkElement, ((IPrimaryMeasurementBuilder)olmLinkElement.MeasurementPair.
                                                                             PrimaryMeasurementBuilder).
                                                                              LinkELements(olmLinkElement.
                                                                                            MeasurementPair.
                                                                                             PrimaryMeasurement));
        }

        /// <summary>
        /// Sets the view status of an element that stands on its own. An element that is both link
        /// start and link end, or a macrobend, is always Fail. For a sub-element, the group's own
        /// status is also stored in GroupStatus.
        /// </summary>
        private void GetOlmLinkElementStatus(ThresholdsValidator olmLinkElementThresholdValidator,
                                                        LinkElement linkElement, OlmLinkElement olmLinkElement)
        {
            if (olmLinkElement.IsSubElement)
            {
                // This rule comes before any threshold check, so a macrobend fails even when all
                // its losses pass.
                if ((linkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) == (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd) || linkElement.Type == LinkElementType.Macrobend)
                {
                    olmLinkElement.Status = Status.Fail;
                }
                else
                {
                    // The sub-element is looked up by SubElementIndexInGroup, its index among the
                    // sub-elements created in this walk.
                    MeasureState olmState =
                   olmLinkElementThresholdValidator.ValidateSubLinkElement(olmLinkElement.GroupElement,
                                                                             olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.SubElementIndexInGroup]);

                    olmLinkElement.Status = GetLinkViewStatus(olmState);
                }
                olmLinkElement.GroupStatus = GetLinkViewStatus(olmLinkElementThresholdValidator.ValidateLinkElement(olmLinkElement.GroupElement));
            }
            else
            {
                if ((linkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) == (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd) || linkElement.Type == LinkElementType.Macrobend)
                {
                    olmLinkElement.Status = Status.Fail;
                }
                else
                {
                    // Combines the loss and reflectance states of every wavelength into one state,
                    // then maps it to a view status.
                    olmLinkElement.Status = GetLinkViewStatus(GetElementLossState(linkElement, olmLinkElementThresholdValidator));
                }
            }
        }

        /// <summary>
        /// Validates each physical event, one per wavelength, against that wavelength's thresholds
        /// and merges the results by priority. Any Fail or Failed gives Fail. Otherwise any None
        /// gives None. Otherwise any Pass or Passed gives Pass. An element with no events, or with
        /// only NaN values, gives None.
        /// </summary>
        private MeasureState GetElementLossState(LinkElement linkElement, ThresholdsValidator validator)
        {
            List<MeasureState> lossStates = new List<MeasureState>();
            List<MeasureState> refStates = new List<MeasureState>();

            foreach (OlmPhysicalEvent item in linkElement.PhysicalEvents)
            {
                // Thresholds differ by wavelength, so each event gets the validator for its own
                // wavelength.
                ThresholdsValidator currentwavelengthValidator = validator.GetValidator(item.Wavelength);

                // NaN means no loss was measured, so no loss state is added and the loss cannot
                // affect the outcome.
                if (!double.IsNaN(item.PhysicalEvent.Loss))
                {
                    ThresholdsValidator.BidirStatus lossStatus =
                        currentwavelengthValidator.ValidateLossDetails(linkElement, item.PhysicalEvent,
                                                                        item.Wavelength);

                    // The loss validation can return several per-direction states. Only the BIDIR
                    // entry is kept here.
                    MeasureState state =
                        currentwavelengthValidator.FindStatusByDirection(lossStatus.States,
                                                                         ThresholdsValidator.
                                                                             BidirMeasurementDirection.BIDIR);
                    lossStates.Add(state);
                }

                if (!double.IsNaN(item.PhysicalEvent.Reflectance))
                {
                    // Reflectance flagged as under- or over-estimated is validated with this flag
                    // set, so the validator can treat the value as a bound rather than a reading.
                    bool isNegativeRefectance = (item.PhysicalEvent.Status & EventStatus.UnderEstimatedReflectance) ==
                                                EventStatus.UnderEstimatedReflectance ||
                                                (item.PhysicalEvent.Status & EventStatus.OverEstimatedReflectance) ==
                                                EventStatus.OverEstimatedReflectance;

                    refStates.Add(currentwavelengthValidator.ValidateReflectance(linkElement,
                                                                                  item.PhysicalEvent.Reflectance,
                                                                                  isNegativeRefectance));
                }
            }

            MeasureState elementState = MeasureState.None;

            // Example: loss Pass at one wavelength and reflectance Failed at another gives Fail.
            // Loss Pass plus reflectance None gives None, because None outranks Pass.
            if (lossStates.Contains(MeasureState.Fail) || lossStates.Contains(MeasureState.Failed)
                || refStates.Contains(MeasureState.Fail) || refStates.Contains(MeasureState.Failed))
            {
                elementState = MeasureState.Fail;
            }
            else if (lossStates.Contains(MeasureState.None) || refStates.Contains(MeasureState.None))
            {
                elementState = MeasureState.None;
            }
            else if (lossStates.Contains(MeasureState.Pass) || lossStates.Contains(MeasureState.Passed)
                || refStates.Contains(MeasureState.Pass) || refStates.Contains(MeasureState.Passed))
            {
                elementState = MeasureState.Pass;
            }

            return elementState;
        }

        /// <summary>
        /// Builds the view elements for one pair and places them in the shared linked list. The
        /// walk runs in display order, classifies each element or visible sub-element, applies the
        /// hidden-zone mask and the loop display mode, and creates an OlmLinkElement for each shown
        /// one. The first pair places elements at once. Later pairs collect them first and match
        /// them at the end. The pair must already have its builder and details from the
        /// constructor.
        /// </summary>
        private void BuildOlmElements(MeasurementPair measurementPair)
        {
            // Bits set in this mask hide the zones outside A–B. Example: ShowElementsBeforeA true
            // and ShowElementsAfterB false leave the mask at AfterB, so only elements classified
            // AfterB are skipped.
            SpanInfo hiddenElementSpanInfo = SpanInfo.BeforeA | SpanInfo.AfterB;
            if (ShowElementsBeforeA)
            {
                hiddenElementSpanInfo &= ~SpanInfo.BeforeA;
            }

            if (ShowElementsAfterB)
            {
                hiddenElementSpanInfo &= ~SpanInfo.AfterB;
            }

            // The matching cursors and matching type live on ElementsMatchingMechanism, not in
            // this builder. They are reset before each pair so one pair's matching state is not
            // carried into the next.
            ElementsMatchingMechanism.LastUsedNodeIndexLeftToRight = -1;
            ElementsMatchingMechanism.LastUsedNodeIndexRightToLeft = -1;
            ElementsMatchingMechanism.EventMatchingType = MatchBy;
            // Only used for pairs after the first. Elements land here with negative positions at
            // the front, and are matched into the linked list only after the walk finishes.
            List<OlmLinkElement> sortedElementsForMatching = new List<OlmLinkElement>();
            if (measurementPair.PrimaryMeasurement != null)
            {
                // If the pair's builder does not implement IPrimaryMeasurementBuilder, no elements
                // are built for this pair. Matching of an empty collection and the status update
                // still run.
                IPrimaryMeasurementBuilder olmBuilder = measurementPair.PrimaryMeasurementBuilder as IPrimaryMeasurementBuilder;

                if (olmBuilder != null)
                {
                    List<LinkElement> linkElements =
                        olmBuilder.LinkELements(measurementPair.PrimaryMeasurement);
                    MeasureDirection measurementDirection =
                        measurementPair.PrimaryMeasureDetails.Direction;
                    
                    // In a reversed walk the list is turned around so elements run in the same
                    // A-to-B order as the other pairs. The same test also decides position
                    // reversal and connector roles below.
                    if ((BALinkElementReverted && measurementDirection == MeasureDirection.BA) ||
                        AllLinkElementReverted)
                    {
                        linkElements.Reverse();
                    }

                    // One validator per pair. The helper methods ask it for per-wavelength
                    // validators as needed.
                    ThresholdsValidator olmLinkElementThresholdValidator = olmBuilder.GetThresholdsValidator(measurementPair.PrimaryMeasurement);

                    // The four loop display modes. FindLoopDetails sets at most one of them, and
                    // only for loopback extracts. If none is set, an extract pair shows no
                    // elements, because every create call below is tied to a mode.
                    bool displayFromLoopStartToLastElement= false;
                    bool displayFromFirstElementToLoopEnd= false;
                    bool displayFirstElementToLoopStartWhenInvertedBa= false;
                    bool displayLoopEndToLastElementWhenInvertedBa= false;

                    if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                    {
                        FindLoopDetails(linkElements, ref displayFromLoopStartToLastElement,
                        ref displayFromFirstElementToLoopEnd,
                        ref displayFirstElementToLoopStartWhenInvertedBa,
                        ref displayLoopEndToLastElementWhenInvertedBa, measurementDirection);
                    }

                    // indexInFiber counts the elements created for this pair and becomes each
                    // element's FiberElementData.Index. mergeIndex counts the groups visited,
                    // including groups with no visible sub-element.
                    int indexInFiber = 0;
                    int mergeIndex = 0;

                    // Running A and B state shared by every span classification in this walk, so
                    // each element is classified relative to the ones before it.
                    bool elementBFound = false;
                    bool elementAFound = false;
                    bool loopStartFound = false;
                    bool loopEndFound = false;
                    bool loopDisplayedFromFirstToLoopEnd = false;
                    bool loopDisplayStartReached = false;
                    bool loopDisplayedFromFirstToLoopStart = false;

                    foreach (LinkElement linkElement in linkElements)
                    {
                        if (linkElement != null)
                        {
                            // Out-of-range elements are allowed in a forward walk but throw in a
                            // reversed one. A position measured from the far end cannot be
                            // computed for them.
                            if (linkElement.Type == LinkElementType.OutOfRange)
                            {
                                if ((BALinkElementReverted && measurementDirection == MeasureDirection.BA) ||
                                    AllLinkElementReverted)
                                {
                                    throw new ArgumentException(Resources.Message_OutOfRange);
                                }
                            }

                            if (linkElement.SubLinkElements.Count > 0)
                            {
                                int totalSubElementsExcludingHidden = 0;
                                // Copies of the A and B flags, so the counting pass below can
                                // classify sub-elements without moving the walk's real state
                                // forward.
                                bool foundB = elementBFound;
                                bool foundA = elementAFound;
                                List<SubLinkElement> subLinkElements = new List<SubLinkElement>(linkElement.SubLinkElements);
                                List<SubLinkElement> nonHiddenSubElements = new List<SubLinkElement>();
                                if ((BALinkElementReverted && measurementDirection == MeasureDirection.BA) ||
                                    AllLinkElementReverted)
                                {
                                    subLinkElements.Reverse();
                                }

                                // First pass: counts the sub-elements that will be shown, meaning
                                // not hidden and not in a hidden zone. The count and list set each
                                // sub-element's Left, Center or Right place and the last-connector
                                // test.
                                foreach (SubLinkElement subLinkElement in subLinkElements)
                                {
                                    if (!subLinkElement.Hidden)
                                    {
                                        LinkElement newLinkElement = GetLinkElementFromSubElement(subLinkElement);

                                        if ((GetOlmLinkElementSpanInfo(newLinkElement, ref foundB, ref foundA, measurementPair) & hiddenElementSpanInfo) ==
                                            0)
                                        {
                                            totalSubElementsExcludingHidden++;
                                            nonHiddenSubElements.Add(subLinkElement);
                                        }
                                    }
                                }

                                int subElementIndex = 0;
                                // The group's status is computed once from the group's own events
                                // and given to every sub-element built from it.
                                Status groupStatus = GetLinkViewStatus(GetElementLossState(linkElement, olmLinkElementThresholdValidator));

                                //Building Sub Elements Of a Group Element
                                foreach (SubLinkElement subLinkElement in subLinkElements)
                                {
                                    // The out-of-range test applies only in reversed walks. The
                                    // unbraced if makes the inner if its body.
                                    if ((BALinkElementReverted &&
                                             measurementDirection == MeasureDirection.BA) ||
                                            AllLinkElementReverted)
                                        if (subLinkElement.Type == LinkElementType.OutOfRange)
                                        {
                                            throw new ArgumentException(Resources.Message_OutOfRange);
                                        }

                                    LinkElement newLinkElement =
                                        GetLinkElementFromSubElement(subLinkElement);
                                    // Second classification of the same sub-element. This one
                                    // updates elementAFound and elementBFound, so the next element
                                    // sees this one as passed.
                                    SpanInfo spInfoForSubElement = GetOlmLinkElementSpanInfo(newLinkElement,
                                                                                             ref elementBFound, ref elementAFound,
                                                                                             measurementPair);

                                    // Marks when the part shown from a loop point to the last
                                    // element begins: at a LoopB element in a reversed walk, at a
                                    // LoopA element otherwise. The marker is set before the
                                    // visibility test, so the loop element itself is shown.
                                    if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                                    {
                                        if ((BALinkElementReverted &&
                                             measurementDirection == MeasureDirection.BA) ||
                                            AllLinkElementReverted)
                                        {
                                            if (displayLoopEndToLastElementWhenInvertedBa &&
                                                ((spInfoForSubElement & SpanInfo.LoopB) != 0))
                                            {
                                                loopDisplayStartReached = true;
                                            }
                                        }
                                        else if (displayFromLoopStartToLastElement &&
                                            ((spInfoForSubElement & SpanInfo.LoopA) != 0))
                                        {
                                            loopDisplayStartReached = true;
                                        }
                                    }

                                    if (!subLinkElement.Hidden &&
                                        ((spInfoForSubElement & hiddenElementSpanInfo) == 0))
                                    {
                                        // This flag makes ResetMergeGroupIndex run the
                                        // merged-group passes after all pairs are built.
                                        measurementsContainGroup = true;

                                        if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                                        {
                                            // In an extract, each mode shows a different slice of
                                            // the walk. From the first element up to the loop end,
                                            // from the loop start to the last element, or the two
                                            // reversed counterparts. At most one mode is active,
                                            // so at most one branch creates the element.
                                            if (displayFromFirstElementToLoopEnd && !loopDisplayedFromFirstToLoopEnd)
                                            {
                                                indexInFiber = CreateIElement(measurementPair, nonHiddenSubElements,
                                                linkElements, subLinkElement,
                                                groupStatus, sortedElementsForMatching,
                                                olmLinkElementThresholdValidator,
                                                spInfoForSubElement, measurementDirection, subLinkElements,
                                                indexInFiber, newLinkElement, totalSubElementsExcludingHidden,
                                                linkElement, mergeIndex, ref loopEndFound,
                                                ref loopStartFound, ref subElementIndex);
                                            }
                                            else if (displayFromLoopStartToLastElement && loopDisplayStartReached)
                                            {
                                                indexInFiber = CreateIElement(measurementPair, nonHiddenSubElements,
                                                linkElements, subLinkElement,
                                                groupStatus, sortedElementsForMatching,
                                                olmLinkElementThresholdValidator,
                                                spInfoForSubElement, measurementDirection, subLinkElements,
                                                indexInFiber, newLinkElement, totalSubElementsExcludingHidden,
                                                linkElement, mergeIndex, ref loopEndFound,
                                                ref loopStartFound, ref subElementIndex);
                                            }
                                            else if (displayFirstElementToLoopStartWhenInvertedBa && !loopDisplayedFromFirstToLoopStart)
                                            {
                                                indexInFiber = CreateIElement(measurementPair, nonHiddenSubElements,
                                                linkElements, subLinkElement,
                                                groupStatus, sortedElementsForMatching,
                                                olmLinkElementThresholdValidator,
                                                spInfoForSubElement, measurementDirection, subLinkElements,
                                                indexInFiber, newLinkElement, totalSubElementsExcludingHidden,
                                                linkElement, mergeIndex, ref loopEndFound,
                                                ref loopStartFound, ref subElementIndex);
                                            }
                                            else if (displayLoopEndToLastElementWhenInvertedBa && loopDisplayStartReached)
                                            {
                                                indexInFiber = CreateIElement(measurementPair, nonHiddenSubElements,
                                                linkElements, subLinkElement,
                                                groupStatus, sortedElementsForMatching,
                                                olmLinkElementThresholdValidator,
                                                spInfoForSubElement, measurementDirection, subLinkElements,
                                                indexInFiber, newLinkElement, totalSubElementsExcludingHidden,
                                                linkElement, mergeIndex, ref loopEndFound,
                                                ref loopStartFound, ref subElementIndex);
                                            }

                                            // Set after the create call, so the LoopB element that
                                            // ends the slice is still shown. Every later element
                                            // is then skipped.
                                            if (displayFromFirstElementToLoopEnd && ((spInfoForSubElement & SpanInfo.LoopB) != 0))
                                            {
                                                loopDisplayedFromFirstToLoopEnd = true;
                                            }

                                            if (displayFirstElementToLoopStartWhenInvertedBa && ((spInfoForSubElement & SpanInfo.LoopA) != 0))
                                            {
                                                loopDisplayedFromFirstToLoopStart = true;
                                            }
                                        }
                                        else
                                        {
                                            /***
                                             * Default display
                                             ***/
                                            
                                                indexInFiber = CreateIElement(measurementPair, nonHiddenSubElements,
                                            linkElements, subLinkElement,
                                            groupStatus, sortedElementsForMatching,
                                            olmLinkElementThresholdValidator,
                                            spInfoForSubElement, measurementDirection, subLinkElements,
                                            indexInFiber, newLinkElement, totalSubElementsExcludingHidden,
                                            linkElement, mergeIndex, ref loopEndFound, 
                                            ref loopStartFound, ref subElementIndex);
                                        }
                                    }
                                }
                                // Incremented once per group visited, so groups in one pair get
                                // distinct merged indexes even when some groups show nothing.
                                mergeIndex++;
                            }
                            else
                            {
                                // A plain element is classified once, and that call moves the
                                // walk's A and B state forward.
                                SpanInfo spBetweenInfo = GetOlmLinkElementSpanInfo(linkElement, ref elementBFound,
                                                                                   ref elementAFound, measurementPair);

                                if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                                {
                                    if ((BALinkElementReverted &&
                                         measurementDirection == MeasureDirection.BA) ||
                                        AllLinkElementReverted)
                                    {
                                        if (displayLoopEndToLastElementWhenInvertedBa &&
                                        ((spBetweenInfo & SpanInfo.LoopB) != 0))
                                        {
                                            loopDisplayStartReached = true;
                                        }
                                    }
                                    else if (displayFromLoopStartToLastElement &&
                                        ((spBetweenInfo & SpanInfo.LoopA) != 0))
                                    {
                                        loopDisplayStartReached = true;
                                    }
                                }

                                // Shown only if not hidden and not in a hidden zone. In an
                                // extract, a loop display mode must also cover it.
                                if (!linkElement.Hidden &&
                                    ((spBetweenInfo & hiddenElementSpanInfo) == 0))
                                {
                                    if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                                    {
                                        if (displayFromFirstElementToLoopEnd && !loopDisplayedFromFirstToLoopEnd)
                                        {
                                            indexInFiber =  CreateIElement(measurementPair, spBetweenInfo, olmLinkElementThresholdValidator,
                                                        sortedElementsForMatching, linkElements, indexInFiber, linkElement, measurementDirection, ref loopStartFound,
                                                        ref loopEndFound); 
                                        }
                                        else if (displayFromLoopStartToLastElement && loopDisplayStartReached)
                                        {
                                            indexInFiber = CreateIElement(measurementPair, spBetweenInfo, olmLinkElementThresholdValidator,
                                                        sortedElementsForMatching, linkElements, indexInFiber, linkElement, measurementDirection, ref loopStartFound,
                                                        ref loopEndFound); 
                                        }
                                        else if (displayFirstElementToLoopStartWhenInvertedBa && !loopDisplayedFromFirstToLoopStart)
                                        {
                                            indexInFiber = CreateIElement(measurementPair, spBetweenInfo, olmLinkElementThresholdValidator,
                                                        sortedElementsForMatching, linkElements, indexInFiber, linkElement, measurementDirection, ref loopStartFound,
                                                        ref loopEndFound);
                                        }
                                        else if (displayLoopEndToLastElementWhenInvertedBa && loopDisplayStartReached)
                                        {
                                            indexInFiber = CreateIElement(measurementPair, spBetweenInfo, olmLinkElementThresholdValidator,
                                                        sortedElementsForMatching, linkElements, indexInFiber, linkElement, measurementDirection, ref loopStartFound,
                                                        ref loopEndFound);  
                                        }

                                        // Same slice-ending markers as in the group path, set
                                        // after creation so the loop element is included.
                                        if (displayFromFirstElementToLoopEnd)
                                        {
                                            if ((spBetweenInfo & SpanInfo.LoopB) != 0)
                                            {
                                                loopDisplayedFromFirstToLoopEnd = true;
                                            }
                                        }
                                        else if (displayFirstElementToLoopStartWhenInvertedBa && ((spBetweenInfo & SpanInfo.LoopA) != 0))
                                        {
                                            loopDisplayedFromFirstToLoopStart = true;
                                        }
                                    }
                                    else
                                    {
                                        /***
                                         * Default display
                                         ***/
                                        indexInFiber = CreateIElement(measurementPair, spBetweenInfo, olmLinkElementThresholdValidator,
                                            sortedElementsForMatching, linkElements, indexInFiber, linkElement, measurementDirection, ref loopStartFound,
                                                ref loopEndFound);  
                                    }
                                }
                            }
                        }
                    }

                    // In a reversed walk, swapping the extremity flags turns the original B
                    // connector into the first LinkStart met. If no element set foundA, that
                    // connector is missing, and building stops with the "B element not found"
                    // message.
                    if (!elementAFound)
                    {
                        if ((BALinkElementReverted && measurementDirection == MeasureDirection.BA) ||
                            AllLinkElementReverted)
                        {
                            throw new ArgumentException(Resources.Message_BElementNotFound);
                        }
                    }

                    // The loop passes only if the created elements included both a loop start and
                    // a loop end.
                    if (isLoopbackMeasurement)
                    {
                        if (loopStartFound && loopEndFound)
                        {
                            measurementPair.PrimaryMeasureDetails.LoopStatus = Status.Pass;
                        }
                        else
                            measurementPair.PrimaryMeasureDetails.LoopStatus = Status.Fail;
                    }
                }

                // Later pairs are matched only now, in the order kept by AddElementToSortedList,
                // so negative-position elements are matched first.
                if (measurementPairs.IndexOf(measurementPair) != 0)
                {
                    foreach (OlmLinkElement olmLinkElement in sortedElementsForMatching)
                    {
                        MatchElements(measurementPair, olmLinkElement);
                    }
                }

                // Recomputed after every pair from all element lists built so far. After the last
                // pair it covers the full link.
                linkViewSpecificAdoptee.LinkInformation.LinkElementsStatus = GetLinkElementsStatus();
            }
            else
            {
                throw new ArgumentException("Primary measurement should be of type OLM");
            }
        }

        /// <summary>
        /// Builds one view element for a visible sub-element of a group. Sets its group
        /// bookkeeping, position, connector role, section data, diagnostics, status and icon, then
        /// places it in the list or queues it for matching. Returns the next fiber index and
        /// advances subElementIndex through its ref argument.
        /// </summary>
        private int CreateIElement(MeasurementPair measurementPair, List<SubLinkElement> nonHiddenSubElements,
                                        List<LinkElement> linkElements, SubLinkElement subLinkElement,
                                        Status groupStatus, List<OlmLinkElement> sortedElementsForMatching,
                                        ThresholdsValidator olmLinkElementThresholdValidator,
                                        SpanInfo spInfoForSubElement, MeasureDirection measurementDirection,
                                        List<SubLinkElement> subLinkElements,
                                        int indexInFiber, LinkElement newLinkElement,
                                        int totalSubElementsExcludingHidden, LinkElement linkElement,
                                        int mergedGroupIndex, ref bool loopEndFound, ref bool loopStartFound, ref int subElementIndex)
        {
            FiberElementData fiberElementData = new FiberElementData();

            // Bidirectional pairs get the OlmBdrLinkElement subclass, which GetOlmLinkElementData
            // fills with separate AB and BA data.
            OlmLinkElement olmSubLinkElement = measurementDirection == MeasureDirection.Bidir ?
                new OlmBdrLinkElement(measurementPair, newLinkElement) : new OlmLinkElement(measurementPair, newLinkElement);

            fiberElementData.Index = indexInFiber;
            fiberElementData.GroupIndex = mergedGroupIndex;
            // The number of visible sub-elements, not the group's full size, so hidden ones do not
            // count in this element's group bookkeeping.
            olmSubLinkElement.GroupElementSubLinkElementsCount = totalSubElementsExcludingHidden;
            olmSubLinkElement.MergedGroupIndex = mergedGroupIndex;
            // SubElementIndexInGroup is the position among the sub-elements created in this walk.
            // ActualSubElementIndexInGroup, set below, is looked up in a list instead.
            olmSubLinkElement.SubElementIndexInGroup = subElementIndex;
            olmSubLinkElement.IsSubElement = true;
            olmSubLinkElement.GroupElement = linkElement;
            olmSubLinkElement.Tag = subLinkElement.Tag;
            if ((BALinkElementReverted &&
                     measurementDirection == MeasureDirection.BA) || AllLinkElementReverted)
            {
                // In a reversed walk the index comes from the reversed copy. For example, the
                // first of three original sub-elements gets 2. Otherwise it is the index in the
                // group's own list.
                olmSubLinkElement.ActualSubElementIndexInGroup = subLinkElements.IndexOf(subLinkElement);
            }
            else
            {
                olmSubLinkElement.ActualSubElementIndexInGroup =
                        linkElement.SubLinkElements.IndexOf(subLinkElement);
            }

            // Flags sub-elements that belong to the group at the end of the walked element list.
            if (linkElements.IndexOf(linkElement) == linkElements.Count - 1)
            {
                olmSubLinkElement.LastMergedElement = true;
            }

            // Loss and reflectance data come from the copied element. The group data added for
            // sub-elements uses the shared GroupElement.
            GetOlmLinkElementData(newLinkElement, olmSubLinkElement);
            if ((BALinkElementReverted &&
                     measurementDirection == MeasureDirection.BA) || AllLinkElementReverted)
            {
                // The displayed position is measured from the other end of the link, using the
                // builder's link length, so reversed pairs line up with forward ones.
                olmSubLinkElement.Position =
                        new DataEntity(BidirectionalLinkAnalysis.GetRevertedLinkElementPosition(subLinkElement,
                                                                                                measurementPair.PrimaryMeasurementBuilder.BuildLinkLength(
                                                                                                    measurementPair.PrimaryMeasurement).Value));
                LinkElement element = GetLinkElementFromSubElement(subLinkElement);

                // In a reversed walk, a sub-element is the last connector only when its group is
                // last in the walk, it is the last visible sub-element, and it is the last in the
                // list ActualSubElementIndexInGroup comes from. considerEndOfFiber is false here,
                // so an end-of-fiber status does not decide the role.
                if (linkElements.IndexOf(linkElement) == linkElements.Count - 1 && subElementIndex == nonHiddenSubElements.Count - 1 &&
                    olmSubLinkElement.ActualSubElementIndexInGroup == linkElement.SubLinkElements.Count - 1)
                {
                    GetLinkElementType(element, olmSubLinkElement,
                                       ElementLocation.LastConnector, false);
                }
                else if (linkElements.IndexOf(linkElement) == 0 && mergedGroupIndex == 0 && subElementIndex == 0 &&
                         olmSubLinkElement.ActualSubElementIndexInGroup == 0)
                {
                    GetLinkElementType(element, olmSubLinkElement,
                                       ElementLocation.FirstConnector, false);
                }
                else
                {
                    GetLinkElementType(element, olmSubLinkElement,
                                       ElementLocation.None, false);
                }

                // Only the first created sub-element of a group asks for a previous section
                // length. The other sub-elements share that section.
                if (subElementIndex == 0)
                {
                    // Get Previous Fiber Section Length for Reverse Fiber Section
                    
                    if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
                    {
                        // For extracts, the first element placed for a pair has nothing before it,
                        // so the length is computed only once the linked list (first pair) or the
                        // collected list (later pairs) already holds an element.
                        if (measurementPairs.IndexOf(measurementPair) == 0)
                        {
                            if (linkViewSpecificAdoptee.ElementsLinkedList.Count != 0)
                            {
                                GetOlmLinkElementPreviousFiberSectionLengthForReverse(olmSubLinkElement);
                            }
                        }
                        else
                        {
                            if (sortedElementsForMatching.Count != 0)
                            {
                                GetOlmLinkElementPreviousFiberSectionLengthForReverse(olmSubLinkElement); 
                            }   
                        }
                    }
                    else
                    {
                        GetOlmLinkElementPreviousFiberSectionLengthForReverse(olmSubLinkElement);
                    }
                }
            }
            else
            {
                // Forward walks keep the sub-element's own position. The first connector is
                // recognised only at walk index 0, group 0 and sub-element 0. An end-of-fiber
                // status can still make a connector LastConnector inside GetLinkElementType.
                olmSubLinkElement.Position =
                        new DataEntity(newLinkElement.Position);
                if (linkElements.IndexOf(linkElement) == 0 && mergedGroupIndex == 0 && subElementIndex == 0 &&
                 olmSubLinkElement.ActualSubElementIndexInGroup == 0)
                {
                    GetLinkElementType(newLinkElement, olmSubLinkElement,
                                       ElementLocation.FirstConnector, true);
                }
                else
                {
                    GetLinkElementType(newLinkElement, olmSubLinkElement,
                                       ElementLocation.None, true);
                }
                // Section data is added only when the sub-element carries visibility information
                // for its previous section.
                if (subElementIndex == 0 && subLinkElement.PreviousFiberSectionVisible != null)
                {
                    AddSectionData(measurementPair, subLinkElement, sortedElementsForMatching, olmSubLinkElement);
                }
            }


            GetOlmLinkElementDiagnosticDetails(newLinkElement, olmSubLinkElement, olmLinkElementThresholdValidator);

            // Set before placement so matching and later loop detection can read the
            // classification.
            olmSubLinkElement.SpanInfo = spInfoForSubElement;

            // An element that is both link start and link end, or a macrobend, always fails,
            // whatever its losses. This matches GetOlmLinkElementStatus.
            if ((newLinkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) == (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd) || newLinkElement.Type == LinkElementType.Macrobend)
            {
                olmSubLinkElement.Status = Status.Fail;
            }
            else
            {
                olmSubLinkElement.Status = GetLinkViewStatus(GetSubLinkElementLossState(linkElement, subLinkElement, olmLinkElementThresholdValidator));
            }

            GetCustomElementImage(measurementPair, olmSubLinkElement);

            olmSubLinkElement.GroupStatus = groupStatus;
            // First-pair elements go straight into the linked list. Elements of later pairs are
            // collected and matched after the whole walk.
            if (measurementPairs.IndexOf(measurementPair) == 0)
            {
                MatchElements(measurementPair, olmSubLinkElement);
            }
            else
            {
                AddElementToSortedList(sortedElementsForMatching, olmSubLinkElement);
            }

            // Example: with three visible sub-elements they become Left, Center and Right. A
            // single visible sub-element gets Left, because index 0 is tested first.
            if (nonHiddenSubElements.IndexOf(subLinkElement) == 0)
            {
                fiberElementData.MergedPosition = Direction.Left;
            }
            else if (nonHiddenSubElements.IndexOf(subLinkElement) == nonHiddenSubElements.Count - 1)
            {
                fiberElementData.MergedPosition = Direction.Right;
            }
            else
            {
                fiberElementData.MergedPosition = Direction.Center;
            }

            olmSubLinkElement.FiberElementDetails = fiberElementData;
            // Written back through the ref argument, so the caller's next sub-element in this
            // group gets the next display index.
            subElementIndex = subElementIndex + 1;
            indexInFiber++;
            // Updates the caller's loop flags from the span stored above. BuildOlmElements turns
            // them into the pair's loop status.
            if (isLoopbackMeasurement)
            {
                CheckLoopStartEndFound(olmSubLinkElement, ref loopEndFound, ref loopStartFound);
            }
            return indexInFiber;
        }

        /// <summary>
        /// Same priority rules as GetElementLossState: any Fail or Failed wins, then any None, then
        /// any Pass or Passed, otherwise None. Loss is validated for the sub-element in its group's
        /// context. Reflectance is validated against the group element.
        /// </summary>
        private MeasureState GetSubLinkElementLossState(LinkElement linkElement, SubLinkElement subLinkElement, ThresholdsValidator validator)
        {
            List<MeasureState> lossStates = new List<MeasureState>();
            List<MeasureState> refStates = new List<MeasureState>();

            foreach (OlmPhysicalEvent item in subLinkElement.PhysicalEvents)
            {
                ThresholdsValidator currentwavelengthValidator = validator.GetValidator(item.Wavelength);

                if (!double.IsNaN(item.PhysicalEvent.Loss))
                {
                    ThresholdsValidator.BidirStatus lossStatus =
                        currentwavelengthValidator.ValidateSubElementLossDetails(linkElement,subLinkElement, item.PhysicalEvent,
                                                                        item.Wavelength);

                    MeasureState state =
                        currentwavelengthValidator.FindStatusByDirection(lossStatus.States,
                                                                         ThresholdsValidator.
                                                                             BidirMeasurementDirection.BIDIR);
                    lossStates.Add(state);
                }

                if (!double.IsNaN(item.PhysicalEvent.Reflectance))
                {
                    // An under- or over-estimated reflectance sets the flag passed to the
                    // validator, the same way as for standalone elements.
                    bool isNegativeRefectance = (item.PhysicalEvent.Status & EventStatus.UnderEstimatedReflectance) ==
                                                EventStatus.UnderEstimatedReflectance ||
                                                (item.PhysicalEvent.Status & EventStatus.OverEstimatedReflectance) ==
                                                EventStatus.OverEstimatedReflectance;

                    refStates.Add(currentwavelengthValidator.ValidateReflectance(linkElement,
                                                                                  item.PhysicalEvent.Reflectance,
                                                                                  isNegativeRefectance));
                }
            }

            MeasureState elementState = MeasureState.None;

            if (lossStates.Contains(MeasureState.Fail) || lossStates.Contains(MeasureState.Failed)
                || refStates.Contains(MeasureState.Fail) || refStates.Contains(MeasureState.Failed))
            {
                elementState = MeasureState.Fail;
            }
            else if (lossStates.Contains(MeasureState.None) || refStates.Contains(MeasureState.None))
            {
                elementState = MeasureState.None;
            }
            else if (lossStates.Contains(MeasureState.Pass) || lossStates.Contains(MeasureState.Passed)
                || refStates.Contains(MeasureState.Pass) || refStates.Contains(MeasureState.Passed))
            {
                elementState = MeasureState.Pass;
            }

            return elementState;
        }

        /// <summary>
        /// Finds the custom element named on this view element in the pair's unidirectional or
        /// bidirectional measurement, and copies its "Icon" data. Any other measurement type, a
        /// name with no match or a missing icon leaves CustomElementData unchanged.
        /// </summary>
        private void GetCustomElementImage(MeasurementPair measurementPair, OlmLinkElement olmSubLinkElement)
        {
            OlmMeasurement olmMeasurement = measurementPair.PrimaryMeasurement as OlmMeasurement;

            CustomElement customElement = null;

            if (olmMeasurement != null)
            {
                // FirstOrDefault takes the first custom element with that name. Duplicate names
                // after the first are ignored.
                customElement =
                       olmMeasurement.CustomElements.FirstOrDefault(
                           element => element.Name == olmSubLinkElement.CustomElementName);
            }
            else
            {
                OlmBidirectionalMeasurement olmBidirectionalMeasurement =
                    measurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement;

                if (olmBidirectionalMeasurement != null)
                {
                    customElement =
                       olmBidirectionalMeasurement.CustomElements.FirstOrDefault(
                           element => element.Name == olmSubLinkElement.CustomElementName);
                }
            }

            if (customElement != null)
            {
                CustomElementData icon = customElement.Datas.Find("Icon");
                if (icon != null)
                {
                    olmSubLinkElement.CustomElementData = icon.Data;
                }
            }
        }

        /// <summary>
        /// Adds previous section data for a forward element. For loopback extracts it is skipped
        /// when the element is the first one placed for its pair: the linked list is empty for the
        /// first pair, the collected list is empty for later pairs.
        /// </summary>
        private void AddSectionData(MeasurementPair measurementPair, BaseLinkElement baseLinkElement, List<OlmLinkElement> sortedElementsForMatching, OlmLinkElement olmElement)
        {
            if (measurementPair.PrimaryMeasureDetails.LoopbackExtract)
            {
                if (measurementPairs.IndexOf(measurementPair) == 0)
                {
                    if (linkViewSpecificAdoptee.ElementsLinkedList.Count != 0)
                    {
                        UpdateSectionData(olmElement, baseLinkElement,
                                          baseLinkElement.PreviousFiberSectionVisible);
                    }
                }
                else
                {
                    if (sortedElementsForMatching.Count != 0)
                    {
                        UpdateSectionData(olmElement, baseLinkElement,
                                          baseLinkElement.PreviousFiberSectionVisible);
                    }
                }
            }
            else
            {
                UpdateSectionData(olmElement, baseLinkElement,
                                          baseLinkElement.PreviousFiberSectionVisible);
            }
        }

        /// <summary>
        /// Scans the walk-ordered elements for the first one whose status selects a loop display
        /// mode. Group sub-elements are scanned in the same orientation as the main walk. Because
        /// FindTypeOfLoop clears all four flags on each call, all four end false when no element
        /// qualifies.
        /// </summary>
        private void FindLoopDetails(List<LinkElement> linkElements, ref bool displayFromLoopStartToLastElement,
                                    ref bool displayFromFirstElementToLoopEnd,
                                   ref bool displayFirstElementToLoopStartWhenInvertedBa, 
                                   ref bool displayLoopEndToLastElementWhenInvertedBa, MeasureDirection measurementDirection)
        {
            foreach (LinkElement linkElement in linkElements)
            {
                if (linkElement.SubLinkElements.Count > 0)
                {
                    List<SubLinkElement> subLinkElements = new List<SubLinkElement>(linkElement.SubLinkElements);
                    // The sub-element order must match the walk in BuildOlmElements, so the same
                    // element is found first in both.
                    if ((BALinkElementReverted && measurementDirection == MeasureDirection.BA) || AllLinkElementReverted)
                    {
                        subLinkElements.Reverse();
                    }
                    foreach (SubLinkElement subLinkElement in subLinkElements)
                    {
                        FindTypeOfLoop(subLinkElement, out displayFromLoopStartToLastElement,
                                       out displayFromFirstElementToLoopEnd,
                                       out displayFirstElementToLoopStartWhenInvertedBa,
                                       out displayLoopEndToLastElementWhenInvertedBa, measurementDirection);
                        // Inside a group, the loop stops early for any of the four modes. The check
                        // after the group also covers every mode.
                        if (displayFromFirstElementToLoopEnd | displayFromLoopStartToLastElement | 
                            displayFirstElementToLoopStartWhenInvertedBa | displayLoopEndToLastElementWhenInvertedBa) break;
                    }
                }
                else
                {
                    FindTypeOfLoop(linkElement, out displayFromLoopStartToLastElement,
                                   out displayFromFirstElementToLoopEnd,
                                   out displayFirstElementToLoopStartWhenInvertedBa,
                                   out displayLoopEndToLastElementWhenInvertedBa, measurementDirection);
                }

                // The first element that sets any mode ends the scan. Later elements cannot
                // overwrite it.
                if (displayFromFirstElementToLoopEnd | displayFromLoopStartToLastElement |
                    displayFirstElementToLoopStartWhenInvertedBa | displayLoopEndToLastElementWhenInvertedBa)
                    return;
            }
        }

        /// <summary>
        /// Chooses the display mode from raw status flags, without extremity swapping. A loop start
        /// on the link end element means the loop runs to the end. A loop end on the link start
        /// element means it starts at the beginning. A reversed walk maps each case to its inverted
        /// mode. The first test wins when both match.
        /// </summary>
        private void FindTypeOfLoop(BaseLinkElement linkElement, out bool displayFromLoopStartToLastElement,
                                    out bool displayFromFirstElementToLoopEnd, out bool displayFirstElementToLoopStartWhenInvertedBa,
                                    out bool displayLoopEndToLastElementWhenInvertedBa, MeasureDirection direction)
        {
            // All four outputs start false, so each call describes only this element. At most one
            // of them becomes true.
            displayFromLoopStartToLastElement = false;
            displayFromFirstElementToLoopEnd = false;
            displayFirstElementToLoopStartWhenInvertedBa = false;
            displayLoopEndToLastElementWhenInvertedBa = false;

            LinkElementStatus actualStatus = linkElement.Status;

            if ((actualStatus & LinkElementStatus.LoopStart) == LinkElementStatus.LoopStart && (actualStatus & LinkElementStatus.LinkEnd) ==
                        LinkElementStatus.LinkEnd)
            {
                if ((BALinkElementReverted &&
                     direction == MeasureDirection.BA) ||
                    AllLinkElementReverted)
                {
                    displayLoopEndToLastElementWhenInvertedBa = true;
                    return;
                }

                displayFromFirstElementToLoopEnd = true;
                return;
            }

            if ((actualStatus & LinkElementStatus.LoopEnd) == LinkElementStatus.LoopEnd && (actualStatus & LinkElementStatus.LinkStart) ==
                        LinkElementStatus.LinkStart)
            {
                if ((BALinkElementReverted &&
                     direction == MeasureDirection.BA) ||
                    AllLinkElementReverted)
                {
                    displayFirstElementToLoopStartWhenInvertedBa = true;
                    return;
                }
                displayFromLoopStartToLastElement = true;
            }
        }

        /// <summary>
        /// Builds one view element for a link element without sub-elements, in the same steps as
        /// the group version but without group bookkeeping. Returns the next fiber index.
        /// </summary>
        private int CreateIElement(MeasurementPair measurementPair, SpanInfo spInfo, ThresholdsValidator olmLinkElementThresholdValidator,
            List<OlmLinkElement> sortedElementsForMatching, List<LinkElement> linkElements, int indexInFiber, LinkElement linkElement, MeasureDirection measurementDirection,
            ref bool loopStartFound,
            ref bool loopEndFound)
        {
            // Bidirectional pairs get OlmBdrLinkElement so AB and BA data can be attached.
            OlmLinkElement olmLinkElement = measurementDirection == MeasureDirection.Bidir ?
                new OlmBdrLinkElement(measurementPair, linkElement) : new OlmLinkElement(measurementPair, linkElement);
            GetOlmLinkElementData(linkElement, olmLinkElement);

            olmLinkElement.Tag = linkElement.Tag;
            // In a reversed walk the position is measured from the other end. The last walked
            // element becomes the last connector and the first becomes the first connector, with
            // end-of-fiber status ignored.
            if ((BALinkElementReverted && measurementDirection == MeasureDirection.BA) ||
                AllLinkElementReverted)
            {
                olmLinkElement.Position =
                    new DataEntity(BidirectionalLinkAnalysis.
                                       GetRevertedLinkElementPosition(linkElement,
                                                                       measurementPair.PrimaryMeasurementBuilder.BuildLinkLength(
                                                                           measurementPair.PrimaryMeasurement).Value));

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

                // Get Previous Fiber Section Length for Reverse Fiber Section

                GetOlmLinkElementPreviousFiberSectionLengthForReverse(olmLinkElement);
            }
            else
            {
                // Forward elements keep their measured position.
                olmLinkElement.Position = new DataEntity(linkElement.Position);

                // In the forward direction, only index 0 is FirstConnector. Other connectors get
                // None here; an end of fiber is taken from the element's status.
                GetLinkElementType(linkElement, olmLinkElement,
                                    linkElements.IndexOf(linkElement) == 0
                                        ? ElementLocation.FirstConnector
                                        : ElementLocation.None,
                                    true);
                // Section data is attached only when the element carries visibility information
                // for its previous section.
                if (linkElement.PreviousFiberSectionVisible != null)
                {
                    AddSectionData(measurementPair, linkElement, sortedElementsForMatching, olmLinkElement);
                }
            }

            // Plain elements get only a fiber index. Merged position and group index are used only
            // for group sub-elements.
            FiberElementData fiberElementData = new FiberElementData();
            fiberElementData.Index = indexInFiber;

            olmLinkElement.FiberElementDetails = fiberElementData;

            olmLinkElement.SpanInfo = spInfo;

            // Fail for an element that is both link start and end or a macrobend, otherwise the
            // combined loss and reflectance state.
            GetOlmLinkElementStatus(olmLinkElementThresholdValidator, linkElement, olmLinkElement);

            GetOlmLinkElementDiagnosticDetails(linkElement, olmLinkElement, olmLinkElementThresholdValidator);

            // Same placement rule as for sub-elements. The first pair goes into the list now,
            // later pairs wait in the collected list.
            if (measurementPairs.IndexOf(measurementPair) == 0)
            {
                MatchElements(measurementPair, olmLinkElement);
            }
            else
            {
                AddElementToSortedList(sortedElementsForMatching, olmLinkElement);
            }

            GetCustomElementImage(measurementPair, olmLinkElement);

            indexInFiber++;
            if (isLoopbackMeasurement)
            {
                CheckLoopStartEndFound(olmLinkElement, ref loopEndFound, ref loopStartFound);
            }

            return indexInFiber;
        }

        /// <summary>
        /// Raises the caller's loop flags from the element's span and never clears them. An element
        /// with both loop bits raises both. The check repeats the caller's own loopback test, so
        /// the flags change only in loopback mode.
        /// </summary>
        private void CheckLoopStartEndFound(OlmLinkElement olmLinkElement, ref bool loopEndFound, ref bool loopStartFound)
        {
            if (isLoopbackMeasurement)
            {
                if ((olmLinkElement.SpanInfo & SpanInfo.LoopA) == SpanInfo.LoopA &&
                    (olmLinkElement.SpanInfo & SpanInfo.LoopB) == SpanInfo.LoopB)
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
        /// Negative positions go to the front and others to the end, so the order of arrival is
        /// reversed among negatives and kept among the rest. Example: arrivals at 10, -5, 20 and -3
        /// give [-3, -5, 10, 20].
        /// </summary>
        private void AddElementToSortedList(List<OlmLinkElement> sortedElementsForMatching,
            OlmLinkElement olmLinkElement)
        {
            sortedElementsForMatching.Insert(olmLinkElement.Position.Value < 0 ? 0 : sortedElementsForMatching.Count,
                olmLinkElement);
        }

        /// <summary>
        /// Fills the cached details on the pair from its builder: direction, status, thresholds,
        /// link length and the loopback extract flag. The walk and the span classification later
        /// read these values instead of calling the builder.
        /// </summary>
        private void BuildPrimaryMeasurementDetails(MeasurementPair measurementPair, IPrimaryMeasurementBuilder primaryBuilder)
        {
            measurementPair.PrimaryMeasureDetails.Direction = primaryBuilder.UpdateMeasurementDirection(measurementPair.PrimaryMeasurement);

            measurementPair.PrimaryMeasureDetails.Identifiers = measurementPair.PrimaryMeasureDetails.Identifiers;

            measurementPair.PrimaryMeasureDetails.Status = primaryBuilder.UpdateMeasurementStatus(measurementPair.PrimaryMeasurement);

            measurementPair.PrimaryMeasureDetails.Thresholds = primaryBuilder.Thresholds(measurementPair.PrimaryMeasurement);

            // LinkLength is cached here, but reversed positions call BuildLinkLength again on each
            // use.
            measurementPair.PrimaryMeasureDetails.LinkLength = primaryBuilder.BuildLinkLength(measurementPair.PrimaryMeasurement);

            // LoopbackExtract selects loop display modes and OR-combined span bits for this pair.
            // It is independent of the builder-wide isLoopbackMeasurement flag.
            measurementPair.PrimaryMeasureDetails.LoopbackExtract = primaryBuilder.LoopbackExtract(measurementPair.PrimaryMeasurement);
        }

        /// <summary>
        /// Places one view element. First-pair elements each get a new ElementList appended at the
        /// tail. Elements from other pairs are offered to ElementsMatchingMechanism, and only
        /// unmatched ones are inserted here, by position or by number according to MatchBy.
        /// </summary>
        private void MatchElements(MeasurementPair measurementPair, OlmLinkElement olmSubLinkElement)
        {
 
            // IndexOf returns the first occurrence, so a pair object listed twice at index 0 and
            // later is treated as the first pair both times.
            if (measurementPairs.IndexOf(measurementPair) == 0)
            {
                ElementList linkedElement = new ElementList(olmSubLinkElement);
                linkViewSpecificAdoptee.SetLinkedElement(linkedElement);
                // The tail node is the one just appended. Recording it keeps positionBasedNodeList
                // in step with the nodes this class created.
                positionBasedNodeList.Add(linkViewSpecificAdoptee.ElementsLinkedList.Tail);
            }
            else
            {
                ElementNode targetNodeToPlace;
                // targetNodeToPlace comes back from the matcher as a suggested neighbour. It may
                // be null, and both insertion methods handle that case.
                bool isElementMatched = ElementsMatchingMechanism.IsElementMatched(linkViewSpecificAdoptee,
                                                                                   olmSubLinkElement, out targetNodeToPlace,
                                                                                   BALinkElementReverted,AllLinkElementReverted);
                if (!isElementMatched)
                {
                    if (MatchBy == ElementMatchingType.ByPosition)
                    {
                        //Sorting and insert Element at proper position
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
        /// Inserts an unmatched element as a new node, ordered by rounded position. If the matcher
        /// proposed a node, the element goes before it. Otherwise the element's position is placed
        /// in the sorted list of tracked positions to choose append, head or a node to insert
        /// before. positionBasedNodeList is kept in step with each insertion.
        /// </summary>
        private void UpdateElementLinkedListByPosition(OlmLinkElement olmLinkElement,
            ElementNode targetNodeToPlace)
        {
            ElementList linkList = new ElementList(olmLinkElement);

            List<double> positionValues = new List<double>();
            // The last non-NaN rounded position seen. Nodes with NaN positions take this value, so
            // they sort next to the element before them.
            int previousPositionValue = 0;
            foreach (ElementNode elementNode in positionBasedNodeList)
            {
                if (!double.IsNaN(elementNode.Value[0].Position.Value))
                {
                    // Convert.ToInt32 rounds to the nearest integer, with ties going to the even
                    // one. 499.6 becomes 500 and 500.5 becomes 500, so elements less than about
                    // one unit apart can share a value.
                    positionValues.Add(Convert.ToInt32(elementNode.Value[0].Position.Value));
                    previousPositionValue = Convert.ToInt32(elementNode.Value[0].Position.Value);
                }
                else
                {
                    positionValues.Add(Convert.ToInt32(previousPositionValue));
                }
            }

            if (!double.IsNaN(olmLinkElement.Position.Value))
            {
                positionValues.Add(Convert.ToInt32(olmLinkElement.Position.Value));
            }
            else
            {
                // When the element itself has no position, its group's position stands in for it
                // in the sorted list.
                positionValues.Add(Convert.ToInt32(olmLinkElement.GroupElement.Position));
            }

            positionValues.Sort();

            if (targetNodeToPlace != null)
            {
                // The matcher's suggestion wins over any position arithmetic. The new node is also
                // recorded in front of the suggested node's entry, and the list indexes are
                // renumbered.
                linkViewSpecificAdoptee.ElementsLinkedList.InsertBefore(targetNodeToPlace, linkList);

                ElementNode targetNode = linkViewSpecificAdoptee.ElementsLinkedList.Find(linkList);
                if (targetNode != null)
                {
                    int index = positionBasedNodeList.FindIndex(node => node.Equals(targetNodeToPlace));
                    if (index != -1)
                    {
                        positionBasedNodeList.Insert(index, targetNode);
                    }
                }

                ResetElementListIndex();
            }
            else
            {
                int index = 0;
                if (double.IsNaN(olmLinkElement.Position.Value))
                {
                    // Negative values use the first occurrence and others the last, so among equal
                    // values the new element goes before existing negatives and after existing
                    // non-negatives. With a NaN position, the value looked up is
                    // previousPositionValue, not the group position added above.
                    index = previousPositionValue < 0
                                ? positionValues.IndexOf(Convert.ToInt32(previousPositionValue))
                                : positionValues.LastIndexOf(Convert.ToInt32(previousPositionValue));
                }
                else
                {
                    index = olmLinkElement.Position.Value < 0
                                ? positionValues.IndexOf(Convert.ToInt32(olmLinkElement.Position.Value))
                                : positionValues.LastIndexOf(Convert.ToInt32(olmLinkElement.Position.Value));
                }
                  

                // Example: tracked positions 0, 500 and 1200 with a new element at 1500 give the
                // sorted list [0, 500, 1200, 1500]. LastIndexOf is 3, which equals the list count
                // of 3, so the element is appended.
                if (index == linkViewSpecificAdoptee.ElementsLinkedList.Count)
                {
                    linkViewSpecificAdoptee.SetLinkedElement(linkList);

                    ElementNode targetNode = linkViewSpecificAdoptee.ElementsLinkedList.Find(linkList);
                    if (targetNode != null)
                    {
                        positionBasedNodeList.Add(targetNode);
                    }
                }
                else if (index == 0)
                {
                    // The new value sorts first, so the element becomes the new head.
                    linkViewSpecificAdoptee.ElementsLinkedList.InsertBefore(
                        linkViewSpecificAdoptee.ElementsLinkedList.Head, linkList);

                    ElementNode targetNode = linkViewSpecificAdoptee.ElementsLinkedList.Find(linkList);
                    if (targetNode != null)
                    {
                        positionBasedNodeList.Add(targetNode);
                    }
                }
                else
                {
                    // Middle case: find the node holding the value that follows the new one in
                    // sorted order, then insert before it. Example: positions 0, 500 and 1200 with
                    // a new element at 800 give the sorted list [0, 500, 800, 1200]. Index 2 leads
                    // to the search value 1200.
                    ElementNode targetNode = null;
                    int previousEqualElementPosition = 0;
                    if (positionValues.Count > index + 1)
                    {
                        double positionValueToSearch = positionValues[index + 1];
                        // Tracked nodes are scanned in order. A positive position equal to the
                        // search value is taken at once. Zero or negative equal positions are
                        // taken without stopping. Once a candidate is held, the next positive
                        // position that differs ends the scan.
                        foreach (ElementNode elementNode in positionBasedNodeList)
                        {
                            if (!double.IsNaN(elementNode.Value[0].Position.Value) &&
                                Convert.ToInt32(elementNode.Value[0].Position.Value) > 0)
                            {
                                if (Convert.ToInt32(elementNode.Value[0].Position.Value) == positionValueToSearch)
                                {
                                    targetNode = elementNode;
                                    previousEqualElementPosition = Convert.ToInt32(elementNode.Value[0].Position.Value);
                                    break;
                                }

                                if (targetNode == null) continue;

                                break;
                            }

                            // previousEqualElementPosition is set only just before a break, so it
                            // is still 0 here. A NaN node is taken only when the search value is
                            // 0.
                            if (double.IsNaN(elementNode.Value[0].Position.Value))
                            {
                                if (previousEqualElementPosition == positionValueToSearch)
                                {
                                    targetNode = elementNode;
                                }
                            }
                            else
                            {
                                if (Convert.ToInt32(elementNode.Value[0].Position.Value) == positionValueToSearch)
                                {
                                    targetNode = elementNode;
                                }
                            }
                        }
                    }

                    // When no node holds the following value, the element is not inserted and the
                    // list is left unchanged.
                    if (targetNode != null)
                    {
                        linkViewSpecificAdoptee.ElementsLinkedList.InsertBefore(targetNode, linkList);

                        ElementNode elementList = linkViewSpecificAdoptee.ElementsLinkedList.Find(linkList);
                        if (elementList != null)
                        {
                            positionBasedNodeList.Add(elementList);
                        }

                        ResetElementListIndex();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts an unmatched element when matching is by number. A suggested node takes
        /// precedence. Otherwise negative positions go to the head and all others to the tail. For
        /// an empty list both cases append, because index 0 equals the count.
        /// </summary>
        private void UpdateElementLinkedListByNumber(OlmLinkElement olmLinkElement,
            ElementNode targetNodeToPlace)
        {
            ElementList linkList = new ElementList(olmLinkElement);

            if (targetNodeToPlace != null)
            {
                linkViewSpecificAdoptee.ElementsLinkedList.InsertBefore(targetNodeToPlace, linkList);

                ElementNode targetNode = linkViewSpecificAdoptee.ElementsLinkedList.Find(linkList);
                if (targetNode != null)
                {
                    int index = positionBasedNodeList.FindIndex(node => node.Equals(targetNodeToPlace));
                    if (index != -1)
                    {
                        positionBasedNodeList.Insert(index, targetNode);
                    }
                }

                ResetElementListIndex();
            }
            else
            {
                // Only the sign of the position matters here. Positions are not compared with each
                // other.
                int index = olmLinkElement.Position.Value < 0 ? 0 : linkViewSpecificAdoptee.ElementsLinkedList.Count;

                if (index == linkViewSpecificAdoptee.ElementsLinkedList.Count)
                {
                    linkViewSpecificAdoptee.SetLinkedElement(linkList);

                    ElementNode targetNode = linkViewSpecificAdoptee.ElementsLinkedList.Find(linkList);
                    if (targetNode != null)
                    {
                        positionBasedNodeList.Add(targetNode);
                    }
                }
                else if (index == 0)
                {
                    linkViewSpecificAdoptee.ElementsLinkedList.InsertBefore(
                        linkViewSpecificAdoptee.ElementsLinkedList.Head, linkList);

                    ElementNode targetNode = linkViewSpecificAdoptee.ElementsLinkedList.Find(linkList);
                    if (targetNode != null)
                    {
                        positionBasedNodeList.Add(targetNode);
                    }
                }
            }
        }

        /// <summary>
        /// Renumbers every list from 0 along the Next chain, in list order. The loop stops after
        /// Count nodes or on returning to Head. It reads Head without a null check, so it is only
        /// called right after an insertion, when the list has at least one node.
        /// </summary>
        private void ResetElementListIndex()
        {
            ElementNode elementNode = linkViewSpecificAdoptee.ElementsLinkedList.Head;
            int list = 0;
            do
            {
                elementNode.Value.Index = list;
                elementNode = elementNode.Next;
                list++;
            } while (list != linkViewSpecificAdoptee.ElementsLinkedList.Count &&
                     elementNode != linkViewSpecificAdoptee.ElementsLinkedList.Head);
        }

        /// <summary>
        /// Fail if any list is Fail. Otherwise Pass if any list is Pass. Otherwise Unknown, which
        /// includes an empty list. Example: statuses Pass, Unknown, Pass give Pass.
        /// </summary>
        private Status GetLinkElementsStatus()
        {
            Status status = Status.Unknown;
            if (linkViewSpecificAdoptee.ElementsLinkedList != null)
            {
                foreach (ElementList element in linkViewSpecificAdoptee.ElementsLinkedList)
                {
                    if (element.ElementListStatus == Status.Fail)
                    {
                        status = Status.Fail;
                        break;
                    }

                    if (element.ElementListStatus == Status.Pass && status == Status.Unknown)
                    {
                        status = Status.Pass;
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Writes onto the existing Length object, so link information must already have been
        /// built.
        /// </summary>
        private void GetLinkLengthStatus(MeasurementPair measurementPair)
        {
            linkViewSpecificAdoptee.LinkInformation.Length.Status =
                measurementPair.PrimaryMeasurementBuilder.GetLinkLengthStatus(measurementPair.PrimaryMeasurement);
        }

        #endregion //Private Methods

        /// <summary>
        /// Lets the builder recompute link loss status on the model from current thresholds.
        /// </summary>
        private void RefreshLinkLosses(MeasurementPair measurementPair)
        {
            measurementPair.PrimaryMeasurementBuilder.RefreshLinkLossStatus(linkViewSpecificAdoptee, measurementPair.PrimaryMeasurement);
        }

        /// <summary>
        /// Recomputes every element in the list with its own pair's builder: status, loss and
        /// reflectance data, then diagnostics. Each ElementList is then refreshed. The walk follows
        /// Next until it returns null.
        /// </summary>
        private void RefreshLinkElements()
        {
            if (linkViewSpecificAdoptee != null)
            {
                // Clearing this flag is intended to make anomalies be worked out again by the next
                // BuildAnomalies.
                AnomalyFinder.ThresholdsAnomalyCalculated = false;
                ElementNode elementNode = linkViewSpecificAdoptee.ElementsLinkedList.Head;

                do
                {
                    foreach (IElement element in elementNode.Value)
                    {
                        IPrimaryMeasurementBuilder olmBuilder = element.MeasurementPair.PrimaryMeasurementBuilder as IPrimaryMeasurementBuilder;
                        if (olmBuilder != null)
                        {
                            // The cast assumes every element in the list is an OlmLinkElement, as
                            // CreateIElement produces.
                            olmBuilder.UpdateLinkELementStatus(element.OriginalLinkElement, (OlmLinkElement)element, element.MeasurementPair.PrimaryMeasurement);
                            GetOlmLinkElementData(element.OriginalLinkElement, (OlmLinkElement)element);
                            olmBuilder.UpdateDiagnostics(element, element.MeasurementPair.PrimaryMeasurement);
                        }
                    }
                    elementNode.Value.Refresh();
                    elementNode = elementNode.Next;
                } while (elementNode != null);
            }
        }

        /// <summary>
        /// Fills the loss and reflectance data shown for an element, keyed by wavelength text.
        /// Sub-elements also get the data of their whole group. Bidirectional elements without
        /// sub-elements also get separate AB and BA child elements, positioned at the AB and BA
        /// events of the first physical event.
        /// </summary>
        private void GetOlmLinkElementData(LinkElement newLinkElement, OlmLinkElement olmLinkElement)
        {
            ElementData elementData = new ElementData();
            Dictionary<string, ElementLossReflectance> reflectanceData = GetLossReflectanceDataOfElement(newLinkElement, olmLinkElement);
            elementData.WavelengthLossReflectanceData = reflectanceData;
            if (olmLinkElement.IsSubElement)
            {
                LinkElement element = olmLinkElement.GroupElement;
                Dictionary<string, ElementLossReflectance> groupReflectanceData = GetGroupLossReflectanceDataOfElement(element, olmLinkElement);
                elementData.GroupData = groupReflectanceData;
            }
            olmLinkElement.LossReflectanceData = elementData;
            // AB and BA data are only built for OlmBdrLinkElement instances whose element reports
            // no sub-elements. Everything else ends here with the combined data alone.
            if (olmLinkElement.Element.SubElements.Count != 0 || !(olmLinkElement is OlmBdrLinkElement))
                return;
            OlmBdrLinkElement bdrLinkElement = (OlmBdrLinkElement)olmLinkElement;
            ElementData elementDataBdr = new ElementData();
            // Indexing [0] needs at least one physical event. Only the first event's positions are
            // used for the AB and BA children.
            BidirectionalPhysicalEvent bidirData = newLinkElement.PhysicalEvents[0].PhysicalEvent as BidirectionalPhysicalEvent;
            Dictionary<string, ElementLossReflectance> bdrData = GetLossReflectanceDataOfElement(newLinkElement, bdrLinkElement, MeasureDirection.AB);
            elementDataBdr.WavelengthLossReflectanceData = bdrData;
            // If the first event is not bidirectional, ElementAB and ElementBA are left as they
            // were.
            if (bidirData == null)
                return;
            bdrLinkElement.ElementAB = new OlmLinkElement() {LossReflectanceData = elementDataBdr, Position = new DataEntity(bidirData.EventAB.Position)};
            ElementData elementDataBa = new ElementData();
            Dictionary<string, ElementLossReflectance> bdrBaData = GetLossReflectanceDataOfElement(newLinkElement, bdrLinkElement, MeasureDirection.BA);
            elementDataBa.WavelengthLossReflectanceData = bdrBaData;
            bdrLinkElement.ElementBA = new OlmLinkElement() { LossReflectanceData = elementDataBa, Position = new DataEntity(bidirData.EventBA.Position) };
        }

        /// <summary>
        /// Group data uses the same per-wavelength routine, applied to the group element, so the
        /// view can show the group's totals next to each part.
        /// </summary>
        private Dictionary<string, ElementLossReflectance> GetGroupLossReflectanceDataOfElement(LinkElement newLinkElement, OlmLinkElement olmLinkElement)
        {
            return GetLossReflectanceDataOfElement(newLinkElement, olmLinkElement);
        }

        /// <summary>
        /// Builds one entry per distinct wavelength text, from the first event that produces it.
        /// Later events with the same text are skipped. Each entry holds formatted and raw loss and
        /// reflectance, the loss status, the bidirectional loss status and the reflectance status.
        /// </summary>
        private Dictionary<string, ElementLossReflectance> GetLossReflectanceDataOfElement(LinkElement newLinkElement, OlmLinkElement olmLinkElement)
        {
            Dictionary<string, ElementLossReflectance> data = new Dictionary<string, ElementLossReflectance>();
            foreach (OlmPhysicalEvent event1 in newLinkElement.PhysicalEvents)
            {
                double wavelength = event1.Wavelength;
                bool dwdmMeasurement = IsDwdmMeasurement(olmLinkElement.Element.MeasurementPair.PrimaryMeasurement);
                string wavelengthString = OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength);
                if (dwdmMeasurement)
                {
                    // DWDM wavelengths are keyed with three decimals after multiplying by 10^9.
                    // For example, a wavelength value of 1.5501e-6 gives "1550.100" under the
                    // current culture's number format. This keeps closely spaced channels apart.
                    wavelengthString = (wavelength * Math.Pow(10.0, 9.0)).ToString("F3");
                }
                if (!data.ContainsKey(wavelengthString))
                {
                    // For bidirectional events the direction name is put in front of the formatted
                    // loss. An empty result leaves the loss text unprefixed.
                    string newLocation = GetLocationDirection(event1);
                    ElementLossReflectance lossReflectance = new ElementLossReflectance()
                    {
                        Loss = newLocation.Equals(string.Empty) ? OtdrFormatter.CurrentFormatter.FormatLoss(event1.PhysicalEvent.Loss, event1.PhysicalEvent.Status) : 
                        newLocation + " " + OtdrFormatter.CurrentFormatter.FormatLoss(event1.PhysicalEvent.Loss, event1.PhysicalEvent.Status),
                        LossValueWithoutFormatting = event1.PhysicalEvent.Loss,
                        Reflectance = OtdrFormatter.CurrentFormatter.FormatReflectance(event1.PhysicalEvent.Reflectance, event1.PhysicalEvent.Status),
                        ReflectanceValueWithoutFormatting = event1.PhysicalEvent.Reflectance
                    };
                    // The validator is taken from the element's own pair's builder for this
                    // event's wavelength. The pair can differ from the one that built the walk
                    // when the method is called during a refresh.
                    ThresholdsValidator wavelengthValidator = ((IPrimaryMeasurementBuilder)olmLinkElement.MeasurementPair.PrimaryMeasurementBuilder)
                        .GetThresholdsValidator(olmLinkElement.MeasurementPair.PrimaryMeasurement).GetValidator(event1.Wavelength);
                    Status bidirLossStatus;
                    lossReflectance.LossStatus = GetLossStatus(newLinkElement, olmLinkElement, wavelengthValidator, event1, out bidirLossStatus);
                    lossReflectance.BidirLossStatus = bidirLossStatus;
                    lossReflectance.ReflectanceStatus = GetReflectanceStatus(newLinkElement, olmLinkElement, wavelengthValidator, event1);
                    data.Add(wavelengthString, lossReflectance);
                }
            }
            return data;
        }

        /// <summary>
        /// A unidirectional measurement is DWDM when its trace type is Dwdm. A bidirectional one
        /// only when both its AB and BA traces are. Any other measurement type gives false.
        /// </summary>
        private static bool IsDwdmMeasurement(IMeasure measure)
        {
            bool dwdmMeasurement = false;
            OlmMeasurement unidir = measure as OlmMeasurement;
            if (unidir != null)
            {
                dwdmMeasurement = unidir.OtdrTraceType == OtdrTraceType.Dwdm;
            }
            else
            {
                OlmBidirectionalMeasurement bidir = measure as OlmBidirectionalMeasurement;
                if (bidir != null)
                {
                    dwdmMeasurement = bidir.MeasurementAB.OtdrTraceType == OtdrTraceType.Dwdm
                        && bidir.MeasurementBA.OtdrTraceType == OtdrTraceType.Dwdm;
                }
            }

            return dwdmMeasurement;
        }

        /// <summary>
        /// Validates one event's loss. The sub-element path is used only when this element has no
        /// sub-elements, has a group and is a sub-element. The return value is the combined BIDIR
        /// state. bidirLossStatus receives the overall State of the same validation.
        /// </summary>
        private Status GetLossStatus(LinkElement newLinkElement, OlmLinkElement olmLinkElement,
          ThresholdsValidator wavelengthValidator, OlmPhysicalEvent physicalEvent, out Status bidirLossStatus)
        {
            ThresholdsValidator.BidirStatus lossStatus;
            if (newLinkElement.SubLinkElements.Count <= 0 && olmLinkElement.GroupElement != null &&
                olmLinkElement.IsSubElement)
            {
                lossStatus =
                    wavelengthValidator.ValidateSubElementLossDetails(olmLinkElement.GroupElement,
                    olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.ActualSubElementIndexInGroup], physicalEvent.PhysicalEvent, physicalEvent.Wavelength);
            }
            else
            {
                lossStatus =
                    wavelengthValidator.ValidateLossDetails(newLinkElement, physicalEvent.PhysicalEvent, physicalEvent.Wavelength);
            }

            Status status = GetStatusFromMeasureState(
                wavelengthValidator.FindStatusByDirection(
                    lossStatus.States,
                    ThresholdsValidator.BidirMeasurementDirection.BIDIR));

            bidirLossStatus = GetStatusFromMeasureState(lossStatus.State);

            return status;
        }

        /// <summary>
        /// Validates one event's reflectance. The group path is taken whenever a group element is
        /// set, with the sub-element found at SubElementIndexInGroup. Only the under-estimated flag
        /// is passed as the bound indicator.
        /// </summary>
        private Status GetReflectanceStatus(LinkElement newLinkElement, OlmLinkElement olmLinkElement, ThresholdsValidator wavelengthValidator, OlmPhysicalEvent physicalEvent)
        {
            MeasureState measureState;
            if (newLinkElement.SubLinkElements.Count <= 0 && olmLinkElement.GroupElement != null)
            {
                measureState = wavelengthValidator.ValidateReflectance(olmLinkElement.GroupElement, olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.SubElementIndexInGroup], physicalEvent.PhysicalEvent.Reflectance,
                    (physicalEvent.PhysicalEvent.Status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance);
            }
            else
            {
                measureState = wavelengthValidator.ValidateReflectance(newLinkElement, physicalEvent.PhysicalEvent.Reflectance,
                    (physicalEvent.PhysicalEvent.Status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance);
            }
            return GetStatusFromMeasureState(measureState);
        }

        /// <summary>
        /// Returns the name of the bidirectional direction, AToB or BToA, for prefixing loss text.
        /// Any other direction value, and any non-bidirectional event, gives an empty string.
        /// </summary>
        private static string GetLocationDirection(OlmPhysicalEvent physicalEvent)
        {
            string locationsDirection = string.Empty;
            if (!(physicalEvent.PhysicalEvent is BidirectionalPhysicalEvent))
            {
                return locationsDirection;
            }
            switch (physicalEvent.GetBidirectionalDirection())
            {
                case LocationsDirection.AToB:
                    locationsDirection = LocationsDirection.AToB.ToString();
                    break;
                case LocationsDirection.BToA:
                    locationsDirection = LocationsDirection.BToA.ToString();
                    break;
            }
            return locationsDirection;
        }

        /// <summary>
        /// Builds per-wavelength data for one direction of a bidirectional element, using that
        /// direction's event and thresholds. Only events that are bidirectional and asked for as AB
        /// or BA produce an entry. Statuses are set only for non-NaN values, and reflectance status
        /// only when the validator supports bidirectional thresholds.
        /// </summary>
        private Dictionary<string, ElementLossReflectance> GetLossReflectanceDataOfElement(LinkElement newLinkElement,
            OlmBdrLinkElement olmLinkElement, MeasureDirection direction)
        {
            Dictionary<string, ElementLossReflectance> data = new Dictionary<string, ElementLossReflectance>();
            foreach (OlmPhysicalEvent event1 in newLinkElement.PhysicalEvents)
            {
                double wavelength = event1.Wavelength;
                string wavelengthString = OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength);
                if (!data.ContainsKey(wavelengthString))
                {
                    // The validator is created from the pair's measurement cast to a bidirectional
                    // measurement, so it reads bidirectional thresholds.
                    ThresholdsValidator wavelengthValidator = ThresholdsValidator.Create(olmLinkElement.MeasurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement)
                        .GetValidator(event1.Wavelength);
                    
                    BidirectionalPhysicalEvent bidirData = event1.PhysicalEvent as BidirectionalPhysicalEvent;
                    PhysicalEvent pEvent = null;
                    ThresholdsValidator.BidirMeasurementDirection thresholdsDirection = ThresholdsValidator.BidirMeasurementDirection.BIDIR;
                    if (bidirData != null)
                    {
                        // Picks the directional event and the matching threshold direction. Any
                        // other direction leaves pEvent null, and no entry is added.
                        switch(direction)
                        {
                            case MeasureDirection.AB:
                                pEvent = (PhysicalEvent)bidirData.EventAB;
                                thresholdsDirection = ThresholdsValidator.BidirMeasurementDirection.AB;
                                break;
                            case MeasureDirection.BA:
                                pEvent = (PhysicalEvent)bidirData.EventBA;
                                thresholdsDirection = ThresholdsValidator.BidirMeasurementDirection.BA;
                                break;
                            default:
                                break;
                        } 
                    }

                    if (pEvent != null)
                    {
                        ElementLossReflectance lossReflectance = new ElementLossReflectance()
                        {
                            Loss = OtdrFormatter.CurrentFormatter.FormatLoss(pEvent.Loss, pEvent.Status),
                            LossValueWithoutFormatting = pEvent.Loss,
                            Reflectance = OtdrFormatter.CurrentFormatter.FormatReflectance(pEvent.Reflectance, pEvent.Status),
                            ReflectanceValueWithoutFormatting = pEvent.Reflectance
                        };

                        if (wavelengthValidator != null)
                        {
                            if (!double.IsNaN(pEvent.Loss))
                            {
                                ThresholdsValidator.BidirStatus lossStatus;
                                if (newLinkElement.SubLinkElements.Count <= 0 && olmLinkElement.GroupElement != null &&
                                    olmLinkElement.IsSubElement)
                                {
                                    lossStatus = wavelengthValidator.ValidateSubElementLossDetails(olmLinkElement.GroupElement,
                                        olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.ActualSubElementIndexInGroup], bidirData, event1.Wavelength);
                                }
                                else
                                {
                                    // The whole bidirectional event is validated, and
                                    // FindStatusByDirection then keeps only the state for the
                                    // requested direction.
                                    lossStatus = wavelengthValidator.ValidateLossDetails(newLinkElement, bidirData, event1.Wavelength);     
                                }

                                lossReflectance.LossStatus = GetStatusFromMeasureState(wavelengthValidator.FindStatusByDirection(lossStatus.States, thresholdsDirection));
                            }

                            if (!double.IsNaN(pEvent.Reflectance) && wavelengthValidator.SupportBidirThrehsolds())
                            {
                                MeasureState measureState;
                                if (newLinkElement.SubLinkElements.Count <= 0 && olmLinkElement.GroupElement != null &&
                                    olmLinkElement.IsSubElement)
                                {
                                    measureState = wavelengthValidator.ValidateReflectance(olmLinkElement.GroupElement,
                                        olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.ActualSubElementIndexInGroup], pEvent.Reflectance,
                                    (pEvent.Status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance);
                                }
                                else
                                {
                                    measureState = wavelengthValidator.ValidateReflectance(newLinkElement, pEvent.Reflectance,
                                        (pEvent.Status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance);
                                }
                                
                                lossReflectance.ReflectanceStatus = GetStatusFromMeasureState(measureState);
                            }
                        }
                        
                        data.Add(wavelengthString, lossReflectance);
                        
                    }
                }
            }
            return data;
        }
        #region Refresh OLM LinkViewData

        /// <summary>
        /// Refreshes an element's type after an edit. The location is reset to None, except that an
        /// end-of-fiber connector still becomes LastConnector, so a FirstConnector role from the
        /// build is not kept.
        /// </summary>
        private void UpdateLinkElementType(IElement targetElement)
        {
            GetLinkElementType(targetElement.OriginalLinkElement, (OlmLinkElement) targetElement, ElementLocation.None, true);
        }

        /// <summary>
        /// Copies the element type onto the view element. Connectors also get a location, and an
        /// end-of-fiber status overrides it when considerEndOfFiber is true. Splitters bring their
        /// ratio details. A type not listed leaves Type as it was. The custom-element fields are
        /// always overwritten.
        /// </summary>
        private void GetLinkElementType(LinkElement linkElement, OlmLinkElement olmLinkElement,
                                               ElementLocation elementLocation, bool considerEndOfFiber)
        {
            if (linkElement.Type == LinkElementType.Connector)
            {
                olmLinkElement.Type = ElementType.Connector;

                if (considerEndOfFiber && (linkElement.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber)
                {
                    olmLinkElement.ElementLocation = ElementLocation.LastConnector;
                }
                else
                    olmLinkElement.ElementLocation = elementLocation;
            }
            else if (linkElement.Type == LinkElementType.Splice)
            {
                olmLinkElement.Type = ElementType.Splice;
            }
            else if (linkElement.Type == LinkElementType.Splitter)
            {
                olmLinkElement.Type = ElementType.Splitter;
                olmLinkElement.SplitterRatio = linkElement.SplitterRatio;
                olmLinkElement.TwoByNSplitter = linkElement.TwoByNSplitter;
            }
            else if (linkElement.Type == LinkElementType.OutOfRange)
            {
                olmLinkElement.Type = ElementType.OutOfRange;
            }
            else if (linkElement.Type == LinkElementType.Macrobend)
            {
                olmLinkElement.Type = ElementType.Macrobend;
            }
            else if (linkElement.Type == LinkElementType.Unexpected)
            {
                olmLinkElement.Type = ElementType.Unexpected;
            }
            else if (linkElement.Type == LinkElementType.Switch)
            {
                olmLinkElement.Type = ElementType.Switch;
            }
            else if (linkElement.Type == LinkElementType.Coupler)
            {
                olmLinkElement.Type = ElementType.Coupler;
            }
            else if (linkElement.Type == LinkElementType.UnbalancedSplitter)
            {
                olmLinkElement.Type = ElementType.UnbalancedSplitter;
                olmLinkElement.SplitterRatio = linkElement.SplitterRatio;
                olmLinkElement.Ratio = linkElement.Ratio;
                // Also counts as pass-through when the element has a custom name, not only when
                // the flag itself is set.
                olmLinkElement.UnbalancedSplitterPassThru = linkElement.UnbalancedSplitterPassThru || !String.IsNullOrEmpty(linkElement.CustomElementName);
            }

            if (!string.IsNullOrEmpty(linkElement.CustomElementName))
            {
                olmLinkElement.CustomElementName = linkElement.CustomElementName;
                olmLinkElement.CustomElement = true;
            }
            else
            {
                olmLinkElement.CustomElementName = String.Empty;
                olmLinkElement.CustomElement = false;
            }
        }

        #endregion //Refresh OLM LinkViewData

        #region Public Methods

        /// <summary>
        /// Decides how OriginalLinkMeasurement is chosen. It should be set before the first read,
        /// because that result is cached.
        /// </summary>
        public override bool HasReference
        {
            get
            {
                return hasReference;
            }
            set
            {
                hasReference = value;
            }
        }

        public override bool ShowElementsBeforeA { get; set; }

        /// <summary>
        /// Set only by SetRevertBa, from the mix of directions in the constructor's pairs.
        /// </summary>
        public override bool BALinkElementReverted { get; protected set; }

        public override bool ShowElementsAfterB { get; set; }

        /// <summary>
        /// The reference pair for link length and global status. With a reference it is the first
        /// pair. Otherwise it is the pair with the shortest known link length, the earliest one
        /// winning ties, or the first pair when no length is known. Example: lengths NaN, 1200 and
        /// 900 pick the third pair. With no pairs it stays null.
        /// </summary>
        public override MeasurementPair OriginalLinkMeasurement
        {
            get
            {
                if (linkMeasurement == null && measurementPairs != null && measurementPairs.Count > 0)
                {
                    if (hasReference)
                    {
                        linkMeasurement = measurementPairs[0];
                    }
                    else
                    {
                        MeasurementPair measurementtoShow = measurementPairs[0];
                        double shorterMeasureLength = double.NaN;

                        foreach (MeasurementPair measurementPair in measurementPairs)
                        {
                            double length = double.NaN;
                            {
                                OlmMeasurement unidirectionalMeasurement = measurementPair.PrimaryMeasurement as OlmMeasurement;
                                if (unidirectionalMeasurement != null)
                                {
                                    length = unidirectionalMeasurement.LinkLength;
                                }
                                else
                                {
                                    OlmBidirectionalMeasurement bidirectionalMeasurement = measurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement;
                                    if (bidirectionalMeasurement != null)
                                    {
                                        length = bidirectionalMeasurement.LinkLength;
                                    }
                                }

                                // A NaN length means the measurement has no usable length, so it
                                // cannot be chosen unless no pair has one.
                                if (!double.IsNaN(length))
                                {
                                    if (double.IsNaN(shorterMeasureLength))
                                    {
                                        shorterMeasureLength = length;
                                        measurementtoShow = measurementPair;
                                    }
                                    else if (length < shorterMeasureLength)
                                    {
                                        shorterMeasureLength = length;
                                        measurementtoShow = measurementPair;
                                    }
                                }
                            }
                        }

                        linkMeasurement = measurementtoShow;
                    }
                }
                return linkMeasurement;
            }
        }

        /// <summary>
        /// The tolerance is read from and stored on ElementsMatchingMechanism, not in this builder.
        /// </summary>
        public override double MatchingTolerance
        {
            get { return ElementsMatchingMechanism.MatchingTolerance; }
            set { ElementsMatchingMechanism.MatchingTolerance = value; }
        }

        /// <summary>
        /// Must be set before Initialize runs, because Initialize copies it into each pair's
        /// details. Span classification also reads it directly during building.
        /// </summary>
        public override bool IsLoopbackMeasurement
        {
            get { return isLoopbackMeasurement; }
            set { isLoopbackMeasurement = value; }
        }

        /// <summary>
        /// Empties the pairs, the linked list and the tracked nodes. The cached
        /// OriginalLinkMeasurement and the BALinkElementReverted flag are left as they are.
        /// </summary>
        public override void Clear()
        {
            measurementPairs.Clear();
            linkViewSpecificAdoptee.ElementsLinkedList.RemoveAll();
            positionBasedNodeList.Clear();
        }

        public override LinkViewDataModel LinkViewSpecific
        {
            get { return linkViewSpecificAdoptee; }
        }

        /// <summary>
        /// Returns the live list. Changing it changes what later builds and refreshes use.
        /// </summary>
        public override List<MeasurementPair> MeasurementPairs
        {
            get { return measurementPairs; }
        }

        #endregion //Public Methods

        /// <summary>
        /// Resets per-build state before elements are built: tracked nodes, the group flag, and
        /// each pair's loopback flag.
        /// </summary>
        protected override void Initialize()
        {
            positionBasedNodeList.Clear();
            measurementsContainGroup = false;
            SetLoopbackDetails(measurementPairs);
        }

        /// <summary>
        /// Builds elements for every pair in list order. Order matters because the first pair seeds
        /// the linked list. When all elements are reverted, each measurement's LocationsDirection
        /// is set to BToA for the duration of the build.
        /// </summary>
        protected override void BuildElements()
        {
            if (AllLinkElementReverted)
            {
                // Remembers only the measurements that were changed, so the finally block puts
                // back exactly those. A measurement shared by two pairs is recorded once, because
                // the first visit already set it to BToA.
                Dictionary<Kernos.Optical.Measure, LocationsDirection> userDefinedLocationDirection = new Dictionary<Kernos.Optical.Measure, LocationsDirection>();
                foreach (MeasurementPair pair in measurementPairs)
                {
                    Kernos.Optical.Measure measure = pair.PrimaryMeasurement as Kernos.Optical.Measure;
                    if (measure != null && measure.TestMetadata.FiberInformation.LocationsDirection != LocationsDirection.BToA)
                    {
                        userDefinedLocationDirection.Add(measure, measure.TestMetadata.FiberInformation.LocationsDirection);
                        measure.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.BToA;
                    }
                }
                
                // The finally block restores the directions even when a reversed build throws, for
                // example on an out-of-range element or a missing B element.
                try
                {
                    measurementPairs.ForEach(BuildOlmElements);
                }
                finally
                {
                    foreach (KeyValuePair<Kernos.Optical.Measure, LocationsDirection> entry in userDefinedLocationDirection)
                    {
                        entry.Key.TestMetadata.FiberInformation.LocationsDirection = entry.Value;
                    }
                }
            }
            else
            {
                measurementPairs.ForEach(BuildOlmElements);
            }
        }

        protected override void BuildLinkInformation()
        {
            BuildLinkInformation(OriginalLinkMeasurement);
        }

        /// <summary>
        /// Runs only when some group sub-element was shown. The order matters: assign group
        /// indexes, merge groups that share group elements, pull elements lying between a group's
        /// nodes into it, rebuild the node map, then attach expanders.
        /// </summary>
        protected override void ResetMergeGroupIndex()
        {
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
        /// Gives each node with sub-elements a merged group index. Nodes whose sub-element matches
        /// a recorded group element and pair join that group. Others open a new index. Example:
        /// node 1 holds sub-elements of G1 and H1 and gets index 0; node 2 holds G1 and H1 again
        /// and joins 0; node 3 holds G2 and gets 1.
        /// </summary>
        private void UpdateGroupIndex()
        {
            Dictionary<int, Dictionary<LinkElement, MeasurementPair>> mergedGroup = new Dictionary<int, Dictionary<LinkElement, MeasurementPair>>();
            int mergeIndex = -1;
            ElementNode elementNode = linkViewSpecificAdoptee.ElementsLinkedList.Head;
            do
            {
                if (elementNode.Value.HasSubElement)
                {
                    ElementList elementList = elementNode.Value;
                    // The first node with sub-elements opens index 0, and the counter then moves
                    // to 1 for the next new group.
                    if (mergeIndex == -1)
                    {
                        mergeIndex++;
                        Dictionary<LinkElement, MeasurementPair> group = new Dictionary<LinkElement, MeasurementPair>();
                        if (elementList.HasSubElement)
                        {
                            foreach (IElement element in elementList)
                            {
                                if (element.IsSubElement)
                                {
                                    element.MergedGroupIndex = mergeIndex;
                                    if (!group.ContainsKey(element.GroupElement))
                                    {
                                        group.Add(element.GroupElement, element.MeasurementPair);
                                        if (mergedGroup.ContainsKey(mergeIndex))
                                        {
                                            mergedGroup[mergeIndex] = group;
                                        }
                                        else
                                        {
                                            mergedGroup.Add(mergeIndex, group);
                                        }
                                    }
                                }
                            }
                            mergeIndex++;
                        }
                    }
                    else
                    {
                        if (elementList.HasSubElement)
                        {
                            bool groupedElementInPreviousMergeIndex = false;
                            int founditIndex = -1;
                            Dictionary<LinkElement, MeasurementPair> prevGroup = null;
                            foreach (IElement element in elementList)
                            {
                                if (element.IsSubElement)
                                {
                                    foreach (KeyValuePair<int, Dictionary<LinkElement, MeasurementPair>> pair in mergedGroup)
                                    {
                                        prevGroup = pair.Value;
                                        // A match needs both the same pair and the same group
                                        // element, so groups from different measurements match
                                        // only through sub-elements already merged in one node.
                                        if (prevGroup.ContainsValue(element.MeasurementPair) && prevGroup.ContainsKey(element.GroupElement))
                                        {
                                            element.MergedGroupIndex = pair.Key;
                                            groupedElementInPreviousMergeIndex = true;
                                            founditIndex = pair.Key;
                                        }
                                    }
                                }
                            }

                            if (groupedElementInPreviousMergeIndex)
                            {
                                foreach (IElement element in elementList.Cast<IElement>().Where(subElement => subElement.IsSubElement))
                                {
                                    element.MergedGroupIndex = founditIndex;
                                    if (!prevGroup.ContainsKey(element.GroupElement))
                                    {
                                        // Group elements not yet recorded are added to prevGroup,
                                        // the last group map visited in the search above.
                                        prevGroup.Add(element.GroupElement, element.MeasurementPair);
                                    }
                                }
                            }
                            else
                            {
                                // No sub-element matched a recorded group, so this node's
                                // sub-elements open the next merged index.
                                Dictionary<LinkElement, MeasurementPair> group = new Dictionary<LinkElement, MeasurementPair>();
                                foreach (IElement element in elementList.Cast<IElement>().Where(subElement => subElement.IsSubElement))
                                {
                                    group.Add(element.GroupElement, element.MeasurementPair);
                                    element.MergedGroupIndex = mergeIndex;
                                }
                                mergedGroup.Add(mergeIndex, group);
                                mergeIndex++;
                            }
                        }
                    }
                }
                elementNode = elementNode.Next;
            } while (elementNode != null);
        }

        protected override void DoElementNumbering()
        {
            // Numbering uses the reference choice and the reference pair, so it follows the same
            // pair as the link information.
            ElementNumberingMechanism.DoElementNumbering(linkViewSpecificAdoptee, hasReference,
                                                         OriginalLinkMeasurement);
        }

        /// <summary>
        /// In loopback mode, marks the lists where the cable loop starts and ends. Only lists
        /// holding one element per pair are considered. A list is marked only when every merged
        /// element carries the matching loop bit.
        /// </summary>
        internal override void BuildCableLoopSpanDetails()
        {
            if (isLoopbackMeasurement)
            {
                ElementNode elementNode = linkViewSpecificAdoptee.ElementsLinkedList.Head;
                bool loopStartDetailsFound = false;
                bool loopEndDetailsFound = false;
                do
                {
                    ElementList elementList = elementNode.Value;
                    // Lists missing an element from some pair are skipped, so a loop point seen by
                    // only part of the measurements is not marked.
                    if (elementList.Count == measurementPairs.Count)
                    {
                        List<IBaseElement> mergedElements = new List<IBaseElement>(elementList);
                        SpanInfo firstMergedElementSpanInfo = mergedElements[0].SpanInfo;
                        // Requires the first element's span to be exactly LoopA. A span that also
                        // carries position bits does not start this test.
                        if (firstMergedElementSpanInfo == SpanInfo.LoopA)
                        {
                            if (mergedElements.Where(m => (m.SpanInfo & SpanInfo.LoopA) == SpanInfo.LoopA || m.SpanInfo == (SpanInfo.LoopA | SpanInfo.LoopB)).Count() == mergedElements.Count)
                            {
                                elementList.HasCableLoopStart = true;
                                loopStartDetailsFound = true;
                            }
                        }

                        if (firstMergedElementSpanInfo == SpanInfo.LoopB)
                        {
                            if (mergedElements.Where(m => (m.SpanInfo & SpanInfo.LoopB) == SpanInfo.LoopB || m.SpanInfo == (SpanInfo.LoopA | SpanInfo.LoopB)).Count() == mergedElements.Count)
                            {
                                elementList.HasCableLoopEnd = true;
                                loopEndDetailsFound = true;
                            }
                        }

                        // The first element carries both loop bits. If all merged elements do too,
                        // the list is marked as both start and end and the method returns.
                        if ((firstMergedElementSpanInfo & SpanInfo.LoopA) == SpanInfo.LoopA && (firstMergedElementSpanInfo & SpanInfo.LoopB) == SpanInfo.LoopB)
                        {
                            int loopCount = mergedElements.Where(m => (m.SpanInfo & SpanInfo.LoopA) == SpanInfo.LoopA && (m.SpanInfo & SpanInfo.LoopB) == SpanInfo.LoopB).Count();

                            if (loopCount == mergedElements.Count)
                            {
                                elementList.HasCableLoopStart = true;
                                elementList.HasCableLoopEnd = true;
                                return;
                            }

                            IEnumerable<IBaseElement> loopAFoundElements = mergedElements.Where(m => (m.SpanInfo & SpanInfo.LoopA) == SpanInfo.LoopA);
                            IEnumerable<IBaseElement> loopBFoundElements = mergedElements.Where(m => (m.SpanInfo & SpanInfo.LoopB) == SpanInfo.LoopB);

                            if (loopCount + loopAFoundElements.Count() == mergedElements.Count)
                            {
                                elementList.HasCableLoopStart = true;
                                return;
                            }

                            if (loopCount + loopBFoundElements.Count() == mergedElements.Count)
                            {
                                elementList.HasCableLoopEnd = true;
                                return;
                            }

                            break;
                        }
                    }
                    // Stops once both a start and an end have been marked.
                    if(loopStartDetailsFound && loopEndDetailsFound)
                    {
                        break;
                    }

                    // The loop ends when the walk comes back to Head, so it relies on NextNode
                    // wrapping from the tail.
                    elementNode = elementNode.NextNode;
                } while (elementNode != linkViewSpecificAdoptee.ElementsLinkedList.Head);
            }
        }

        /// <summary>
        /// Refreshes one element after an edit. The element's status, type, loss data and
        /// diagnostics are updated, along with its measurement's status and the link's global
        /// status from the reference pair. Anomalies for its cable node are rebuilt even when the
        /// builder cast fails.
        /// </summary>
        public override void RefreshLinkElement(IElement targetElement)
        {
            IPrimaryMeasurementBuilder olmBuilder = targetElement.MeasurementPair.PrimaryMeasurementBuilder as IPrimaryMeasurementBuilder;

            if (olmBuilder != null)
            {
                olmBuilder.UpdateLinkELementStatus(targetElement.OriginalLinkElement, (OlmLinkElement)targetElement, targetElement.MeasurementPair.PrimaryMeasurement);
                UpdateLinkElementType(targetElement);
                GetOlmLinkElementData(targetElement.OriginalLinkElement, (OlmLinkElement)targetElement);
                targetElement.MeasurementPair.PrimaryMeasureDetails.Status = targetElement.MeasurementPair.PrimaryMeasurementBuilder.UpdateMeasurementStatus(targetElement.MeasurementPair.PrimaryMeasurement);
                // The global status always comes from the reference pair, even when the edited
                // element belongs to another pair.
                OriginalLinkMeasurement.PrimaryMeasurementBuilder.UpdateGlobalStatus(linkViewSpecificAdoptee, OriginalLinkMeasurement.PrimaryMeasurement);
                olmBuilder.UpdateDiagnostics(targetElement, targetElement.MeasurementPair.PrimaryMeasurement);
            }
            //Apart from link and element we need to refresh the global details like summary,anomalies etc. So passing current link view data model.
            //it will take care of about rest of the link view data model.
            targetElement.CableElementDetails.Node.Value.BuildAnomalies(this);
        }

        /// <summary>
        /// Update the measurement when threshold parameters are changed for Measurement(By API).
        /// </summary>
        public override void RefreshMeasurements()
        {
            // With no pairs nothing is refreshed. Otherwise the link-level statuses are updated
            // from the reference pair first, then each pair's details and elements, then group
            // cable details and anomalies.
            if (measurementPairs != null && measurementPairs.Count > 0)
            {
                GetLinkLengthStatus(OriginalLinkMeasurement);
                RefreshLinkLosses(OriginalLinkMeasurement);
                OriginalLinkMeasurement.PrimaryMeasurementBuilder.UpdateGlobalStatus(linkViewSpecificAdoptee, OriginalLinkMeasurement.PrimaryMeasurement);
                measurementPairs.ForEach(measurementPair =>
                {
                    measurementPair.PrimaryMeasureDetails.Status = measurementPair.PrimaryMeasurementBuilder.UpdateMeasurementStatus(measurementPair.PrimaryMeasurement);
                    measurementPair.PrimaryMeasureDetails.Direction = measurementPair.PrimaryMeasurementBuilder.UpdateMeasurementDirection(measurementPair.PrimaryMeasurement);
                    measurementPair.PrimaryMeasureDetails.Identifiers = measurementPair.PrimaryMeasureDetails.Identifiers;
                    measurementPair.PrimaryMeasureDetails.Thresholds = ((IPrimaryMeasurementBuilder)measurementPair.PrimaryMeasurementBuilder).Thresholds(measurementPair.PrimaryMeasurement);
                    // RefreshLinkElements walks the whole list, so it runs once per pair, and with
                    // n pairs every element is refreshed n times.
                    RefreshLinkElements();
                });

                // Nodes are regrouped by merged index, so cable details and group status reflect
                // the new element statuses.
                Dictionary<int, List<ElementNode>> mergedNodes = FindSameGroupIndexNodes();
                UpdateCableElementDetails(mergedNodes);
                UpdateCableGroupStatus(mergedNodes);
                // Cleared again so BuildAnomalies works from the refreshed element statuses.
                AnomalyFinder.ThresholdsAnomalyCalculated = false;
                BuildAnomalies();
            }
        }

        /// <summary>
        /// The span of list indexes a merged group covers, from its first node to its last.
        /// </summary>
        private struct GroupRange
        {
            public GroupRange(int startNodeIndex, int endNodeIndex)
                : this()
            {
                StartGroupNodeIndex = startNodeIndex;
                EndGroupNodeIndex = endNodeIndex;
            }

            internal int StartGroupNodeIndex { get; private set; }

            internal int EndGroupNodeIndex { get; private set; }
        }

        /// <summary>
        /// Returns the position, in the ranges list, of the last range whose start and end strictly
        /// enclose the given range's start, or -1 if none do. Example: with ranges [(2, 9), (4,
        /// 6)], range (4, 6) gives 0 and range (2, 9) gives -1.
        /// </summary>
        private int FindGroupRangeExistsInRanges(GroupRange range, List<GroupRange> ranges)
        {
            int betweenRangeIndex = -1;
            ranges.ForEach(groupRange =>
            {
                if (range.StartGroupNodeIndex > groupRange.StartGroupNodeIndex &&
                    range.StartGroupNodeIndex < groupRange.EndGroupNodeIndex)
                {
                    betweenRangeIndex = ranges.IndexOf(groupRange);
                }
                return;
            });
            return betweenRangeIndex;
        }

        /// <summary>
        /// Handles a group whose nodes start inside another group's span. Its nodes are appended
        /// under the enclosing group, found by position in the ranges list. Every other group keeps
        /// its own key. Cable details are then rebuilt from the combined map.
        /// </summary>
        private void UpdateWhenAnotherGroupComesInBetweenGroup(Dictionary<int, List<ElementNode>> updatedMergedNodes)
        {
            Dictionary<int, List<ElementNode>> mergedNodes = new Dictionary<int, List<ElementNode>>();
            Dictionary<int, GroupRange> rangesDictionary = new Dictionary<int, GroupRange>();

            foreach (KeyValuePair<int, List<ElementNode>> pair in updatedMergedNodes)
            {
                if (!rangesDictionary.ContainsKey(pair.Key))
                {
                    // The range runs from the first node's list index to the last node's. This
                    // assumes each group's nodes are listed in list order, as
                    // FindSameGroupIndexNodes supplies them.
                    GroupRange groupRange = new GroupRange(pair.Value[0].Value.Index,
                                                           pair.Value[pair.Value.Count - 1].Value.Index);
                    rangesDictionary.Add(pair.Key, groupRange);
                }
            }

            List<GroupRange> ranges = new List<GroupRange>(rangesDictionary.Values);
            List<int> indexes = new List<int>(rangesDictionary.Keys);

            if (ranges.Count > 0)
            {
                foreach (GroupRange range in ranges)
                {
                    int betweenGroupRangeExists = FindGroupRangeExistsInRanges(range, ranges);
                    int currentGroupIndex = ranges.IndexOf(range);
                    if (betweenGroupRangeExists != -1 && updatedMergedNodes.ContainsKey(currentGroupIndex))
                    {
                        if (mergedNodes.ContainsKey(betweenGroupRangeExists))
                        {
                            mergedNodes[betweenGroupRangeExists].AddRange(updatedMergedNodes[currentGroupIndex]);
                        }
                        else
                        {
                            mergedNodes.Add(betweenGroupRangeExists, updatedMergedNodes[currentGroupIndex]);
                        }
                    }
                    else
                    {
                        int actualGroupIndex = indexes[currentGroupIndex];
                        mergedNodes.Add(actualGroupIndex, updatedMergedNodes[actualGroupIndex]);
                    }
                }
            }

            UpdateCableElementDetails(mergedNodes);
        }

        /// <summary>
        /// Rebuilds the node map from the current merged indexes. Each node is filed under the
        /// index of its first element with an index other than -1. Cable details and group status
        /// are then updated from it.
        /// </summary>
        private void RefreshMergedGroupIndexes()
        {
            Dictionary<int, List<ElementNode>> mergedNodes = new Dictionary<int, List<ElementNode>>();

            ElementNode node = linkViewSpecificAdoptee.ElementsLinkedList.Head;

            do
            {
                foreach (IBaseElement item in node.Value)
                {
                    if (item.MergedGroupIndex != -1)
                    {
                        if (!mergedNodes.ContainsKey(item.MergedGroupIndex))
                        {
                            List<ElementNode> nodes = new List<ElementNode> { node };
                            mergedNodes.Add(item.MergedGroupIndex, nodes);
                        }
                        else
                        {
                            mergedNodes[item.MergedGroupIndex].Add(node);
                        }

                        // One entry per node is enough: the node is filed once, under its first
                        // grouped element's index.
                        break;
                    }
                }

                node = node.Next;

            } while (node != null);

            UpdateCableElementDetails(mergedNodes);

            UpdateCableGroupStatus(mergedNodes);
        }

        /// <summary>
        /// The map is built twice on purpose. The first pass may renumber groups, and the second
        /// pass must see the new indexes.
        /// </summary>
        private void UpdateMergedGroupIndex()
        {
            CheckAndUpdateGroupElementExistsInPreviousMergedNodes(FindSameGroupIndexNodes());
            Dictionary<int, List<ElementNode>> mergedNodes = FindSameGroupIndexNodes();
            UpdateCableElementDetails(mergedNodes);
            UpdateWhenAnotherGroupComesInBetweenGroup(mergedNodes);
        }

        /// <summary>
        /// Merges groups that share a group element under different merged indexes. The first entry
        /// records its group elements. Each later entry that contains one of the recorded group
        /// elements takes that earlier key. Example: index 0 holds G1, and index 2 also holds a
        /// sub-element of G1, so index 2's sub-elements are renumbered 0.
        /// </summary>
        private static void CheckAndUpdateGroupElementExistsInPreviousMergedNodes(Dictionary<int, List<ElementNode>> mergedNodes)
        {
            Dictionary<int, List<LinkElement>> groupElements = new Dictionary<int, List<LinkElement>>();

            foreach (var mergedNode in mergedNodes)
            {
                // Only the very first entry takes this branch. Every later entry goes through the
                // comparison path, even when the first entry had no group elements.
                if (groupElements.Count == 0)
                {
                    if (!groupElements.ContainsKey(mergedNode.Key))
                    {
                        List<ElementNode> linkedElements = mergedNode.Value;
                        List<LinkElement> linkElements = new List<LinkElement>();
                        foreach (ElementNode linkedElement in linkedElements)
                        {
                            if (linkedElement.Value.HasSubElement)
                            {
                                foreach (IElement subElement in linkedElement.Value.Cast<IElement>().Where(element => element.IsSubElement).Where(element => !linkElements.Contains(element.GroupElement)))
                                {
                                    linkElements.Add(subElement.GroupElement);
                                }
                            }
                        }
                        groupElements.Add(mergedNode.Key, linkElements);
                    }
                }
                else
                {

                    List<ElementNode> linkedElements = mergedNode.Value;
                    bool foundLinkElementsInPreviousElements = false;
                    int indexToStore = -1;
                    foreach (ElementNode linkedElement in linkedElements)
                    {
                        if (linkedElement.Value.HasSubElement)
                        {
                            foreach (IElement element in linkedElement.Value.Cast<IElement>().Where(element => element.IsSubElement))
                            {
                                foreach (var groupElement in groupElements.Where(indexElements => indexElements.Value.Contains(element.GroupElement)))
                                {
                                    foundLinkElementsInPreviousElements = true;
                                    indexToStore = groupElement.Key;
                                    break;
                                }
                            }
                        }
                        if (foundLinkElementsInPreviousElements) break;
                    }

                    if (foundLinkElementsInPreviousElements)
                    {
                        // Every sub-element in the entry's nodes is moved to the earlier index,
                        // not only the one that matched.
                        foreach (IElement subElement in linkedElements.Where(groupNode => groupNode.Value.HasSubElement).SelectMany(groupNode => groupNode.Value.Cast<IElement>().Where(element => element.IsSubElement)))
                        {
                            subElement.MergedGroupIndex = indexToStore;
                        }
                    }
                    else
                    {
                        List<LinkElement> linkElements = new List<LinkElement>();
                        foreach (ElementNode linkedElement in linkedElements)
                        {
                            if (linkedElement.Value.HasSubElement)
                            {
                                foreach (IElement element in linkedElement.Value)
                                {
                                    if (element.IsSubElement && !linkElements.Contains(element.GroupElement))
                                    {
                                        linkElements.Add(element.GroupElement);
                                    }
                                }
                            }
                        }
                        // Entries that share nothing keep their key and record their group
                        // elements for the entries after them.
                        groupElements.Add(mergedNode.Key, linkElements);
                    }
                }
            }
        }

        /// <summary>
        /// Attaches expanders between a group's sub-elements from the same pair that are
        /// consecutive in fiber order but sit in non-adjacent list nodes. Example: a sub-element
        /// with fiber index 4 in node 7 whose successor, fiber index 5, is in node 10 gets an
        /// expander pointing from node 7 to node 10.
        /// </summary>
        private void UpdateFiberElementDetails()
        {
            ElementNode node = linkViewSpecificAdoptee.ElementsLinkedList.Head;

            do
            {
                if (node.Value.HasSubElement)
                {
                    IBaseElement item = null;

                    foreach (IBaseElement i in node.Value)
                    {
                        if (i.IsSubElement)
                        {
                            item = i;
                            break;
                        }
                    }
                    if (item != null)
                    {
                        // Nodes whose first sub-element sits on the right edge of its group are
                        // skipped, and so is each Right sub-element below, since nothing follows
                        // them in the group.
                        if (item.CableElementDetails.MergedPosition != Direction.Right)
                        {
                            int groupIndex = node.Value.Index;

                            foreach (IBaseElement element in node.Value)
                            {
                                if (element.IsSubElement && element.FiberElementDetails.MergedPosition != Direction.Right)
                                {
                                    ElementNode loopNode = node;
                                    int elementPosition = element.FiberElementDetails.Index;
                                    int foundFirstMatchGroupIndex = -1;
                                    int foundSecondMatchGroupIndex = -1;

                                    // Searches forward for the next node holding a sub-element of
                                    // the same pair and merged group. If none exists, loopNode
                                    // ends null and both found indexes stay -1.
                                    do
                                    {
                                        loopNode = loopNode.Next;
                                        if (loopNode != null && loopNode.Value != null && loopNode.Value.HasSubElement)
                                        {
                                            bool found = false;
                                            foreach (IBaseElement mergedItem in loopNode.Value)
                                            {
                                                if (mergedItem.MeasurementPair.Equals(element.MeasurementPair) &&
                                                    mergedItem.MergedGroupIndex == element.MergedGroupIndex && mergedItem.IsSubElement)
                                                {
                                                    found = true;
                                                    foundSecondMatchGroupIndex = mergedItem.FiberElementDetails.Index;
                                                    foundFirstMatchGroupIndex = loopNode.Value.Index;
                                                    break;
                                                }
                                            }

                                            if (found)
                                            {
                                                break;
                                            }
                                        }
                                    } while (loopNode != null);

                                    // A fiber index is at least 0, so elementPosition + 1 never
                                    // equals -1 and no expander is made when nothing was found. An
                                    // adjacent next node needs no expander either.
                                    if (elementPosition + 1 == foundSecondMatchGroupIndex && groupIndex + 1 != foundFirstMatchGroupIndex)
                                    {
                                        FiberElementExpander nextFiberExpander = new FiberElementExpander(node)
                                        {
                                            EligibleEpxander = true,
                                            NextFiberMergedNode = loopNode
                                        };

                                        element.FiberElementDetails.Expander = nextFiberExpander;

                                        if (element.FiberElementDetails.MergedPosition == Direction.Center)
                                        {
                                            // A Center sub-element also has a predecessor in the
                                            // group, so its expander is marked as having a
                                            // previous expanded part.
                                            nextFiberExpander.PreviousExpanded = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                node = node.Next;
            } while (node != null);
        }

        /// <summary>
        /// Walks backward from a node and returns the merged index of the nearest earlier node
        /// holding any grouped element, together with that node. Returns -1 and a null node when
        /// none is found before reaching Head. The walk is skipped when the preceding node's Index
        /// is negative or equals Count − 1.
        /// </summary>
        private int GetPreviousSubElementNode(ElementNode linkElementNode, out ElementNode previousNode)
        {
            int mergeIndex = -1;
            bool found = false;
            previousNode = null;
            if (!(linkElementNode.PreviousNode.Value.Index < 0) &&
                linkElementNode.PreviousNode.Value.Index != linkViewSpecificAdoptee.ElementsLinkedList.Count - 1)
            {
                do
                {
                    if (linkElementNode != null && linkElementNode.PreviousNode != null)
                    {
                        foreach (
                            IBaseElement previousElement in
                                linkElementNode.Previous.Value.Where(
                                    previousElement => !(previousElement.MergedGroupIndex == -1)))
                        {
                            mergeIndex = previousElement.MergedGroupIndex;
                            found = true;
                            previousNode = linkElementNode.PreviousNode;
                            break;
                        }

                        if (found) break;
                    }

                    linkElementNode = linkElementNode.Previous;
                } while (linkElementNode != linkViewSpecificAdoptee.ElementsLinkedList.Head);
            }
            return mergeIndex;
        }

        /// <summary>
        /// Walks forward from a node and returns the merged index of the nearest later node holding
        /// a grouped element, together with that node, or -1. It does not start when the next
        /// node's Index is 0. It stops when the next node is the last position and has no
        /// sub-elements.
        /// </summary>
        private int GetNextSubElementNode(ElementNode linkElementNode, out ElementNode nextNode)
        {
            int mergeIndex = -1;
            bool found = false;
            nextNode = null;
            if (linkElementNode.NextNode.Value.Index != linkViewSpecificAdoptee.ElementsLinkedList.Count - 1 ||
                linkElementNode.NextNode.Value.HasSubElement)
            {
                if (linkElementNode.NextNode.Value.Index != 0)
                {
                    do
                    {
                        if (linkElementNode.NextNode != null)
                        {
                            foreach (
                                IBaseElement nextElement in
                                    linkElementNode.NextNode.Value.Where(
                                        nextElement => !(nextElement.MergedGroupIndex == -1)))
                            {
                                mergeIndex = nextElement.MergedGroupIndex;
                                found = true;
                                nextNode = linkElementNode.NextNode;
                                break;
                            }

                            if (found) break;
                        }

                        linkElementNode = linkElementNode.NextNode;
                    } while (linkElementNode != null &&
                             (linkElementNode.NextNode.Value.Index != linkViewSpecificAdoptee.ElementsLinkedList.Count - 1 ||
                              linkElementNode.NextNode.Value.HasSubElement));
                }
            }

            return mergeIndex;
        }

        /// <summary>
        /// Pulls an element without sub-elements into a cable group when the grouped nodes on both
        /// sides share the same merged index. Example: nodes [group 0, splice, group 0] give the
        /// splice index 0 and mark it as a sub-element of the cable.
        /// </summary>
        private void UpdateNonSubElementInCable()
        {
            ElementNode node = linkViewSpecificAdoptee.ElementsLinkedList.Head;
            do
            {
                if (!node.Value.HasSubElement)
                {
                    ElementNode prevNode;
                    int previousSubElementMergeIndex = GetPreviousSubElementNode(node, out prevNode);

                    ElementNode nextNode;
                    int nextSubElementMergeIndex = GetNextSubElementNode(node, out nextNode);

                    // Both neighbours must be found and must agree. An element between two
                    // different groups, or next to a single group, stays ungrouped.
                    if (previousSubElementMergeIndex == nextSubElementMergeIndex && previousSubElementMergeIndex != -1)
                    {
                        foreach (IBaseElement item in node.Value)
                        {
                            item.MergedGroupIndex = previousSubElementMergeIndex;
                            item.CableElementDetails.IsSubElement = true;
                        }
                    }
                }

                // The loop ends on returning to Head, so it relies on NextNode wrapping from the
                // tail.
                node = node.NextNode;
            } while (node != linkViewSpecificAdoptee.ElementsLinkedList.Head);
        }
    }
}
