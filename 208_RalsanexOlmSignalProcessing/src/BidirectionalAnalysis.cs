/*
 * Merges two OLM measurements of one link, taken from opposite ends (A to B and B to A), into a
 * single bidirectional measurement. BuildBidirectionalMeasurement is the entry point and runs a
 * fixed sequence of steps. It validates the inputs, aligns both sides to one agreed link length,
 * and mirrors the B to A elements into A to B coordinates. It then inserts into each side the
 * elements found only on the other side, pairs the elements one to one, and combines each pair
 * (mean loss, maximum reflectance, the stronger type) before computing link results. The steps
 * pass state through instance fields, so their order matters: later steps read the flattened
 * collections, the reversed B to A collection, the wavelength list and the bidirectional
 * measurement's link length set by earlier ones. The Augmented properties and the static helpers
 * split a finished bidirectional measurement back into per-direction views or mirror element
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Holds per-call state; each BuildBidirectionalMeasurement call overwrites every field, and
    /// the public properties report the state left by the last call.
    /// </summary>
    public class BidirectionalAnalysis
    {
        /// <summary>
        /// Two wavelengths count as the same when they differ by less than this; every wavelength
        /// comparison in the class uses it rather than exact equality.
        /// </summary>
        private const double wavelengthTolerance = 1e-9;

        /// <summary>
        /// The input measurements are stored here and then modified in place: their direction
        /// information, multi-pulse attributes, span statuses and element collections are all
        /// changed by the build.
        /// </summary>
        private OlmMeasurement abOlmMeasurement;
        private OlmMeasurement baOlmMeasurement;

        /// <summary>
        /// Flattened element lists in each direction's own coordinates; matching inserts elements
        /// into both, so their counts can grow during the build.
        /// </summary>
        private LinkElementCollection abLinkElements;
        private LinkElementCollection baLinkElements;
        /// <summary>
        /// The B to A list mirrored into A to B order and positions; it is rebuilt after matching
        /// because matching inserts elements into baLinkElements.
        /// </summary>
        private LinkElementCollection baRevertedLinkElements;

        /// <summary>
        /// Null until BuildBidirectionalMeasurement assigns it; the setter also lets a caller
        /// attach an existing measurement so the Augmented views can be built without running the
        /// analysis.
        /// </summary>
        private OlmBidirectionalMeasurement olmBidirMeasurement;
        public OlmBidirectionalMeasurement OlmBidirMeasurement
        {
            get { return olmBidirMeasurement; }
            set { olmBidirMeasurement = value; }
        }
        /// <summary>
        /// Union of the analysed wavelengths of both inputs; filled by
        /// BuildBidirectionalLinkElements and read by BuildBidirectionalElement for every element
        /// pair.
        /// </summary>
        private List<double> wavelengths;

        /// <summary>
        /// Reflects the second reversal in the build, so it includes the elements that matching
        /// added to the B to A side.
        /// </summary>
        public LinkElementCollection BaRevertedLinkElements
        {
            get { return baRevertedLinkElements; }
        }
        public LinkElementCollection AbLinkElements
        {
            get { return abLinkElements; }
        }
        public LinkElementCollection BaLinkElements
        {
            get { return baLinkElements; }
        }

        /// <summary>
        /// Each read builds a new collection from the current bidirectional measurement, so changes
        /// to a returned collection are not kept.
        /// </summary>
        public LinkElementCollection AugmentedLinkElementAB
        {
            get { return GetAugmentedLinkElement(true); }
        }
        public LinkElementCollection AugmentedLinkElementBA
        {
            get { return GetAugmentedLinkElement(false); }
        }
        /// <summary>
        /// Copies each bidirectional element and its sub-elements with the copy constructors, then
        /// replaces every wavelength's event and previous fiber section with one direction's
        /// component. Returns null when no bidirectional measurement is set.
        /// </summary>
        private LinkElementCollection GetAugmentedLinkElement(bool fromAToB)
        {
            if (olmBidirMeasurement == null) return null;

            LinkElementCollection retVal = new LinkElementCollection();
            foreach (LinkElement linkElement in olmBidirMeasurement.LinkElements)
            {
                LinkElement upLinkElement = new LinkElement(linkElement);
                // Sub-elements are copied into the new parent's list one by one, so the copy keeps
                // the original sub-element order.
                ExtractUnidirMeasurement(linkElement, upLinkElement, fromAToB);

                retVal.Add(upLinkElement);

                foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                {
                    SubLinkElement upSubLinkElement = new SubLinkElement(subLinkElement);
                    ExtractUnidirMeasurement(subLinkElement, upSubLinkElement, fromAToB);
                    upLinkElement.SubLinkElements.Add(upSubLinkElement);
                }
            }

            return retVal;
        }
        /// <summary>
        /// For every wavelength of the bidirectional element, this finds the copy's event at that
        /// wavelength and replaces its event and previous section with the AB or BA half. The casts
        /// require each event to be a BidirectionalPhysicalEvent and each previous section to be a
        /// BidirectionalFiberSection, and the copy must hold an event for each wavelength.
        /// </summary>
        private void ExtractUnidirMeasurement(BaseLinkElement bidirLinkElement, BaseLinkElement unidirLinkElement, bool fromAToB)
        {
            foreach (OlmPhysicalEvent bidirOlmEvent in bidirLinkElement.PhysicalEvents)
            {
                OlmPhysicalEvent unidirOlmEvent = unidirLinkElement.PhysicalEvents.FindByWavelength(bidirOlmEvent.Wavelength);

                if (fromAToB)
                {
                    unidirOlmEvent.PhysicalEvent = (PhysicalEvent)((BidirectionalPhysicalEvent)bidirOlmEvent.PhysicalEvent).EventAB;

                    // An element with no previous section, such as the first element, keeps the
                    // copy's section untouched.
                    if (bidirOlmEvent.PreviousFiberSection != null)
                    {
                        unidirOlmEvent.PreviousFiberSection = (FiberSection)((BidirectionalFiberSection)bidirOlmEvent.PreviousFiberSection).EventAB;
                    }
                }
                else
                {
                    unidirOlmEvent.PhysicalEvent = (PhysicalEvent)((BidirectionalPhysicalEvent)bidirOlmEvent.PhysicalEvent).EventBA;

                    if (bidirOlmEvent.PreviousFiberSection != null)
                    {
                        unidirOlmEvent.PreviousFiberSection = (FiberSection)((BidirectionalFiberSection)bidirOlmEvent.PreviousFiberSection).EventBA;
                    }
                }
            }
        }

        public void BuildBidirectionalMeasurement(OlmMeasurement abOlmMeasurement, OlmMeasurement baOlmMeasurement)
        {
            #region - Initialize measurements per direction -

            // Both parameters shadow the fields; the later calls in this method use the
            // parameters, which refer to the same objects.
            this.abOlmMeasurement = abOlmMeasurement;
            this.baOlmMeasurement = baOlmMeasurement;

            #endregion

            // Must run first: it throws when the two sides share no wavelength or when either side
            // contains a splitter element, before anything is modified.
            CheckMeasurementsValidity();
            // Ensures both sides and their reporting traces carry opposite location directions.
            ManageMeasurementDirectionInformation();

            //Change multi pulse atribut to the rigth type in OLM events.
            OlmAnalysis.BuildMultiPulseEventAttributes(abOlmMeasurement);
            OlmAnalysis.BuildMultiPulseEventAttributes(baOlmMeasurement);

            // Span statuses are patched on the measurements' own collections before they are
            // flattened, so the flattened lists inherit the patched flags.
            PatchLinkSpan(abOlmMeasurement.LinkElements);
            PatchLinkSpan(baOlmMeasurement.LinkElements);

            abLinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(abOlmMeasurement);
            baLinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(baOlmMeasurement);

            //remove wavelenghts that are not seen in both direction.
            RemoveLonelyWavelengths(abLinkElements);
            // Both sides are reduced to the wavelengths they share, so every later pairing by
            // wavelength finds a partner on the other side.
            RemoveLonelyWavelengths(baLinkElements);

            // The agreed length is either side's length or NaN when the two differ beyond
            // tolerance; NaN aborts with an exception that carries both measured lengths.
            double linkLength = GetLinkLength();
            if (double.IsNaN(linkLength)) throw new BidirectionalAnalysisException(abOlmMeasurement.LinkLength, baOlmMeasurement.LinkLength);
            // Moves each side's link end to the agreed length and aligns per-wavelength event
            // positions, so mirroring with that length maps one end onto the other.
            CorrectEndPosition(abLinkElements, linkLength);
            CorrectEndPosition(baLinkElements, linkLength);

            // Elements flagged only as span, without start, end or send-back flags, are removed
            // from both sides before matching.
            RemoveNotOnLinkElements(abLinkElements);
            RemoveNotOnLinkElements(baLinkElements);

            #region - Initialize bidirectional measurement -

            // LinkLength must be set before the reversal below: the one-argument
            // RevertLinkElementsPositions and ComputeBidirectionalOlmPhysicalEvent both read
            // olmBidirMeasurement.LinkLength.
            olmBidirMeasurement = new OlmBidirectionalMeasurement(abOlmMeasurement, baOlmMeasurement);
            olmBidirMeasurement.DateTime = DateTime.UtcNow;
            olmBidirMeasurement.LinkLength = linkLength;

            #endregion

            // The first reversal feeds the matching step; matching inserts elements into
            // baLinkElements, so the reversed list is rebuilt immediately afterwards from the
            // enlarged B to A list.
            baRevertedLinkElements = RevertLinkElementsPositions(baLinkElements);
            MatchBidirectionalLinkElements();
            //matching modify length of element
            baRevertedLinkElements = this.RevertLinkElementsPositions(baLinkElements);

            // Pairs the now equal-length lists element by element and stores the combined elements
            // in olmBidirMeasurement.LinkElements.
            BuildBidirectionalLinkElements();

            LinkElementCollectionTools.UpdateHiddenSections(olmBidirMeasurement.LinkElements);

            //Bidirectional Results
            foreach (LinkResult abLinkResult in abOlmMeasurement.LinkResults)
            {
                // Results are produced only for wavelengths present in both sides' LinkResults.
                // Loss is the NaN-tolerant mean (AB 3.2, BA 3.6 gives 3.4; AB NaN, BA 3.6 gives
                // 3.6) and ORL is the NaN-tolerant maximum.
                LinkResult baLinkResult = baOlmMeasurement.LinkResults.FindByWavelength(abLinkResult.Wavelength);
                if (baLinkResult != null)
                {
                    BidirectionalResult bidirResult = new BidirectionalResult();
                    olmBidirMeasurement.BidirectionalResults.Add(bidirResult);

                    bidirResult.Loss = GetMeanValue(abLinkResult.Loss, baLinkResult.Loss);
                    bidirResult.LossAccuracy = Ralsanex.Otdr.Value.ValueAccuracy.Normal;
                    // A side's under-estimate flag counts only if that side's loss is a number,
                    // because a NaN loss takes no part in the mean.
                    if ((abLinkResult.UnderEstimatedLoss && !double.IsNaN(abLinkResult.Loss)) ||
                        (baLinkResult.UnderEstimatedLoss && !double.IsNaN(baLinkResult.Loss)))
                    {
                        bidirResult.LossAccuracy = Ralsanex.Otdr.Value.ValueAccuracy.UnderEstimated;
                    }

                    bidirResult.Orl = GetMaxValue(abLinkResult.Orl, baLinkResult.Orl);
                    bidirResult.OrlAccuracy = Ralsanex.Otdr.Value.ValueAccuracy.Normal;

                    bidirResult.Wavelength = abLinkResult.Wavelength;
                }
            }

            // Cumulated and average splice losses are computed on the combined elements, after the
            // per-wavelength results exist.
            BidirectionalLinkAnalysis.MeasureCumulatedLoss(olmBidirMeasurement);
            BidirectionalLinkAnalysis.MeasureAverageSpliceLoss(olmBidirMeasurement);

            // Multi-pulse attributes kept in event tags are copied into each event's multi-pulse
            // data fields, first on both inputs and then on the combined events, once all analysis
            // that reads the tags is done.
            OlmAnalysis.StoreMultiPulseAttributeInData(abOlmMeasurement);
            OlmAnalysis.StoreMultiPulseAttributeInData(baOlmMeasurement);
            StoreMultiPulseAttributeInData(olmBidirMeasurement);

            #region - Convert in relative position -
            // Positions are still absolute here; this shift makes the link start position zero.
            AdjustLinkElementPositions();
            #endregion

            // After the shift, the link end element's position is the start-to-end distance, which
            // becomes the final link length.
            LinkElementPair startElement = LinkElementCollectionTools.GetLinkEndElement(olmBidirMeasurement.LinkElements);
            olmBidirMeasurement.LinkLength = startElement.Position;

            OlmDiagnosis.CheckConnectivity(olmBidirMeasurement);

            // Runs last, after connectivity checking, and only copies threshold collections.
            AssignedBidirThresholds(olmBidirMeasurement);
        }

        /// <summary>
        /// Consults only the AB measurement's bidirectional thresholds; when there are any, the
        /// result's Bidir collection is cleared and its Otdr collection is set to a clone of them.
        /// When there are none, nothing changes.
        /// </summary>
        private void AssignedBidirThresholds(OlmBidirectionalMeasurement olmBidirMeasurement)
        {
            if (olmBidirMeasurement.MeasurementAB.Thresholds.Bidir.Count > 0)
            {
                olmBidirMeasurement.Thresholds.Bidir.Clear();
                olmBidirMeasurement.Thresholds.Otdr = (BasicThresholdCollection)olmBidirMeasurement.MeasurementAB.Thresholds.Bidir.Clone();
            }
        }

        /// <summary>
        /// First pass: walking in order, once the link end element is reached, it and every later
        /// element are shifted by the agreed length minus the end's position. Example: length
        /// 10000, end at 9980, so the end moves to 10000 and a trailing element at 10050 moves to
        /// 10070, while elements before the end stay put. Second pass: for each wavelength of the
        /// first element, event positions are shifted so that the start-to-end event distance
        /// equals the agreed length.
        /// </summary>
        private void CorrectEndPosition(LinkElementCollection linkElements, double linkLength)
        {
            double reverseDiff = 0;
            LinkElement currentStartElement = null;
            LinkElement currentEndElement = null;
            foreach (LinkElement linkElement in linkElements)
            {
                // If several elements carry a start or end flag, the last one seen wins, and
                // reverseDiff is recomputed at each end element.
                if ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                {
                    currentStartElement = linkElement;
                }
                if ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                {
                    currentEndElement = linkElement;

                    reverseDiff = linkLength - currentEndElement.Position;
                }

                if (reverseDiff != 0) linkElement.Position += reverseDiff;
            }

            // Wavelengths are taken from the first element; the start and end elements must hold
            // an event at each of them.
            LinkElement bidirStartLinkElement = linkElements[0];
            foreach (OlmPhysicalEvent olmEvent in bidirStartLinkElement.PhysicalEvents)
            {
                PhysicalEvent abLinkStartPhysicalEvent = currentStartElement.PhysicalEvents.FindByWavelength(olmEvent.Wavelength).PhysicalEvent;
                PhysicalEvent abLinkEndPhysicalEvent = currentEndElement.PhysicalEvents.FindByWavelength(olmEvent.Wavelength).PhysicalEvent;

                // Example at one wavelength: first element and its event at 0, start event at
                // 1000, end event at 11010, and length 10000. abDiff is 10 and reflExOffset is
                // 1000, so the start event moves to 0 and, after adding the offset, abDiff is 1010
                // and the end event moves to 10000.
                double abLinkLength = abLinkEndPhysicalEvent.Position - abLinkStartPhysicalEvent.Position;
                double abDiff = abLinkLength - linkLength;

                double reflExOffset = abLinkStartPhysicalEvent.Position - olmEvent.PhysicalEvent.Position + bidirStartLinkElement.Position;

                //For element eq or before link starta
                for (int i = 1; i < linkElements.Count; i++)
                {
                    LinkElement linkElement = linkElements[i];
                    OlmPhysicalEvent currentOlmEvent = linkElement.PhysicalEvents.FindByWavelength(olmEvent.Wavelength);
                    PhysicalEvent physEvent = currentOlmEvent.PhysicalEvent;

                    physEvent.Position -= reflExOffset;

                    if (linkElement == currentStartElement) break;
                }
                abDiff += reflExOffset;

                //For element eq or after link end
                for (int i = linkElements.Count - 1; i >= 0; i--)
                {
                    LinkElement linkElement = linkElements[i];
                    OlmPhysicalEvent currentOlmEvent = linkElement.PhysicalEvents.FindByWavelength(olmEvent.Wavelength);
                    PhysicalEvent physEvent = currentOlmEvent.PhysicalEvent;

                    physEvent.Position -= abDiff;

                    if (linkElement == currentEndElement) break;
                }

            }
        }


        /// <summary>
        /// Runs backwards so RemoveAt does not shift the indices still to be visited; stops before
        /// index 0, so the first element is always kept.
        /// </summary>
        private void RemoveNotOnLinkElements(LinkElementCollection linkElements)
        {
            for (int i = linkElements.Count - 1; i > 0; i--)
            {
                LinkElementStatus status = linkElements[i].Status;
                if ((status & LinkElementStatus.LinkSpan) == LinkElementStatus.LinkSpan &&
                    (status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd | LinkElementStatus.SendBack)) == 0)
                {
                    linkElements.RemoveAt(i);
                }
            }
        }

        #region - Position management -
        /// <summary>
        /// Subtracts the link start element's position from every element, from its link reports
        /// and from the measurement's link reports. Example: start at 1200, so an element at 5200
        /// moves to 4000. With no start element the shift is 0.
        /// </summary>
        internal void AdjustLinkElementPositions()
        {
            LinkElementCollection linkElements = olmBidirMeasurement.LinkElements;
            LinkElementPair startLinkElement = LinkElementCollectionTools.GetLinkStartElement(linkElements);

            double reverseDiff = 0;
            if (startLinkElement.LinkElement != null) reverseDiff = startLinkElement.LinkElement.Position;

            foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
            {
                linkElement.Position -= reverseDiff;

                foreach (LinkReport linkReport in linkElement.LinkReports)
                {
                    linkReport.Position -= reverseDiff;
                }
            }

            foreach (LinkReport linkReport in olmBidirMeasurement.LinkReports)
            {
                linkReport.Position -= reverseDiff;
            }
        }
        #endregion

        #region - Multi pulse management -
        /// <summary>
        /// For every combined event, the AB tag's attribute is converted into MultiPulseData and
        /// the BA tag's into MultiPulseDataBA, with Traces dropped from each converted copy. When a
        /// tag holds no MultiPulseEventAttribute, the field is set to null so no earlier value
        /// survives.
        /// </summary>
        internal static void StoreMultiPulseAttributeInData(OlmBidirectionalMeasurement bidirMeasurement)
        {
            foreach (BaseLinkElement linkElement in bidirMeasurement.LinkElements.GetLinkElementsEnumerator(true))
            {
                foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
                {
                    // Events that are not bidirectional are skipped and keep whatever multi-pulse
                    // data they had.
                    BidirectionalPhysicalEvent bidirEvent = olmEvent.PhysicalEvent as BidirectionalPhysicalEvent;
                    if (bidirEvent != null)
                    {
                        MultiPulseEventAttribute bidirAB = bidirEvent.EventAB.Tag as MultiPulseEventAttribute;
                        if (bidirAB != null)
                        {
                            olmEvent.MultiPulseData = bidirAB.ConvertToOlmPhysicalEventMultiPulse();
                            olmEvent.MultiPulseData.Traces = null; //free memory.
                        }
                        else
                        {
                            olmEvent.MultiPulseData = null;
                        }

                        MultiPulseEventAttribute bidirBA = bidirEvent.EventBA.Tag as MultiPulseEventAttribute;
                        if (bidirBA != null)
                        {
                            olmEvent.MultiPulseDataBA = bidirBA.ConvertToOlmPhysicalEventMultiPulse();
                            olmEvent.MultiPulseDataBA.Traces = null; //free memory.
                        }
                        else
                        {
                            olmEvent.MultiPulseDataBA = null;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Drops from every element each event whose wavelength differs from the given one by more
        /// than the tolerance; the backward loop keeps RemoveAt indices valid.
        /// </summary>
        private static void KeepOneWavelengthOnly(OlmMeasurement olmMeasurement, double wavelength)
        {
            foreach (BaseLinkElement linkElement in olmMeasurement.LinkElements.GetLinkElementsEnumerator())
            {
                for (int i = linkElement.PhysicalEvents.Count - 1; i >= 0; i--)
                {
                    if (Math.Abs(linkElement.PhysicalEvents[i].Wavelength - wavelength) > wavelengthTolerance)
                    {
                        linkElement.PhysicalEvents.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Missing FiberInformation objects are created first, so the direction can always be
        /// written.
        /// </summary>
        private void ManageMeasurementDirectionInformation()
        {
            if (abOlmMeasurement.TestMetadata.FiberInformation == null) abOlmMeasurement.TestMetadata.FiberInformation = new FiberInformation();
            if (baOlmMeasurement.TestMetadata.FiberInformation == null) baOlmMeasurement.TestMetadata.FiberInformation = new FiberInformation();

            // Both unspecified gives AB as AToB and BA as BToA. If only AB is unspecified, it
            // becomes the reverse of BA. Otherwise AB's direction wins and BA is overwritten with
            // its reverse, even when BA was already set.
            if (abOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.Unspecified &&
                baOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.Unspecified)
            {
                abOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.AToB;
                baOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.BToA;
            }
            else if (abOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.Unspecified)
            {
                abOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection = OlmAnalysis.GetReversedDirection(baOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection);
            }
            else
            {
                baOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection = OlmAnalysis.GetReversedDirection(abOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection);
            }

            // Every reporting trace is given its own measurement's final direction, whatever it
            // held before.
            foreach (SinglePulseTrace singletrace in abOlmMeasurement.ReportingTraces)
            {
                if (singletrace.TestMetadata.FiberInformation == null) singletrace.TestMetadata.FiberInformation = new FiberInformation();

                singletrace.TestMetadata.FiberInformation.LocationsDirection = abOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection;
            }

            foreach (SinglePulseTrace singletrace in baOlmMeasurement.ReportingTraces)
            {
                if (singletrace.TestMetadata.FiberInformation == null) singletrace.TestMetadata.FiberInformation = new FiberInformation();

                singletrace.TestMetadata.FiberInformation.LocationsDirection = baOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection;
            }
        }

        /// <summary>
        /// The first element's events serve as the wavelength list, and a missing wavelength is
        /// removed by index from every element. This relies on each element listing its events in
        /// the same wavelength order and on the collection being non-empty. Example: AB has 1310,
        /// 1550 and 1625, BA has 1310 and 1550, so 1625 is removed from every AB element.
        /// </summary>
        private void RemoveLonelyWavelengths(LinkElementCollection linkElements)
        {
            List<double> commonWavelengths = GetCommonWavelengths();

            // Runs backwards so removing index i does not shift the positions of wavelengths still
            // to be checked.
            for (int i = linkElements[0].PhysicalEvents.Count - 1; i >= 0; i--)
            {
                double wavelength = linkElements[0].PhysicalEvents[i].Wavelength;
                bool contained = false;

                foreach (double commonWavelength in commonWavelengths)
                {
                    if (Math.Abs(linkElements[0].PhysicalEvents[i].Wavelength - commonWavelength) < wavelengthTolerance)
                    {
                        contained = true;
                        break;
                    }
                }

                if (!contained)
                {
                    foreach (LinkElement linkElement in linkElements)
                    {
                        linkElement.PhysicalEvents.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Only an element whose status is exactly LinkStart or exactly LinkEnd, with no other
        /// flag, is passed back through SetLinkElementSpanStatus with that flag; elements with
        /// combined flags are left as they are.
        /// </summary>
        private void PatchLinkSpan(LinkElementCollection linkElements)
        {
            foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
            {
                if ((linkElement.Status == LinkElementStatus.LinkStart) ||
                    (linkElement.Status == LinkElementStatus.LinkEnd))
                {
                    OlmAnalysis.SetLinkElementSpanStatus(linkElement, linkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd));
                }
            }
        }

        /// <summary>
        /// Builds the B to A event list for matching, with a search window at the extremities. The
        /// window adds the launch offset's extremity part, AB start tolerance, BA end tolerance,
        /// half the length difference and the smaller of 800 and 1% of AB length. Example: AB
        /// 20000, BA 20040, so 20 + 200 = 220 is added; for a 100000 AB length the 1% part is
        /// capped at 800.
        /// </summary>
        private OlmPhysicalEventCollection GetRevertedBaOlmEvents()
        {
            double extremityOffset;
            double launchOffset = OlmAnalysis.GetLaunchOffset(abLinkElements, out extremityOffset);
            extremityOffset += OlmAnalysis.GetLinkStartPositionTolerance(abLinkElements);
            extremityOffset += OlmAnalysis.GetLinkEndPositionTolerance(baLinkElements);
            extremityOffset += Math.Abs(abOlmMeasurement.LinkLength - baOlmMeasurement.LinkLength) / 2 + Math.Min(800, 0.01 * abOlmMeasurement.LinkLength);

            return LinkElementCollectionTools.ConvertLinkElementCollectionToOlmEventCollection(baRevertedLinkElements, launchOffset, extremityOffset);
        }
        /// <summary>
        /// Matching returns a list parallel to baRevertedLinkElements: entry i is the AB element
        /// matched to reversed BA element i, or null when none matched. Unmatched BA elements are
        /// inserted into AB, and unmatched AB elements are mirrored into BA, so both sides end up
        /// listing the same elements.
        /// </summary>
        private void MatchBidirectionalLinkElements()
        {
            OlmPhysicalEventCollection baOlmEvents = GetRevertedBaOlmEvents();

            MultiPulseEventMatching mpEventMatching = new MultiPulseEventMatching();
            // Forces the link start and end on both sides to be paired with each other.
            mpEventMatching.EnforceLinkEndsMatch = true;
            LinkElementCollection baMatchedLinkElements = mpEventMatching.IdentifyMatchingElements(abLinkElements, baOlmEvents);

            // An alias, not a copy: insertions through currentAbElements land in abLinkElements.
            LinkElementCollection currentAbElements = abLinkElements;

            // Snapshot of the AB elements before insertion, so the second loop visits only
            // original AB elements and not the BA elements just added.
            LinkElementCollection newAbLinkElements = new LinkElementCollection();
            foreach (LinkElement abLinkElement in currentAbElements)
            {
                newAbLinkElements.Add(abLinkElement);
            }

            bool startFound = false;

            for (int i = 0; i < baMatchedLinkElements.Count; i++)
            {
                LinkElement baMatchedLinkElement = baMatchedLinkElements[i];
                LinkElement baRevertedLinkElement = baRevertedLinkElements[i];

                //deal with link start or end event.
                if ((baRevertedLinkElement.Status & LinkElementStatus.LinkStart) != 0 ||
                    (baMatchedLinkElement != null && (baMatchedLinkElement.Status & LinkElementStatus.LinkStart) != 0))
                {
                    startFound = true;
                }

                if (startFound && baMatchedLinkElement == null)
                {
                    // A clone is inserted so the reversed list, which is rebuilt later, does not
                    // share the object with the AB side.
                    LinkElement addedBaRevertedLinkElement = (LinkElement)baRevertedLinkElements[i].Clone();
                    InsertLinkElement(addedBaRevertedLinkElement, currentAbElements, abOlmMeasurement);
                }

                // The reversed BA link end is the last element considered; anything beyond it is
                // ignored.
                if ((baRevertedLinkElement.Status & LinkElementStatus.LinkEnd) != 0)
                {
                    break;
                }
            }

            // Mirrors with the agreed link length. Example: an unmatched AB element at 3500 on a
            // 10000 link is inserted into BA at 6500, with its start or end flag swapped.
            double revertedLinkLength = olmBidirMeasurement.LinkLength;
            startFound = false;
            for (int i = 0; i < newAbLinkElements.Count; i++)
            {
                LinkElement newAbLinkElement = newAbLinkElements[i];

                //deal with link start or end event.
                if ((newAbLinkElement.Status & LinkElementStatus.LinkStart) != 0)
                {
                    startFound = true;
                }

                if (startFound && !baMatchedLinkElements.Contains(newAbLinkElement))
                {
                    LinkElement firstBaElement = new LinkElement(newAbLinkElement);
                    firstBaElement.Position = revertedLinkLength - newAbLinkElement.Position;

                    LinkElement eventToInsert = firstBaElement;
                    SwapLinkExtremity(eventToInsert);

                    LinkElement insertedLinkElement = InsertLinkElement(eventToInsert, baLinkElements, baOlmMeasurement);
                }

                if ((newAbLinkElement.Status & LinkElementStatus.LinkEnd) != 0)
                {
                    break;
                }
            }

            // Both sides may now carry more than one start or end flag; this pass reduces them to
            // one pair.
            CleanSpanMultiOccurance();
        }

        /// <summary>
        /// Walks AB forward from its first link start and BA backward from its last link end in
        /// lockstep, relying on matching having given both sides the same elements in mirrored
        /// order. Only the first start pair keeps its flags and only the last end pair, and the
        /// elements between them lose their span and send-back flags.
        /// </summary>
        private void CleanSpanMultiOccurance()
        {
            //remove multiple span.
            int iLink = 0;
            // If no element has LinkStart, iLink stops at Count.
            for (; iLink < abLinkElements.Count; iLink++)
            {
                if ((abLinkElements[iLink].Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                {
                    break;
                }
            }

            int iRevert = baLinkElements.Count - 1;
            for (; iRevert >= 0; iRevert--)
            {
                if ((baLinkElements[iRevert].Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                {
                    break;
                }
            }

            //special case for link ref ex - link ref ex.
            if ((abLinkElements[iLink].Status & LinkElementStatus.LinkStart) == 0 &&
                (baLinkElements[iRevert].Status & LinkElementStatus.LinkEnd) == 0)
            {
                throw new BidirectionalAnalysisException();
            }

            LinkElement currentLinLance = null;
            LinkElement currentLinkReception = null;

            int iLinkStart = iLink;
            int iRevertStart = iRevert;

            bool first = true;
            // The first pair with an AB start or a BA end keeps its flags; every later such pair
            // has them cleared.
            for (; iLink < abLinkElements.Count && iRevert >= 0; iLink++, iRevert--)
            {
                LinkElement currentLinkElement = abLinkElements[iLink];
                LinkElement revertLinkElement = baLinkElements[iRevert];

                if ((currentLinkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart ||
                    (revertLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        OlmAnalysis.ClearLinkSpanStatus(currentLinkElement, LinkElementStatus.LinkStart);
                        OlmAnalysis.ClearLinkSpanStatus(revertLinkElement, LinkElementStatus.LinkEnd);
                    }
                }

                // Every end pair is cleared and remembered, so after the loop only the last one
                // seen gets its end flags back.
                if ((currentLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd ||
                    (revertLinkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                {
                    currentLinLance = currentLinkElement;
                    currentLinkReception = revertLinkElement;

                    OlmAnalysis.ClearLinkSpanStatus(currentLinkElement, LinkElementStatus.LinkEnd);
                    OlmAnalysis.ClearLinkSpanStatus(revertLinkElement, LinkElementStatus.LinkStart);
                }
            }

            OlmAnalysis.SetLinkElementSpanStatus(currentLinLance, LinkElementStatus.LinkEnd);
            OlmAnalysis.SetLinkElementSpanStatus(currentLinkReception, LinkElementStatus.LinkStart);


            bool linkLaunchRemoved = false;
            // linkLaunchRemoved becomes true after the start pair and false again at the AB end
            // element, so only the pairs strictly between start and end lose LinkSpan and
            // SendBack. The start and end pairs keep them.
            for (iLink = iLinkStart, iRevert = iRevertStart; iLink < abLinkElements.Count && iRevert >= 0; iLink++, iRevert--)
            {
                LinkElement currentLinkElement = abLinkElements[iLink];
                LinkElement revertLinkElement = baLinkElements[iRevert];
                linkLaunchRemoved = linkLaunchRemoved && !((currentLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd);

                if (linkLaunchRemoved)
                {
                    currentLinkElement.Status &= ~(LinkElementStatus.LinkSpan | LinkElementStatus.SendBack);
                    revertLinkElement.Status &= ~(LinkElementStatus.LinkSpan | LinkElementStatus.SendBack);
                }

                linkLaunchRemoved = linkLaunchRemoved || ((currentLinkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart);
            }
        }

        /// <summary>
        /// Counts the elements on the link from Ref Ex Start to Ref Ex End, inclusive
        /// </summary>
        private int CountElementsOnTheLink(LinkElementCollection linkElements)
        {
            // Counting begins at a LinkStart element; each later element adds one, and the first
            // LinkEnd after it is counted before stopping. Example: launch, start, s1, s2, end,
            // tail gives 4. Without a LinkEnd it counts to the collection's end.
            int retVal = 0;

            foreach(LinkElement linkElement in linkElements)
            {
                if((linkElement.Status & LinkElementStatus.LinkStart) != 0)
                {
                    retVal++;
                }
                else
                {
                    if (retVal > 0) retVal++;
                    if ((linkElement.Status & LinkElementStatus.LinkEnd) != 0) break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Pairs AB element i with reversed BA element j from the link start to the AB link end,
        /// advancing j only once the start is found. It then groups events, assigns the result to
        /// the measurement, and runs status, macrobend and cleanup steps on it.
        /// </summary>
        private void BuildBidirectionalLinkElements()
        {
            LinkElementCollection abElements = abLinkElements;

            // Fills the field read by BuildBidirectionalElement; it must be set before the pairing
            // loop.
            wavelengths = GetAllWavelengths();

            // Pairing is purely by index, so both sides must hold the same number of elements from
            // start to end; otherwise the build aborts.
            if (CountElementsOnTheLink(abElements) != CountElementsOnTheLink(baLinkElements))
            {
                throw new BidirectionalAnalysisException();
            }

            LinkElementCollection bidirLinkElements = new LinkElementCollection();

            // Positions the reversed BA index on its first link start element, so both walks start
            // at the link start.
            int indexRevertedLinkElements = 0;
            for (; indexRevertedLinkElements < baRevertedLinkElements.Count; indexRevertedLinkElements++)
            {
                if (((baRevertedLinkElements[indexRevertedLinkElements].Status & LinkElementStatus.LinkStart) != LinkElementStatus.None)) break;
            }

            GroupElementManager groupElementManager;
            MacroBendAnalysis macroBendAnalysis;

            bool startFound = false;
            LinkElement previousBidirElement = null;

            for (int indexAbLinkElements = 0;
                indexAbLinkElements < abElements.Count && indexRevertedLinkElements < baRevertedLinkElements.Count;
                indexAbLinkElements++)
            {
                LinkElement abLinkElement = abElements[indexAbLinkElements];
                if ((abLinkElement.Status & LinkElementStatus.LinkStart) != LinkElementStatus.None) startFound = true;
                LinkElement baLinkElement = baRevertedLinkElements[indexRevertedLinkElements];

                // Runs for every visited pair, including AB elements before the start, where the
                // BA index stays on the same element; repeating it on that element changes
                // nothing.
                ApplyStatusPatch(abLinkElement);
                ApplyStatusPatch(baLinkElement);

                if (startFound)
                {
                    LinkElement bidirLinkElement = BuildBidirectionalElement(abLinkElement, baLinkElement);
                    if (previousBidirElement != null)
                    {
                        bidirLinkElement.PreviousFiberSection = new OlmFiberSection();

                        // A combined position before the previous element's is re-estimated with
                        // the previous position as the lower constraint and no upper one, before
                        // the section length is taken.
                        if (bidirLinkElement.Position < previousBidirElement.Position)
                        {
                            bidirLinkElement.Position = MultiWavelengthAnalysis.FindBestConstrainedPosition(bidirLinkElement, previousBidirElement.Position, double.NaN);
                        }

                        // The section length is the gap between consecutive combined positions.
                        // Example: previous at 5000, current at 7400, so the length is 2400.
                        bidirLinkElement.PreviousFiberSection.Length = bidirLinkElement.Position - previousBidirElement.Position;
                    }

                    previousBidirElement = bidirLinkElement;

                    bidirLinkElements.Add(bidirLinkElement);

                    indexRevertedLinkElements++;
                }

                if ((abLinkElement.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.None) break;
            }

            groupElementManager = new GroupElementManager(bidirLinkElements);
            groupElementManager.GroupUnqualifiedEvents();

            // Must be assigned before UpdateLinkElementStatus and macrobend identification, which
            // work on the measurement's element list.
            olmBidirMeasurement.LinkElements = bidirLinkElements;

            UpdateLinkElementStatus(bidirLinkElements);

            macroBendAnalysis = new MacroBendAnalysis();
            macroBendAnalysis.IdentifyMacrobends(olmBidirMeasurement);

            OlmAnalysis.CleanFinalResults(bidirLinkElements, true);
        }

        /// <summary>
        /// Combines one AB element and its reversed BA partner. Changed is set if either side
        /// changed, and Hidden only if both sides are hidden. An event is built only for a
        /// wavelength present on both sides. Type and name come from UpdateLinkElementType, and the
        /// position is estimated from the combined events.
        /// </summary>
        private LinkElement BuildBidirectionalElement(LinkElement abLinkElement, LinkElement baLinkElement)
        {
            LinkElement retVal = new LinkElement();
            retVal.Status = GetBidirectionalLinkElementStatus(abLinkElement, baLinkElement);
            retVal.Changed = abLinkElement.Changed || baLinkElement.Changed;
            retVal.Hidden = abLinkElement.Hidden && baLinkElement.Hidden;

            retVal.PhysicalEvents = new OlmPhysicalEventCollection();

            foreach (double wavelength in wavelengths)
            {
                OlmPhysicalEvent abOlmPhysicalEvent = abLinkElement.PhysicalEvents.FindByWavelength(wavelength);
                OlmPhysicalEvent baOlmPhysicalEvent = baLinkElement.PhysicalEvents.FindByWavelength(wavelength);

                if (abOlmPhysicalEvent != null && baOlmPhysicalEvent != null)
                {
                    retVal.PhysicalEvents.Add(ComputeBidirectionalOlmPhysicalEvent(abOlmPhysicalEvent, baOlmPhysicalEvent));
                }
            }

            UpdateLinkElementType(abLinkElement, baLinkElement, retVal);
            retVal.Position = MultiWavelengthAnalysis.FindBestPosition(retVal);

            return retVal;
        }

        /// <summary>
        /// When any wavelength of an element has HasLaunchLevelProblem, the flag is copied to all
        /// its wavelengths, so the loss is later cleared for the whole element. Example: 1310
        /// flagged and 1550 not, so both become flagged. Elements with fewer than two events are
        /// left unchanged.
        /// </summary>
        private void ApplyStatusPatch(BaseLinkElement linkElement)
        {
            if (linkElement.PhysicalEvents.Count < 2) return;

            EventStatus status = EventStatus.None;
            foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
            {
                status |= olmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem;
            }

            foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
            {
                olmEvent.PhysicalEvent.Status |= status;
            }
        }

        /// <summary>
        /// LinkSpan, LinkStart and LinkEnd are taken from either side; AddedByUser and Deleted are
        /// taken from the AB side only.
        /// </summary>
        private LinkElementStatus GetBidirectionalLinkElementStatus(LinkElement abLinkElement, LinkElement baLinkElement)
        {
            LinkElementStatus retVal = (abLinkElement.Status | baLinkElement.Status) & (LinkElementStatus.LinkSpan | LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd);
            retVal |= abLinkElement.Status & baLinkElement.Status & (LinkElementStatus.None);
            retVal |= abLinkElement.Status & (LinkElementStatus.AddedByUser | LinkElementStatus.Deleted);

            return retVal;
        }

        /// <summary>
        /// The list ranks types by index through IndexOf: Unknown 0, Splice 1, Macrobend 3. The
        /// repeated entries at indices 2 and 4 are never returned, and a type not in the list gets
        /// -1, below all listed ones. The higher rank wins. Example: AB Splice and BA Macrobend
        /// gives BA's type and name.
        /// </summary>
        private void UpdateLinkElementType(LinkElement abLinkElement, LinkElement baLinkElement, LinkElement bidirLinkElement)
        {
            List<LinkElementType> linkElementtypes = new List<LinkElementType>(new LinkElementType[]{
                LinkElementType.Unknown, 
                LinkElementType.Splice, 
                LinkElementType.Splice, 
                LinkElementType.Macrobend, 
                LinkElementType.Unknown});

            int abIndex = linkElementtypes.IndexOf(abLinkElement.Type);
            int baIndex = linkElementtypes.IndexOf(baLinkElement.Type);

            bool useAbValue = true;
            // On a tie AB is kept unless AB has no custom name and BA has one. The type and name
            // are always taken from the same side.
            if (abIndex < baIndex || (abIndex == baIndex && string.IsNullOrEmpty(abLinkElement.CustomElementName) & !string.IsNullOrEmpty(baLinkElement.CustomElementName)))
            {
                useAbValue = false;
            }

            if (useAbValue)
            {
                bidirLinkElement.Type = abLinkElement.Type;
                bidirLinkElement.CustomElementName = abLinkElement.CustomElementName;
            }
            else
            {
                bidirLinkElement.Type = baLinkElement.Type;
                bidirLinkElement.CustomElementName = baLinkElement.CustomElementName;
            }
        }

        /// <summary>
        /// Builds a combined event that keeps both directional events. The position is taken from
        /// one side and the loss comes from ComputeBidirectionalPhysicalEventValues. Trace-level
        /// fields are set to NaN and the tag is cleared.
        /// </summary>
        private OlmPhysicalEvent ComputeBidirectionalOlmPhysicalEvent(OlmPhysicalEvent abOlmEvent, OlmPhysicalEvent baOlmEvent)
        {
            OlmPhysicalEvent retVal = new OlmPhysicalEvent();
            retVal.PhysicalEvent = new BidirectionalPhysicalEvent();

            ((BidirectionalPhysicalEvent)retVal.PhysicalEvent).EventAB = abOlmEvent.PhysicalEvent;
            ((BidirectionalPhysicalEvent)retVal.PhysicalEvent).EventBA = baOlmEvent.PhysicalEvent;

            //don't need it for bidirectional measurements
            retVal.PhysicalEvent.CurveLevel = double.NaN;
            retVal.PhysicalEvent.LocalNoise = double.NaN;
            retVal.PhysicalEvent.PeakLevel = double.NaN;
            retVal.PhysicalEvent.PeakReflectionToRbs = double.NaN;

            retVal.PhysicalEvent.Tag = null;


            // Called before the position is chosen; it may clear the loss on the input events.
            ComputeBidirectionalPhysicalEventValues(abOlmEvent.PhysicalEvent, baOlmEvent.PhysicalEvent, retVal.PhysicalEvent);

            BidirectionalFiberSection fiberSection = null;
            // A combined fiber section exists only when both sides have a previous section. Its
            // attenuation is invalid only if both are invalid, and its loss is the NaN-tolerant
            // mean.
            if (abOlmEvent.PreviousFiberSection != null && baOlmEvent.PreviousFiberSection != null)
            {
                fiberSection = new BidirectionalFiberSection();
                retVal.PreviousFiberSection = fiberSection;

                fiberSection.EventAB = abOlmEvent.PreviousFiberSection;
                fiberSection.EventBA = baOlmEvent.PreviousFiberSection;

                fiberSection.InvalidAttenuation = (abOlmEvent.PreviousFiberSection.InvalidAttenuation && baOlmEvent.PreviousFiberSection.InvalidAttenuation);
                fiberSection.Changed = abOlmEvent.PreviousFiberSection.Changed | baOlmEvent.PreviousFiberSection.Changed;

                fiberSection.Loss = GetMeanValue(abOlmEvent.PreviousFiberSection.Loss, baOlmEvent.PreviousFiberSection.Loss);
            }
            retVal.Wavelength = abOlmEvent.Wavelength;

            //update position
            if ((abOlmEvent.PositionTolerance <= baOlmEvent.PositionTolerance && (abOlmEvent.PhysicalEvent.Status & EventStatus.ExpectedPosition) == 0) ||
                (baOlmEvent.PhysicalEvent.Status & EventStatus.ExpectedPosition) != 0)
            {
                retVal.PositionTolerance = abOlmEvent.PositionTolerance;

                // AB positions are made relative to the AB link start event at the same
                // wavelength.
                double offsetPosition = GetLinkStartOlmEventPosition(abLinkElements, abOlmEvent.Wavelength);
                retVal.PhysicalEvent.CursorA = abOlmEvent.PhysicalEvent.CursorA - offsetPosition;
                retVal.PhysicalEvent.CursorB = abOlmEvent.PhysicalEvent.CursorB - offsetPosition;
                retVal.PhysicalEvent.Position = abOlmEvent.PhysicalEvent.Position - offsetPosition;
                retVal.PhysicalEvent.Length = abOlmEvent.PhysicalEvent.Length;

                // The section comes from the same side as the event unless that side's attenuation
                // is invalid, in which case the other side's section is used.
                if (fiberSection != null && !abOlmEvent.PreviousFiberSection.InvalidAttenuation)
                {
                    fiberSection.CursorA = abOlmEvent.PreviousFiberSection.CursorA - offsetPosition;
                    fiberSection.CursorB = abOlmEvent.PreviousFiberSection.CursorB - offsetPosition;
                    fiberSection.Position = abOlmEvent.PreviousFiberSection.Position - offsetPosition;
                    fiberSection.Length = abOlmEvent.PreviousFiberSection.Length;
                }
                else if (fiberSection != null)
                {
                    fiberSection.CursorA = olmBidirMeasurement.LinkLength - (baOlmEvent.PreviousFiberSection.CursorA - offsetPosition);
                    fiberSection.CursorB = olmBidirMeasurement.LinkLength - (baOlmEvent.PreviousFiberSection.CursorB - offsetPosition);
                    fiberSection.Position = olmBidirMeasurement.LinkLength - (baOlmEvent.PreviousFiberSection.Position - offsetPosition);
                    fiberSection.Length = baOlmEvent.PreviousFiberSection.Length;
                }
            }
            else
            {
                retVal.PositionTolerance = baOlmEvent.PositionTolerance;

                double offsetPosition = GetLinkStartOlmEventPosition(baLinkElements, baOlmEvent.Wavelength);
                // BA positions are mirrored. Example: length 10000, BA link start event at 200 and
                // BA event at 3200, so the position becomes 10000 - 3000 = 7000.
                retVal.PhysicalEvent.CursorA = olmBidirMeasurement.LinkLength - (baOlmEvent.PhysicalEvent.CursorA - offsetPosition);
                retVal.PhysicalEvent.CursorB = olmBidirMeasurement.LinkLength - (baOlmEvent.PhysicalEvent.CursorB - offsetPosition);
                retVal.PhysicalEvent.Position = olmBidirMeasurement.LinkLength - (baOlmEvent.PhysicalEvent.Position - offsetPosition);
                retVal.PhysicalEvent.Length = baOlmEvent.PhysicalEvent.Length;

                if (fiberSection != null && !baOlmEvent.PreviousFiberSection.InvalidAttenuation)
                {
                    fiberSection.CursorA = olmBidirMeasurement.LinkLength - (baOlmEvent.PreviousFiberSection.CursorA - offsetPosition);
                    fiberSection.CursorB = olmBidirMeasurement.LinkLength - (baOlmEvent.PreviousFiberSection.CursorB - offsetPosition);
                    fiberSection.Position = olmBidirMeasurement.LinkLength - (baOlmEvent.PreviousFiberSection.Position - offsetPosition);
                    fiberSection.Length = baOlmEvent.PreviousFiberSection.Length;
                }
                else if (fiberSection != null)
                {
                    fiberSection.CursorA = abOlmEvent.PreviousFiberSection.CursorA - offsetPosition;
                    fiberSection.CursorB = abOlmEvent.PreviousFiberSection.CursorB - offsetPosition;
                    fiberSection.Position = abOlmEvent.PreviousFiberSection.Position - offsetPosition;
                    fiberSection.Length = abOlmEvent.PreviousFiberSection.Length;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Combines one wavelength's AB and BA events into the target. Losses of events with
        /// HasLaunchLevelProblem are cleared on the inputs themselves. Then the usable side's loss
        /// is taken, or the smaller loss when both are flagged, or the mean when neither is
        /// flagged.
        /// </summary>
        internal static void ComputeBidirectionalPhysicalEventValues(PhysicalEvent abEvent, PhysicalEvent baEvent, PhysicalEvent targetBidirEvent)
        {
            targetBidirEvent.Changed = abEvent.Changed | baEvent.Changed;

            if ((abEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
            {
                abEvent.ClearLoss();
            }
            if ((baEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
            {
                baEvent.ClearLoss();
            }


            // When exactly one side is flagged, the flag is stripped from that side's status
            // before merging, so the target does not carry it; when both are flagged, the target
            // keeps it.
            if ((abEvent.Status & EventStatus.HasLaunchLevelProblem) != 0 && (baEvent.Status & EventStatus.HasLaunchLevelProblem) == 0)
            {
                targetBidirEvent.Loss = baEvent.Loss;
                targetBidirEvent.Status = (abEvent.Status & ~EventStatus.HasLaunchLevelProblem) | baEvent.Status;
            }
            else if ((abEvent.Status & EventStatus.HasLaunchLevelProblem) == 0 && (baEvent.Status & EventStatus.HasLaunchLevelProblem) != 0)
            {
                targetBidirEvent.Loss = abEvent.Loss;
                targetBidirEvent.Status = abEvent.Status | (baEvent.Status & ~EventStatus.HasLaunchLevelProblem);
            }
            else if ((abEvent.Status & EventStatus.HasLaunchLevelProblem) != 0 && (baEvent.Status & EventStatus.HasLaunchLevelProblem) != 0)
            {
                targetBidirEvent.Loss = Math.Min(abEvent.Loss, baEvent.Loss);
                targetBidirEvent.Status = abEvent.Status | baEvent.Status;
            }
            else
            {
                // Checked only when neither side is flagged: a relative difference over 50% with a
                // summed loss over 1 clears a borderline loss, AB first. Example: 0.3 and 0.9 give
                // 2 x 0.6 / 1.2 = 1.0 and a sum of 1.2, so the check applies; 0.2 and 0.5 have a
                // sum of 0.7, so they are just averaged to 0.35.
                if (2 * Math.Abs(abEvent.Loss - baEvent.Loss) / (abEvent.Loss + baEvent.Loss) > 0.5 && abEvent.Loss + baEvent.Loss > 1)
                {
                    if (EventLossValueIsBorderline(abEvent))
                    {
                        abEvent.ClearLoss();
                    }
                    else if (EventLossValueIsBorderline(baEvent))
                    {
                        baEvent.ClearLoss();
                    }
                }
                targetBidirEvent.Loss = GetMeanValue(abEvent.Loss, baEvent.Loss);
                targetBidirEvent.Status = abEvent.Status | baEvent.Status;
            }

            // Uses the NaN-tolerant maximum of the two reflectances.
            targetBidirEvent.Reflectance = GetMaxValue(abEvent.Reflectance, baEvent.Reflectance);

            targetBidirEvent.Type = GetStrongestPhysicalEventType(abEvent, baEvent);
        }

        /// <summary>
        /// Only an event at an expected position with a multi-pulse tag can be borderline; it is
        /// borderline when either neighbouring backscatter attribute is.
        /// </summary>
        private static bool EventLossValueIsBorderline(PhysicalEvent physicalEvent)
        {
            if ((physicalEvent.Status & EventStatus.ExpectedPosition) == 0) return false;
            MultiPulseEventAttribute multiPulseEvent = physicalEvent.Tag as MultiPulseEventAttribute;
            if (multiPulseEvent == null) return false;

            return RbsAttributeIsBorderline(multiPulseEvent.PreviousRbs) || RbsAttributeIsBorderline(multiPulseEvent.NextRbs);
        }
        private static bool RbsAttributeIsBorderline(RbsAttribute rbs)
        {
            // A missing attribute or fit counts as borderline. Otherwise it is borderline when a
            // mean level was used on a fit zone that is not short, or when Offset is below
            // RmsNoiseLevel plus 1. Example: offset 3.5 and noise 2.8 give 3.5 < 3.8, so it is
            // borderline.
            if( rbs == null || rbs.Lsa == null) return true;
            return (rbs.Lsa.UseMeanLevel && !rbs.Lsa.FitZoneIsShort()) || rbs.Lsa.Offset < (rbs.Lsa.RmsNoiseLevel + 1);
        }

        /// <summary>
        /// Returns the link start element's event position at the wavelength, or 0 when there is no
        /// start element or no event at that wavelength.
        /// </summary>
        private double GetLinkStartOlmEventPosition(LinkElementCollection linkElements, double wavelength)
        {
            LinkElementPair linkStart = LinkElementCollectionTools.GetLinkStartElement(linkElements);
            if (linkStart.LinkElement != null)
            {
                OlmPhysicalEvent olmEvent = linkStart.LinkElement.PhysicalEvents.FindByWavelength(wavelength);
                if (olmEvent != null) return olmEvent.PhysicalEvent.Position;
            }

            return 0;
        }

        /// <summary>
        /// A NaN on one side yields the other value, and NaN on both yields NaN. Example: 0.4 and
        /// 0.6 give 0.5; NaN and 0.6 give 0.6.
        /// </summary>
        internal static double GetMeanValue(double value1, double value2)
        {
            if (double.IsNaN(value1)) return value2;
            if (double.IsNaN(value2)) return value1;

            return (value1 + value2) / 2;
        }
        /// <summary>
        /// Same NaN rule as GetMeanValue, applied to the larger of the two values.
        /// </summary>
        internal static double GetMaxValue(double value1, double value2)
        {
            if (double.IsNaN(value1)) return value2;
            if (double.IsNaN(value2)) return value1;

            return Math.Max(value1, value2);
        }
        /// <summary>
        /// Same NaN rule as GetMeanValue, applied to the smaller of the two values.
        /// </summary>
        internal static double GetMinValue(double value1, double value2)
        {
            if (double.IsNaN(value1)) return value2;
            if (double.IsNaN(value2)) return value1;

            return Math.Min(value1, value2);
        }

        /// <summary>
        /// A later position in the list means a stronger type. Types not listed get -1 and lose to
        /// any listed type, and ties return the second event's type, which is BA in this class.
        /// Example: Connector and NegativeSplice give NegativeSplice.
        /// </summary>
        private static EventType GetStrongestPhysicalEventType(PhysicalEvent physicalEvent1, PhysicalEvent physicalEvent2)
        {
            List<EventType> eventTypes = new List<EventType>(new EventType[]{
                EventType.Connector, 
                EventType.CleanSplice, 
                EventType.Fuse, 
                EventType.ReflectiveEvent, 
                EventType.EchoInjection, 
                EventType.NegativeSplice});

            int event1Index = eventTypes.IndexOf(physicalEvent1.Type);
            int event2Index = eventTypes.IndexOf(physicalEvent2.Type);
            if (event1Index > event2Index) return physicalEvent1.Type;
            return physicalEvent2.Type;
        }

        /// <summary>
        /// Inserts an element found only on the other side. A user-added element goes through
        /// LinkAnalysis. When single-pulse traces exist, the element is measured on this side's
        /// traces and flagged ExpectedPosition. Otherwise it is inserted by position alone.
        /// </summary>
        private static LinkElement InsertLinkElement(LinkElement linkElementToInsert, LinkElementCollection linkElements, OlmMeasurement olmMeasurement)
        {
            if (OlmMeasurement.IsAddedByUserAsATag(linkElementToInsert))
            {
                return (LinkElement)(LinkAnalysis.InsertLinkElement(linkElementToInsert, -1, linkElements, null));
            }
            else if (olmMeasurement.SinglePulseTraces != null)
            {
                //In order to get an accurate loss value, measure it from the original traces.
                LinkElement realLinkElementToInsert = OlmAnalysis.InsertAndMeasureElement(linkElements, linkElementToInsert, olmMeasurement, false).LinkElement as LinkElement;
                foreach (OlmPhysicalEvent olmEvent in realLinkElementToInsert.PhysicalEvents)
                {
                    // This flag makes ComputeBidirectionalOlmPhysicalEvent prefer the other
                    // direction's position, and lets EventLossValueIsBorderline treat the loss as
                    // a candidate for clearing.
                    olmEvent.PhysicalEvent.Status |= EventStatus.ExpectedPosition;
                }

                return realLinkElementToInsert;
            }
            else
            {
                // The element goes before the first element with a greater position, so after any
                // equal ones, and is appended when none is greater. Example: positions 100, 500
                // and 900 with a new element at 500 give index 2.
                int indexToAdd = linkElements.Count;
                foreach (LinkElement linkElement in linkElements)
                {
                    if (linkElement.Position > linkElementToInsert.Position)
                    {
                        indexToAdd = linkElements.IndexOf(linkElement);
                        break;
                    }
                }

                linkElements.Insert(indexToAdd, linkElementToInsert);
                return linkElementToInsert;
            }
        }

        /// <summary>
        /// Uses the bidirectional measurement's link length, so it needs olmBidirMeasurement set
        /// and its LinkLength assigned.
        /// </summary>
        public LinkElementCollection RevertLinkElementsPositions(LinkElementCollection linkElements)
        {
            return RevertLinkElementsPositions(linkElements, olmBidirMeasurement.LinkLength, false);
        }
        /// <summary>
        /// Clones each element, mirrors its position as length minus position, swaps its start and
        /// end flags and inserts it at the front, so the order is reversed too. Example: length
        /// 10000 with elements at 0, 2500 and 10000 gives 0, 7500 and 10000. Returns null when the
        /// length is NaN.
        /// </summary>
        internal static LinkElementCollection RevertLinkElementsPositions(LinkElementCollection linkElements, double linkLength, bool forceBidirEventPosition)
        {
            if (double.IsNaN(linkLength)) return null;

            LinkElementCollection retVal = new LinkElementCollection();

            foreach (LinkElement linkElement in linkElements)
            {
                LinkElement revertedLinkElement = (LinkElement)linkElement.Clone();

                int indexLinkElement = linkElements.IndexOf(linkElement);
                if (indexLinkElement < linkElements.Count - 1)
                {
                    // After reversal, the section that followed an element now precedes it, so the
                    // next element's previous section is moved onto the clone; the last element
                    // has none.
                    RevertSection(revertedLinkElement, linkElements[indexLinkElement + 1]);
                }
                else
                {
                    ClearSection(revertedLinkElement);
                }

                if (BaseLinkElement.IsGroup(linkElement))
                {
                    revertedLinkElement.SubLinkElements.Clear();
                    // A group takes the mirrored position of its last sub-element, which comes
                    // first after reversal; the sub-elements are mirrored one by one and inserted
                    // at the front so their order reverses as well.
                    revertedLinkElement.Position = linkLength - linkElement.SubLinkElements[linkElement.SubLinkElements.Count - 1].Position;

                    if (forceBidirEventPosition) ForceBidirPhysicalEventPosition(revertedLinkElement);

                    foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                    {
                        SubLinkElement revertedSubLinkElement = (SubLinkElement)subLinkElement.Clone();

                        int indexSubElement = linkElement.SubLinkElements.IndexOf(subLinkElement);
                        if (indexSubElement < linkElement.SubLinkElements.Count - 1)
                        {
                            RevertSection(revertedSubLinkElement, linkElement.SubLinkElements[indexSubElement + 1]);
                        }
                        else
                        {
                            ClearSection(revertedSubLinkElement);
                        }

                        revertedSubLinkElement.Position = linkLength - revertedSubLinkElement.Position;
                        if (forceBidirEventPosition) ForceBidirPhysicalEventPosition(revertedSubLinkElement); 
                        SwapLinkExtremity(revertedSubLinkElement);

                        revertedLinkElement.SubLinkElements.Insert(0, revertedSubLinkElement);
                    }
                }
                else
                {
                    revertedLinkElement.Position = linkLength - linkElement.Position;
                    if (forceBidirEventPosition) ForceBidirPhysicalEventPosition(revertedLinkElement);                   
                }

                SwapLinkExtremity(revertedLinkElement);
                retVal.Insert(0, revertedLinkElement);
            }

            return retVal;
        }

        /// <summary>
        /// Sets each bidirectional event's position and CursorA to the element's position and keeps
        /// the cursor span. Example: cursors 3000 to 3040 on an element now at 6960 become 6960 to
        /// 7000.
        /// </summary>
        private static void ForceBidirPhysicalEventPosition(BaseLinkElement baseElement)
        {
            foreach (OlmPhysicalEvent olmEvent in baseElement.PhysicalEvents)
            {
                BidirectionalPhysicalEvent bidirEvent = olmEvent.PhysicalEvent as BidirectionalPhysicalEvent;
                if (bidirEvent != null)
                {
                    bidirEvent.Position = baseElement.Position;
                    double cursorDiff = Math.Abs(bidirEvent.CursorB - bidirEvent.CursorA);
                    bidirEvent.CursorA = baseElement.Position;
                    bidirEvent.CursorB = baseElement.Position + cursorDiff;
                }
            }
        }

        /// <summary>
        /// Mirrors a single element or sub-element in the same way as the collection version but
        /// never forces event positions. A sub-element takes its section from its next sibling
        /// within the group found by IdentifyElementInCollection. Returns null for a null element
        /// or a NaN length.
        /// </summary>
        internal static BaseLinkElement RevertLinkElementPosition(BaseLinkElement baseLinkElement, double linkLength, LinkElementCollection linkElements)
        {
            if (baseLinkElement == null) return null;
            if (double.IsNaN(linkLength)) return null;

            LinkElementPair pair = LinkElementPair.IdentifyElementInCollection(baseLinkElement, linkElements);

            if (BaseLinkElement.IsSub(baseLinkElement))
            {
                SubLinkElement revertedSubLinkElement = (SubLinkElement)baseLinkElement.Clone();

                int indexSubElement = pair.GroupElement.SubLinkElements.IndexOf(((SubLinkElement)baseLinkElement));
                if (indexSubElement < pair.GroupElement.SubLinkElements.Count - 1)
                {
                    RevertSection(revertedSubLinkElement, pair.GroupElement.SubLinkElements[indexSubElement + 1]);
                }
                else
                {
                    ClearSection(revertedSubLinkElement);
                }

                revertedSubLinkElement.Position = linkLength - revertedSubLinkElement.Position;
                SwapLinkExtremity(revertedSubLinkElement);

                return revertedSubLinkElement;
            }
            else
            {
                LinkElement originalLinkElement = baseLinkElement as LinkElement;

                LinkElement revertedLinkElement = (LinkElement)originalLinkElement.Clone();
                int indexLinkElement = linkElements.IndexOf(originalLinkElement);
                if (indexLinkElement < linkElements.Count - 1)
                {
                    RevertSection(revertedLinkElement, linkElements[indexLinkElement + 1]);
                }
                else
                {
                    ClearSection(revertedLinkElement);
                }

                if (BaseLinkElement.IsGroup(originalLinkElement))
                {
                    revertedLinkElement.SubLinkElements.Clear();
                    revertedLinkElement.Position = linkLength - originalLinkElement.SubLinkElements[originalLinkElement.SubLinkElements.Count - 1].Position;

                    foreach (SubLinkElement subLinkElement in originalLinkElement.SubLinkElements)
                    {
                        SubLinkElement revertedSubLinkElement = (SubLinkElement)subLinkElement.Clone();

                        int indexSubElement = originalLinkElement.SubLinkElements.IndexOf(subLinkElement);
                        if (indexSubElement < originalLinkElement.SubLinkElements.Count - 1)
                        {
                            RevertSection(revertedSubLinkElement, originalLinkElement.SubLinkElements[indexSubElement + 1]);
                        }
                        else
                        {
                            ClearSection(revertedSubLinkElement);
                        }

                        revertedSubLinkElement.Position = linkLength - revertedSubLinkElement.Position;
                        SwapLinkExtremity(revertedSubLinkElement);

                        revertedLinkElement.SubLinkElements.Insert(0, revertedSubLinkElement);
                    }
                }
                else
                {
                    revertedLinkElement.Position = linkLength - originalLinkElement.Position;
                }

                SwapLinkExtremity(revertedLinkElement);

                return revertedLinkElement;
            }
        }

        /// <summary>
        /// Both the element's section and each wavelength's section are replaced with the next
        /// element's; the next element must have an event at every wavelength of this one.
        /// </summary>
        private static void RevertSection(BaseLinkElement revertedElement, BaseLinkElement nextElement)
        {
            revertedElement.PreviousFiberSection = nextElement.PreviousFiberSection;

            foreach (OlmPhysicalEvent olmEvent in revertedElement.PhysicalEvents)
            {
                OlmPhysicalEvent nextOlmEvent = nextElement.PhysicalEvents.FindByWavelength(olmEvent.Wavelength);
                olmEvent.PreviousFiberSection = nextOlmEvent.PreviousFiberSection;
            }
        }

        /// <summary>
        /// The last element has nothing after it, so after reversal no section precedes it.
        /// </summary>
        private static void ClearSection(BaseLinkElement revertedElement)
        {
            revertedElement.PreviousFiberSection = null;

            foreach (OlmPhysicalEvent olmEvent in revertedElement.PhysicalEvents)
            {
                olmEvent.PreviousFiberSection = null;
            }
        }

        /// <summary>
        /// Swaps the previous and next backscatter attributes with their echo flags for a reversed
        /// direction. It then clears the single-pulse next fit and trace and turns off their use,
        /// so NextRbsSinglePulse must exist.
        /// </summary>
        private void RevertEventAttributes(LinkElement linkElement)
        {
            foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
            {
                MultiPulseEventAttribute multipulseAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (multipulseAttribute != null)
                {
                    RbsAttribute tmpRbs = multipulseAttribute.PreviousRbs;
                    bool tmpRbsIsEcho = multipulseAttribute.PreviousRbsIsEcho;

                    multipulseAttribute.PreviousRbs = multipulseAttribute.NextRbs;
                    multipulseAttribute.PreviousRbsIsEcho = multipulseAttribute.NextRbsIsEcho;

                    multipulseAttribute.NextRbs = tmpRbs;
                    multipulseAttribute.NextRbsIsEcho = tmpRbsIsEcho;

                    multipulseAttribute.NextRbsSinglePulse.Lsa = null;
                    multipulseAttribute.NextRbsSinglePulse.Trace = null;
                    multipulseAttribute.UseSinglePulseNextRbsForMeasurement = false;
                }
            }
        }
        /// <summary>
        /// Both tests read the status captured before any change, so an element that had only
        /// LinkStart is not swapped back by the second test after gaining LinkEnd.
        /// </summary>
        private static void SwapLinkExtremity(BaseLinkElement element)
        {
            LinkElementStatus status = element.Status;
            if ((status & LinkElementStatus.LinkStart) != LinkElementStatus.None)
            {
                OlmAnalysis.ClearLinkSpanStatus(element, LinkElementStatus.LinkStart);
                OlmAnalysis.SetLinkElementSpanStatus(element, LinkElementStatus.LinkEnd);
            }
            if ((status & LinkElementStatus.LinkEnd) != LinkElementStatus.None)
            {
                OlmAnalysis.ClearLinkSpanStatus(element, LinkElementStatus.LinkEnd);
                OlmAnalysis.SetLinkElementSpanStatus(element, LinkElementStatus.LinkStart);
            }
        }

        private void CheckMeasurementsValidity()
        {
            // With no common wavelength the exception carries both sides' wavelength lists; with a
            // splitter on either side it carries the splitter's type.
            List<double> commonWavelengths = GetCommonWavelengths();
            if (commonWavelengths.Count == 0)
            {
                throw new BidirectionalAnalysisException(
                    LinkAnalysis.GetAnalysedWavelengths(abOlmMeasurement.LinkElements).ToArray(),
                    LinkAnalysis.GetAnalysedWavelengths(baOlmMeasurement.LinkElements).ToArray());
            }

            LinkElementType pOnType = IsPONMeasurement(abOlmMeasurement);
            if (pOnType != LinkElementType.Unknown)
            {
                throw new BidirectionalAnalysisException(pOnType);
            }

            pOnType = IsPONMeasurement(baOlmMeasurement);
            if (pOnType != LinkElementType.Unknown)
            {
                throw new BidirectionalAnalysisException(pOnType);
            }
        }

        /// <summary>
        /// Expected elements are checked before measured ones; Unknown means no splitter was found.
        /// </summary>
        private static LinkElementType IsPONMeasurement(OlmMeasurement olmMeasurement)
        {
            LinkElementType retVal = ContainsSplitter(olmMeasurement.ExpectedLinkElements);
            if (retVal != LinkElementType.Unknown) return retVal;

            retVal = ContainsSplitter(olmMeasurement.LinkElements);
            return retVal;
        }

        /// <summary>
        /// Returns the type of the first splitter element found, or Unknown when there is none.
        /// </summary>
        private static LinkElementType ContainsSplitter(LinkElementCollection linkElements)
        {
            foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
            {
                if (OlmAnalysis.IsSplitterType(linkElement))
                {
                    return linkElement.Type;
                }
            }

            return LinkElementType.Unknown;
        }

        /// <summary>
        /// Intersects the analysed wavelengths pairwise within the tolerance and keeps AB's value;
        /// an AB wavelength is added once for each BA wavelength that falls within the tolerance.
        /// </summary>
        private List<double> GetCommonWavelengths()
        {
            List<double> abWavelengths = LinkAnalysis.GetAnalysedWavelengths(abOlmMeasurement.LinkElements);
            List<double> baWavelengths = LinkAnalysis.GetAnalysedWavelengths(baOlmMeasurement.LinkElements);

            List<double> retVal = new List<double>();

            foreach (double abWavelength in abWavelengths)
            {
                foreach (double baWavelength in baWavelengths)
                {
                    if (Math.Abs(abWavelength - baWavelength) < wavelengthTolerance)
                    {
                        retVal.Add(abWavelength);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Applies the same pairwise intersection to an existing bidirectional measurement's two
        /// sides and returns the wavelengths as an array.
        /// </summary>
        public static double[] GetUsedWavelengths(OlmBidirectionalMeasurement olmBidirectionalMeasurement)
        {
            List<double> abWavelengths = LinkAnalysis.GetAnalysedWavelengths(olmBidirectionalMeasurement.MeasurementAB.LinkElements);
            List<double> baWavelengths = LinkAnalysis.GetAnalysedWavelengths(olmBidirectionalMeasurement.MeasurementBA.LinkElements);

            List<double> retVal = new List<double>();

            foreach (double abWavelength in abWavelengths)
            {
                foreach (double baWavelength in baWavelengths)
                {
                    if (Math.Abs(abWavelength - baWavelength) < wavelengthTolerance)
                    {
                        retVal.Add(abWavelength);
                    }
                }
            }

            return retVal.ToArray();
        }
        /// <summary>
        /// Union of both sides' wavelengths, with AB's in its order first followed by BA
        /// wavelengths not already within tolerance.
        /// </summary>
        private List<double> GetAllWavelengths()
        {
            List<double> retVal = new List<double>();

            AddWavelengthsToList(retVal, abOlmMeasurement.LinkElements);
            AddWavelengthsToList(retVal, baOlmMeasurement.LinkElements);

            return retVal;
        }

        /// <summary>
        /// The parameter shadows the field of the same name; the list passed in is the one that
        /// grows.
        /// </summary>
        private void AddWavelengthsToList(List<double> wavelengths, LinkElementCollection linkElements)
        {
            List<double> additionnalWavelengths = LinkAnalysis.GetAnalysedWavelengths(linkElements);
            foreach (double wavelength in additionnalWavelengths)
            {
                bool contained = false;
                foreach (double containedWavelength in wavelengths)
                {
                    if (Math.Abs(wavelength - containedWavelength) < wavelengthTolerance)
                    {
                        contained = true;
                        break;
                    }
                }

                if (!contained) wavelengths.Add(wavelength);
            }
        }

        /// <summary>
        /// Chooses the agreed length from the two measured lengths and their equipment tolerances.
        /// Example with AB 10000 at tolerance 5 and BA at tolerance 10: BA 10003 gives 10000
        /// (within the smaller tolerance, so the more precise side's length); BA 10012 gives 10012
        /// (within the sum, so the longer); BA 10100 gives 10100 (within 15 plus 1% of 10100); BA
        /// 10200 gives NaN.
        /// </summary>
        private double GetLinkLength()
        {
            double linkLengthDiff = Math.Abs(abOlmMeasurement.LinkLength - baOlmMeasurement.LinkLength);

            double abEquipmentTolerance = OlmAnalysis.GetLinkLengthTolerance(abOlmMeasurement);
            double baEquipmentTolerance = OlmAnalysis.GetLinkLengthTolerance(baOlmMeasurement);

            if (linkLengthDiff < abEquipmentTolerance + baEquipmentTolerance)
            {
                // When the tolerances are equal, BA's length is returned.
                if (linkLengthDiff < Math.Min(abEquipmentTolerance, baEquipmentTolerance))
                    return (abEquipmentTolerance < baEquipmentTolerance ? abOlmMeasurement.LinkLength : baOlmMeasurement.LinkLength);
                else
                    return Math.Max(abOlmMeasurement.LinkLength, baOlmMeasurement.LinkLength);
            }

            double minLinkLength = Math.Max(abOlmMeasurement.LinkLength, baOlmMeasurement.LinkLength);
            if (linkLengthDiff < abEquipmentTolerance + baEquipmentTolerance + minLinkLength * 0.01) return minLinkLength;

            return double.NaN;
        }

        /// <summary>
        /// Clears HasLaunchLevelProblem from every combined event, since its effect on losses was
        /// already applied when the events were combined. It then flags the last element, and its
        /// last sub-element if any, as SendBack.
        /// </summary>
        private void UpdateLinkElementStatus(LinkElementCollection bidirLinkElements)
        {
            foreach (BaseLinkElement linkElement in bidirLinkElements.GetLinkElementsEnumerator())
            {
                foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
                {
                    olmEvent.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
                }
            }

            if (bidirLinkElements.Count > 0)
            {
                LinkElement lastLinkElement = bidirLinkElements[bidirLinkElements.Count - 1];
                lastLinkElement.Status |= LinkElementStatus.SendBack;
                if (lastLinkElement.SubLinkElements.Count > 0)
                {
                    SubLinkElement lastSubLinkElement = lastLinkElement.SubLinkElements[lastLinkElement.SubLinkElements.Count - 1];
                    lastSubLinkElement.Status = lastSubLinkElement.Status | LinkElementStatus.SendBack;
                }
            }
        }
    }
}
