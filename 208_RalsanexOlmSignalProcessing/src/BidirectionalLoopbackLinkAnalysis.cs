/*
 * Turns one bidirectional loopback measurement into two bidirectional link measurements: link
 * start to loop start, and loop end to link end. Callers first mark the loop ends with
 * SetElementAsLoopStart and SetElementAsLoopEnd, which check element rank and type, and may set a
 * loop length. They then call SplitLoopbackMeasurement. The parameterless split clones the stored
 * measurement twice and trims each clone with UpdateSplittedMeasurement. It then mirrors the
 * second clone so its events read in the opposite direction. The two-measurement overload instead
 * splits AB and BA separately with LoopbackLinkAnalysis and pairs the halves crosswise. Both
 * splits write into the shared extractedOlmMeasurements collection.
 */
using System;
using Otdr=Ralsanex.Otdr;
using SignalProcessing=Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr;
using Kernos = Ralsanex.Kernos.Optical;

namespace Ralsanex.Olm.SignalProcessing {
	/// <summary>
	/// Splits a bidirectional loopback measurement into two bidirectional link measurements.
	/// </summary>
	public class BidirectionalLoopbackLinkAnalysis{

        /// <summary>
        /// The measurement that is flagged and split. It is null after the parameterless
        /// constructor until LoopbackMeasurement is set, and the flagging, loop-length and
        /// parameterless split members all read it, so it must be set before they are called.
        /// </summary>
        private OlmBidirectionalMeasurement loopbackMeasurement;
        /// <summary>
        /// Created once and returned by reference from both split methods, so a caller holding it
        /// sees later changes. The parameterless split clears it first; the two-measurement split
        /// only appends.
        /// </summary>
        private OlmBidirectionalMeasurementCollection extractedOlmMeasurements; // ext. OLM meas. Used when analysis is performed
        /// <summary>
        /// When true, each split method first strips LoopStart and LoopEnd from the elements it is
        /// given before doing anything else.
        /// </summary>
        private bool clearLoopStatusOnAnalysis;

        /// <summary>
        /// Constructor without arguments.
        /// </summary>
        public BidirectionalLoopbackLinkAnalysis() {
            // Defaults are an empty output collection and existing loop flags left in place.
            extractedOlmMeasurements = new OlmBidirectionalMeasurementCollection();
            clearLoopStatusOnAnalysis = false;
        }

        /// <summary>
        /// Constructor used to create a BidirectionalLoopbackLinkAnalysis for a loopback measurement
        /// </summary>
        /// <param name="olmMeasurement"></param>
        public BidirectionalLoopbackLinkAnalysis(OlmBidirectionalMeasurement olmMeasurement)
            : this(){
            // Chaining to the parameterless constructor means the output collection already exists
            // when this check runs.
            if (olmMeasurement == null) {
                throw new ArgumentNullException("measurement");
            }

            loopbackMeasurement = olmMeasurement;

        }

        /// <summary>
        /// Replacing the measurement does not clear results already extracted from the previous
        /// one.
        /// </summary>
        public OlmBidirectionalMeasurement LoopbackMeasurement {
            get {
                return loopbackMeasurement;
            }
            set {
                loopbackMeasurement = value;
            }
        }

        public OlmBidirectionalMeasurementCollection ExtractedOlmMeasurement {
            get {
                return extractedOlmMeasurements;
            }
        }

        // Clear the status of the LinkElements found in the OlmMeasurement
        // true if iterative operations are performed on the same LinkElementCollection.
        public bool ClearLoopStatusOnAnalysis {
            get {
                return clearLoopStatusOnAnalysis;
            }
            set {
                clearLoopStatusOnAnalysis = value;
            }
        }


        /// <summary>
        /// Verify if BidirectionalLoopbackLinkAnalysis is allowed
        /// </summary>
        /// <returns></returns>
        public bool IsAllowed(OlmMeasurement olmMeasurement) {
            // Throws on null rather than returning false; the answer comes entirely from a
            // temporary LoopbackLinkAnalysis and uses no state of this instance.
            if (olmMeasurement == null) {
                throw new ArgumentNullException("OlmMeasurement");
            }
            LoopbackLinkAnalysis loopbackLinkAnalysis = new LoopbackLinkAnalysis(olmMeasurement);
            return loopbackLinkAnalysis.IsAllowed();
        }


        /// <summary>
        /// Check if linkElement could be set as loop start
        /// </summary>
        /// <param name="linkElement"></param>
        /// <returns></returns>
        public bool CanSetElementAsLoopStart(BaseLinkElement linkElement) {
            // The shared checks throw for a null or foreign element and return false for the other
            // structural reasons.
            if (CanSetElementAsLoopStartOrEnd(linkElement) == false) {
                return false;
            }

            // Only an existing loop end can veto the candidate; with no loop end flagged, any
            // element that passed the shared checks is accepted.
            LinkElementPair loopEndPair = LinkElementCollectionTools.GetElementByStatus(loopbackMeasurement.LinkElements, LinkElementStatus.LoopEnd);

            if (loopEndPair.LinkElement != null) {
                int loopEndRank = LinkElementCollectionTools.GetBaseElementRank(loopEndPair.LinkElement, loopbackMeasurement.LinkElements);
                int elementRank = LinkElementCollectionTools.GetBaseElementRank(linkElement, loopbackMeasurement.LinkElements);
                // Ranks are positions in the collection, so a start may sit at or before the end
                // but not after it. Example: loop end at rank 3 gives candidate rank 5 false and
                // rank 3 true.
                if (loopEndRank < elementRank) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Check if linkElement could be set as loop end
        /// </summary>
        /// <param name="linkElement"></param>
        /// <returns></returns>
        public bool CanSetElementAsLoopEnd(BaseLinkElement linkElement) {
            // Mirror of the loop start check, with the same exceptions from the shared checks.
            if (CanSetElementAsLoopStartOrEnd(linkElement) == false) {
                return false;
            }


            LinkElementPair loopStartPair = LinkElementCollectionTools.GetElementByStatus(loopbackMeasurement.LinkElements, LinkElementStatus.LoopStart);

            if (loopStartPair.LinkElement != null) {
                int loopStartRank = LinkElementCollectionTools.GetBaseElementRank(loopStartPair.LinkElement, loopbackMeasurement.LinkElements);
                int elementRank = LinkElementCollectionTools.GetBaseElementRank(linkElement, loopbackMeasurement.LinkElements);
                // The start must not lie after the candidate end. Example: loop start at rank 4
                // gives candidate rank 2 false and rank 4 or more true.
                if (loopStartRank > elementRank) {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// SetElementAsLoopStart
        /// </summary>
        /// <param name="linkElement"></param>
        public void SetElementAsLoopStart(BaseLinkElement linkElement) {
            // Unlike the Can method, this turns a refusal into an exception, so callers needing a
            // soft answer should query first. Clearing the old LoopStart before OR-ing in the new
            // one keeps a single loop start in the collection.
            if (CanSetElementAsLoopStart(linkElement) == false) {
                throw new ArgumentException("Element cannot be set as a loop start");
            }

            // Clear previous user flags
            OlmAnalysis.ClearStatus(loopbackMeasurement.LinkElements, LinkElementStatus.LoopStart, Otdr.EventStatus.None);

            // Set the new flag
            linkElement.Status |= LinkElementStatus.LoopStart;

        }

        /// <summary>
        /// SetElementAsLoopEnd
        /// </summary>
        /// <param name="linkElement"></param>
        public void SetElementAsLoopEnd(BaseLinkElement linkElement) {
            // Same pattern as for the loop start: refusal throws, then the previous LoopEnd flag
            // is cleared so only one element carries it.
            if (CanSetElementAsLoopEnd(linkElement) == false) {
                throw new ArgumentException("Element cannot be set as a loop end");
            }

            // Clear previous user flags
            OlmAnalysis.ClearStatus(loopbackMeasurement.LinkElements, LinkElementStatus.LoopEnd, Otdr.EventStatus.None);

            // Set the new flag
            linkElement.Status |= LinkElementStatus.LoopEnd;
        }

        /// <summary>
        /// Clear loop end / loop start pointers
        /// </summary>
        /// <param name="linkElements"></param>
        public static void ClearLoop(LinkElementCollection linkElements) {
            // Static, so it works on any collection, including the caller's measurements in the
            // two-measurement split. AND-ing with the complement removes only the two loop bits
            // and leaves every other status bit as it was.
            foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator()) {
                linkElement.Status &= ~LinkElementStatus.LoopEnd;
                linkElement.Status &= ~LinkElementStatus.LoopStart;
            }
        }

        /// <summary>
        /// SetLoopLength
        /// </summary>
        public void SetLoopLength(double length) {
            // Validation runs first, so on failure neither direction is touched; on success both
            // directions get the same value.
            CheckLoopLength(length);

            this.loopbackMeasurement.MeasurementAB.LoopLength = length;
            this.loopbackMeasurement.MeasurementBA.LoopLength = length;
        }

        #region private methods

        /// <summary>
        /// Throws exception of intended loop length is greater than link length
        /// </summary>
        /// <param name="length"></param>
        private void CheckLoopLength(double length) {
            // Checks run in order: sign, link length defined, then upper bound. Zero passes, and a
            // length equal to the link length is accepted. Example: link 10000 accepts 10000 and
            // throws for 10000.5.
            if(length < 0)
            {
                throw new ArgumentOutOfRangeException("Loop length must be positive.");
            }

            // Any comparison with NaN is false, so without this check the upper-bound test below
            // could never fire for an undefined link length.
            if(double.IsNaN(this.loopbackMeasurement.LinkLength))
            {
                throw new InvalidOperationException("Link length is not defined.");
            }

            if (length > this.loopbackMeasurement.LinkLength)
            {
                throw new ArgumentOutOfRangeException("Loop length must be shorter than link length.");
            }
        }

        /// <summary>
        /// Throws exception of intended loop length is greater than link length
        /// </summary>
        /// <param name="length"></param>
        private void CheckLoopLength(OlmMeasurement measurementAB, OlmMeasurement measurementBA, double length)
        {
            // This overload checks the caller's two measurements instead of the stored one.
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("Loop length must be positive.");
            }

            // NaN would slip past the sign test above, because comparisons with NaN are false, so
            // it is caught explicitly here.
            if (double.IsNaN(length))
            {
                throw new InvalidOperationException("Loop length is not defined.");
            }

            // The loop must fit inside both directions, so the shorter link length is the bound.
            // Example: AB 12000 and BA 11950 make 11980 throw.
            if (length > measurementAB.LinkLength || length > measurementBA.LinkLength)
            {
                throw new ArgumentOutOfRangeException("Loop length must be shorter than link length.");
            }
        }

        /// <summary>
        /// Check if linkElement could be set as loop start or loop end
        /// </summary>
        /// <param name="linkElement"></param>
        private bool CanSetElementAsLoopStartOrEnd(BaseLinkElement linkElement)
        {
            // Programming errors (null, or an element not from this collection) throw. Every other
            // disqualifying condition returns false so the method can serve as a query.
            if (linkElement == null)
            {
                throw new ArgumentNullException("linkElement");
            }

            if(!LinkAnalysis.IsInsideCollection(linkElement, loopbackMeasurement.LinkElements))
            {
                throw new ArgumentException("The linkElement object does not belong to the link element collection. The linkElement must be a reference to one of the collection items.");
            }

            // An empty collection has nothing to flag.
            if (loopbackMeasurement.LinkElements.Count == 0)
            {
                return false;
            }

            // LoopbackExtract is set on each piece that UpdateSplittedMeasurement produces, so a
            // measurement that is already the result of a split cannot be looped again.
            if (loopbackMeasurement.MeasurementAB.LoopbackExtract || loopbackMeasurement.MeasurementBA.LoopbackExtract)
            {
                return false;
            }

            // A loop can only be placed on a link that has a flagged link start.
            LinkElementPair linkStartElement = LinkElementCollectionTools.GetLinkStartElement(loopbackMeasurement.LinkElements);
            if (linkStartElement.LinkElement == null)
            {
                return false;
            }

            // Elements outside the link start to link end span are refused.
            if (!LoopbackLinkAnalysis.IsLinkElementBetweenLinkStartAndLinkEnd(linkElement, loopbackMeasurement.LinkElements))
            {
                return false;
            }

            // Splitter-type elements and TCEvent elements can never bound the loop.
            if (OlmAnalysis.IsSplitterType(linkElement) || (linkElement.Type == LinkElementType.TCEvent))
            {
                return false;
            }

            return true;
        }
        #endregion


        /// <summary>
        /// SplitLoopbackMeasurement: cannot be processed in an analysis queue because several olmMeasurements are generated
        /// </summary>
        /// <returns>collection of two OlmMeasurements: the AB part is the OlmMeasurement before the loop end</returns>
        public OlmBidirectionalMeasurementCollection SplitLoopbackMeasurement(OlmMeasurement measurementAB, OlmMeasurement measurementBA, double loopLength) {
            // Works only on the two arguments and never reads the stored loopbackMeasurement.
            if (measurementAB == null)
            {
                throw new ArgumentNullException("measurementAB");
            }

            if (measurementBA == null)
            {
                throw new ArgumentNullException("measurementBA");
            }


            // The flags are cleared on the caller's own objects, before cloning, so the caller
            // sees this change.
            if (clearLoopStatusOnAnalysis)
            {
                // Clear previous loop flags
                BidirectionalLoopbackLinkAnalysis.ClearLoop(measurementAB.LinkElements);
                BidirectionalLoopbackLinkAnalysis.ClearLoop(measurementBA.LinkElements);
            }

            CheckLoopLength(measurementAB, measurementBA, loopLength);
            // The loop length is written to the caller's originals after validation and before
            // cloning, so the clones carry it too.
            measurementAB.LoopLength = loopLength;
            measurementBA.LoopLength = loopLength;

            // From here on, element removal, attribute building and direction fixes apply only to
            // the copies.
            measurementAB = (OlmMeasurement)measurementAB.Clone();
            measurementBA = (OlmMeasurement)measurementBA.Clone();

            // User-added elements are dropped before the multi-pulse attributes are built, so they
            // take no part in what follows.
            RemoveElementsAddedByUser(measurementAB);
            RemoveElementsAddedByUser(measurementBA);


            OlmAnalysis.BuildMultiPulseEventAttributes(measurementAB);
            OlmAnalysis.BuildMultiPulseEventAttributes(measurementBA);

            LinkElementPair loopStartMeasurementAB;
            LinkElementPair loopEndMeasurementAB;
            // Loop identification runs on each copy before either copy is split.
            LoopbackLinkAnalysis.IdentifyLoop(measurementAB, out loopStartMeasurementAB, out loopEndMeasurementAB);
            LinkElementPair loopStartMeasurementBA;
            LinkElementPair loopEndMeasurementBA;
            LoopbackLinkAnalysis.IdentifyLoop(measurementBA, out loopStartMeasurementBA, out loopEndMeasurementBA);

            // Both copies and their reporting traces must agree on locations direction before the
            // halves are paired.
            ManageMeasurementDirectionInformation(measurementAB, measurementBA);

            LoopbackLinkAnalysis singleLinkLoopbackAnalysis = new LoopbackLinkAnalysis(measurementAB);

            // A single analyzer is reused. The AB results are copied into a separate collection
            // before the analyzer is pointed at BA, while the BA results below are kept by
            // reference.
            singleLinkLoopbackAnalysis.SplitLoopbackMeasurement();
            OlmMeasurementCollection olmMeasurementCollectionIteration0 = new OlmMeasurementCollection();
            foreach (OlmMeasurement olmMeasurement in singleLinkLoopbackAnalysis.ExtractedOlmMeasurements) {
                olmMeasurementCollectionIteration0.Add(olmMeasurement);
            }

            singleLinkLoopbackAnalysis.OlmMeasurement = measurementBA;
            singleLinkLoopbackAnalysis.SplitLoopbackMeasurement();
            OlmMeasurementCollection olmMeasurementCollectionIteration1 = singleLinkLoopbackAnalysis.ExtractedOlmMeasurements;

            BidirectionalAnalysis bidirAnalysis = new BidirectionalAnalysis();
            // Pairing is crosswise: AB's first part with BA's second part, then BA's first part
            // with AB's second part. Each split must therefore yield at least two measurements.
            bidirAnalysis.BuildBidirectionalMeasurement(olmMeasurementCollectionIteration0[0], olmMeasurementCollectionIteration1[1]);
            // OlmBidirMeasurement is read immediately after each build, before the next build
            // call.
            extractedOlmMeasurements.Add(bidirAnalysis.OlmBidirMeasurement);

            bidirAnalysis.BuildBidirectionalMeasurement(olmMeasurementCollectionIteration1[0], olmMeasurementCollectionIteration0[1]);
            extractedOlmMeasurements.Add(bidirAnalysis.OlmBidirMeasurement);

            return this.extractedOlmMeasurements;
        }

        /// <summary>
        /// Removes interpolated/added events from the link
        /// </summary>
        /// <param name="olmMeasurement"></param>
        void RemoveElementsAddedByUser(OlmMeasurement olmMeasurement) {

            // Walking backwards keeps the indices still to be visited valid after RemoveAt.
            // Example: with 5 elements, removing index 3 leaves indices 0 to 2 unchanged.
            for (int i = olmMeasurement.LinkElements.Count - 1; i >= 0; --i) {
                if ((olmMeasurement.LinkElements[i].Status & LinkElementStatus.AddedByUser) != 0) {
                    olmMeasurement.LinkElements.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// SplitLoopbackMeasurement: cannot be processed in an analysis queue because several olmMeasurements are generated
        /// </summary>
        /// <returns>collection of two OlmMeasurements: the AB part is the OlmMeasurement before the loop end</returns>
        public OlmBidirectionalMeasurementCollection SplitLoopbackMeasurement() {
            // Cleared before validation, so a failed call leaves an empty result rather than stale
            // pieces.
            extractedOlmMeasurements.Clear();
            if (loopbackMeasurement == null) {
                throw new ArgumentNullException("LoopbackMeasurement");
            }

            // Refuses a measurement that is itself a split piece.
            if (loopbackMeasurement.MeasurementAB.LoopbackExtract || loopbackMeasurement.MeasurementBA.LoopbackExtract) {
                throw new ArgumentException("Measurement has already been processed as a loopback measurement.");
            }

            LinkElementCollection linkElements = loopbackMeasurement.LinkElements;

            if (clearLoopStatusOnAnalysis) {
                // Clear previous loop flags
                BidirectionalLoopbackLinkAnalysis.ClearLoop(linkElements);
            }

            LinkElementPair loopStart = LinkElementCollectionTools.GetElementByStatus(linkElements, LinkElementStatus.LoopStart);
            LinkElementPair loopEnd = LinkElementCollectionTools.GetElementByStatus(linkElements, LinkElementStatus.LoopEnd);

            // Both flags must be present; the flagging methods above are the way to set them.
            if (loopStart.LinkElement == null || loopEnd.LinkElement == null) {
                throw new NotSupportedException("Loop start and loop end must be defined.");
            }


            // The attributes are built on the source before both clones are taken from it.
            OlmAnalysis.BuildMultiPulseEventAttributes(loopbackMeasurement);

            // Added before it is updated; the collection holds the reference, so the trimming
            // below shows in the result. This piece keeps link start through loop start.
            OlmBidirectionalMeasurement firstSplittedMeasurement = (OlmBidirectionalMeasurement)loopbackMeasurement.Clone();
            extractedOlmMeasurements.Add(firstSplittedMeasurement);
            
            UpdateSplittedMeasurement(firstSplittedMeasurement,
                LinkElementStatus.LinkStart, LinkElementStatus.LoopStart);


            LinkElement firstSplittedMeasurementLastElement = firstSplittedMeasurement.LinkElements[firstSplittedMeasurement.LinkElements.Count - 1];
            firstSplittedMeasurementLastElement.Status = firstSplittedMeasurementLastElement.Status | LinkElementStatus.None;

            // Diagnosis runs on the trimmed piece, after its link start and end have been
            // reassigned.
            OlmDiagnosis.ApplyLoopRelatedDiagnosis(firstSplittedMeasurement);

            // The second piece is cloned from the untouched source, not from the first piece, and
            // keeps loop end through link end.
            OlmBidirectionalMeasurement loopbackSplittedMeasurement = (OlmBidirectionalMeasurement)loopbackMeasurement.Clone();
            extractedOlmMeasurements.Add(loopbackSplittedMeasurement);
            UpdateSplittedMeasurement(loopbackSplittedMeasurement,
                LinkElementStatus.LoopEnd, LinkElementStatus.LinkEnd);

            OlmDiagnosis.ApplyLoopRelatedDiagnosis(loopbackSplittedMeasurement);
            // Mirroring uses the source's full link length, not the piece's new length, and
            // happens after diagnosis.
            RevertLink(loopbackSplittedMeasurement, loopbackMeasurement.LinkLength);


            LinkElement loopbackSplittedMeasurementLastElement = loopbackSplittedMeasurement.LinkElements[loopbackSplittedMeasurement.LinkElements.Count - 1];
            loopbackSplittedMeasurementLastElement.Status = loopbackSplittedMeasurementLastElement.Status | LinkElementStatus.None;

            return this.extractedOlmMeasurements;
        }


        private void RevertLink(OlmBidirectionalMeasurement linkMeasurement, double linkLength) {
            // The new collection from RevertLinkElementsPositions replaces the old one. The event
            // swap below then runs on the reverted elements.
            linkMeasurement.LinkElements = BidirectionalAnalysis.RevertLinkElementsPositions(linkMeasurement.LinkElements, linkLength, true);

            //Inverse events in loopback measurement
            foreach (BaseLinkElement linkElement in linkMeasurement.LinkElements.GetLinkElementsEnumerator()) {
                foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents) {
                    BidirectionalPhysicalEvent olmBidirPhysEvent = olmPhysicalEvent.PhysicalEvent as BidirectionalPhysicalEvent;
                    // Only bidirectional events are swapped. Their AB and BA events and the
                    // matching multi-pulse data are exchanged together, so the labels keep
                    // pointing at the same measured data after the reversal.
                    if (olmBidirPhysEvent != null) {
                        Otdr.Event tempEvent = olmBidirPhysEvent.EventAB;
                        olmBidirPhysEvent.EventAB = olmBidirPhysEvent.EventBA;
                        olmBidirPhysEvent.EventBA = tempEvent;

                        OlmPhysicalEvent.MultiPulse multiPulseData = olmPhysicalEvent.MultiPulseData;
                        olmPhysicalEvent.MultiPulseData = olmPhysicalEvent.MultiPulseDataBA;
                        olmPhysicalEvent.MultiPulseDataBA = multiPulseData;
                        
                    }
                }
            }

        }


        /// <summary>
        /// UpdateSplittedMeasurement
        /// </summary>
        /// <param name="olmBidirMeasurement"></param>
        /// <param name="startStatus"></param>
        /// <param name="endStatus"></param>
        private void UpdateSplittedMeasurement(OlmBidirectionalMeasurement olmBidirMeasurement,
            LinkElementStatus startStatus, LinkElementStatus endStatus) {

            LinkElementCollection olmMeasurementElements = olmBidirMeasurement.LinkElements;

            // Start and end are found by their current flags before the clearing below, which
            // could remove LinkStart or LinkEnd bits used in the lookup.
            LinkElementPair startElementPair = LinkElementCollectionTools.GetElementByStatus(olmMeasurementElements, startStatus);
            LinkElementPair endElementPair = LinkElementCollectionTools.GetElementByStatus(olmMeasurementElements, endStatus);

            // Old link boundaries are cleared so only the two chosen elements become link start
            // and end, each typed as an end-of-trace event.
            OlmAnalysis.ClearStatus(olmMeasurementElements, LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd | LinkElementStatus.None, EventStatus.HasLaunchLevelProblem | EventStatus.HasLaunchLevelProblem);
            OlmAnalysis.SetStatus(startElementPair, LinkElementStatus.LinkStart);
            OlmAnalysis.SetLinkElementType(startElementPair.LinkElement, LinkElementType.EOTEvent);
            // A group's overall type is recomputed after a member's type changes.
            if (startElementPair.IsGroup) {
                GroupElementManager.UpdateGroupType(startElementPair.GroupElement);
            }

            OlmAnalysis.SetStatus(endElementPair, LinkElementStatus.LinkEnd);
            OlmAnalysis.SetLinkElementType(endElementPair.LinkElement, LinkElementType.EOTEvent);
            if (endElementPair.IsGroup) {
                GroupElementManager.UpdateGroupType(endElementPair.GroupElement);
            }

            // Example: start at 1200 and end at 5700 give a link length of 4500.
            olmBidirMeasurement.LinkLength = endElementPair.Position - startElementPair.Position;

            // Computed before the trimming below, from the elements as they still stand, and
            // written to both directions near the end.
            double loopLength = LoopbackLinkAnalysis.ComputeLoopLength(olmBidirMeasurement.LinkElements);


            // Remove events
            bool foundFirstElement = false;
            bool foundEOM = false;
            // The index advances only when an element is kept. Example: E0 LinkStart, E1, E2
            // LoopStart, E3, E4 LoopEnd, E5 LinkEnd: the first piece keeps E0 to E2, and the
            // second piece (LoopEnd to LinkEnd) keeps E4 to E5.
            for (int newElementIndex = 0; newElementIndex < olmMeasurementElements.Count; ) {
                LinkElement linkElement = olmMeasurementElements[newElementIndex];
                // All bits of startStatus must be present, and once found the flag stays true for
                // the rest of the walk.
                foundFirstElement |= (linkElement.Status & startStatus) == startStatus;

                if (!foundFirstElement) {
                    olmMeasurementElements.Remove(linkElement);
                    continue;
                }

                if (foundEOM) {
                    olmMeasurementElements.Remove(linkElement);
                    continue;
                }
   
                // Set after the keep decision, so the element carrying endStatus is itself kept
                // and only the later ones are removed.
                foundEOM |= (linkElement.Status & endStatus) == endStatus;
               
                // Increment newElementIndex if foundEOM = false
                ++newElementIndex;
            }


            // These unidirectional copies feed only the ORL computation below.
            LinkElementCollection measurementAB = ExtractUnidirLinkElements(olmMeasurementElements, false);
            LinkElementCollection measurementBA = ExtractUnidirLinkElements(olmMeasurementElements, true);


            // One result per wavelength of the start element's group. The end element's event is
            // matched by the same wavelength.
            olmBidirMeasurement.BidirectionalResults.Clear();
            foreach (OlmPhysicalEvent olmPhysEvent in startElementPair.GroupElement.PhysicalEvents) {

                BidirectionalResult bidirResult = new BidirectionalResult();
                olmBidirMeasurement.BidirectionalResults.Add(bidirResult);
                bidirResult.Wavelength = olmPhysEvent.Wavelength;

                BidirectionalPhysicalEvent startBidirEvent = olmPhysEvent.PhysicalEvent as BidirectionalPhysicalEvent;
                BidirectionalPhysicalEvent endBidirEvent = endElementPair.GroupElement.PhysicalEvents.FindByWavelength(olmPhysEvent.Wavelength).PhysicalEvent as BidirectionalPhysicalEvent;

                Otdr.Value.ValueAccuracy loss1Accuracy;
                // AB loss runs from start to end, and BA loss from end to start, so both follow
                // the direction of propagation.
                double loss1 = this.ComputeLinkLoss((PhysicalEvent)startBidirEvent.EventAB, (PhysicalEvent)endBidirEvent.EventAB, out loss1Accuracy);

                Otdr.Value.ValueAccuracy loss2Accuracy;
                double loss2 = this.ComputeLinkLoss((PhysicalEvent)endBidirEvent.EventBA, (PhysicalEvent)startBidirEvent.EventBA, out loss2Accuracy);

                // Both normal: mean, e.g. 5.2 and 5.4 give 5.3. Only BA normal: BA. Otherwise AB's
                // value and accuracy are used, even if that accuracy is not normal.
                if (loss1Accuracy == Otdr.Value.ValueAccuracy.Normal && loss2Accuracy == Otdr.Value.ValueAccuracy.Normal) {
                    bidirResult.Loss = (loss1 + loss2) / 2;
                    bidirResult.LossAccuracy = Otdr.Value.ValueAccuracy.Normal;
                }
                else if (loss2Accuracy == Otdr.Value.ValueAccuracy.Normal) {
                    bidirResult.Loss = loss2;
                    bidirResult.LossAccuracy = Otdr.Value.ValueAccuracy.Normal;
                }
                else {
                    bidirResult.Loss = loss1;
                    bidirResult.LossAccuracy = loss1Accuracy;
                }

                PhysicalFiberCharacteristics fiberCharacteristics = new PhysicalFiberCharacteristics(olmPhysEvent.Wavelength
                    , olmBidirMeasurement.TestMetadata.FiberInformation.Code);
                double orl1 = OlmAnalysis.ComputeORL(measurementAB, olmPhysEvent.Wavelength, fiberCharacteristics);
                double orl2 = OlmAnalysis.ComputeORL(measurementBA, olmPhysEvent.Wavelength, fiberCharacteristics);

                // The larger of the two directional ORL values is reported, always flagged as
                // normal.
                bidirResult.Orl = Otdr.SignalProcessing.DspTools.Max(orl1, orl2);
                bidirResult.OrlAccuracy = Otdr.Value.ValueAccuracy.Normal;

            }


            olmBidirMeasurement.MeasurementAB.LoopLength = loopLength;
            olmBidirMeasurement.MeasurementBA.LoopLength = loopLength;

            // This flag makes the flagging and split methods refuse the piece later.
            olmBidirMeasurement.MeasurementAB.LoopbackExtract = true;
            olmBidirMeasurement.MeasurementBA.LoopbackExtract = true;

            // Connectivity and macrobend analysis run last, on the fully trimmed and flagged
            // piece.
            OlmDiagnosis.CheckConnectivity(olmBidirMeasurement);
            MacroBendAnalysis macroBendAnalysis = new MacroBendAnalysis();
            macroBendAnalysis.IdentifyMacrobends(olmBidirMeasurement);

        }


        private LinkElementCollection ExtractUnidirLinkElements(LinkElementCollection linkElements, bool backwardDirection) {
            // Each element is cloned, and its per-wavelength events are replaced with the chosen
            // direction's event. The source collection is left unchanged.
            LinkElementCollection extractedLinkElements = new LinkElementCollection();

            foreach (LinkElement linkElement in linkElements) {
                LinkElement newLinkElement = (LinkElement)linkElement.Clone();
                foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents) {

                    if (backwardDirection) {
                        newLinkElement.PhysicalEvents.FindByWavelength(olmEvent.Wavelength).PhysicalEvent = (PhysicalEvent)((BidirectionalPhysicalEvent)olmEvent.PhysicalEvent).EventBA;

                        // The boundary flags are swapped only when exactly one of LinkStart or
                        // LinkEnd is set, so an element carrying both keeps both.
                        if ((linkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) == LinkElementStatus.LinkStart) {
                            // Clear link start status and set link end status
                            newLinkElement.Status &= ~LinkElementStatus.LinkStart;
                            newLinkElement.Status |= LinkElementStatus.LinkEnd;
                        }

                        if ((linkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) == LinkElementStatus.LinkEnd) {
                            // Clear link end status and set link start status
                            newLinkElement.Status &= ~LinkElementStatus.LinkEnd;
                            newLinkElement.Status |= LinkElementStatus.LinkStart;
                        }
                        // Inserting at the front reverses the order, so the backward copy runs
                        // from the far end.
                        extractedLinkElements.Insert(0, newLinkElement);

                    }
                    else {
                        newLinkElement.PhysicalEvents.FindByWavelength(olmEvent.Wavelength).PhysicalEvent = (PhysicalEvent)((BidirectionalPhysicalEvent)olmEvent.PhysicalEvent).EventAB;
                        extractedLinkElements.Add(newLinkElement);
                    }
                }

            }

            return extractedLinkElements;

        }


        /// <summary>
        /// ComputeLinkLoss
        /// </summary>
        /// <param name="startEvent"></param>
        /// <param name="endEvent"></param>
        /// <returns></returns>
        private double ComputeLinkLoss(Otdr.PhysicalEvent startEvent, Otdr.PhysicalEvent endEvent, out Otdr.Value.ValueAccuracy accuracy) {
            // Without both events and both multi-pulse tags, the result is NaN with Normal
            // accuracy.
            double loss = double.NaN;
            accuracy = Otdr.Value.ValueAccuracy.Normal;
            if (startEvent != null && endEvent != null) {
                MultiPulseEventAttribute startMultipulseTag = startEvent.Tag as MultiPulseEventAttribute;
                MultiPulseEventAttribute endMultipulseTag = endEvent.Tag as MultiPulseEventAttribute;
                if (startMultipulseTag != null && endMultipulseTag != null) {
                    RbsAttribute previousRbs = startMultipulseTag.PreviousRbs;
                    RbsAttribute nextRbs = endMultipulseTag.NextRbs;

                    // Loss is the start event's estimated curve level minus the end event's
                    // estimated end level. Example: 12.0 minus 7.5 gives 4.5.
                    loss = startMultipulseTag.EstimatedCurveLevel - endMultipulseTag.EstimatedEndLevel;
                    if (!double.IsNaN(loss)) {
                        // GreaterThan is tested first and wins over UnderEstimated. Noise before
                        // the start, or saturation after the end, means the real loss could be
                        // higher.
                        if (previousRbs.IsInNoise || endMultipulseTag.EstimatedEndLevel >= nextRbs.SaturationLevel) {
                            accuracy = Otdr.Value.ValueAccuracy.GreaterThan;
                        }
                        else if (startMultipulseTag.EstimatedCurveLevel >= previousRbs.SaturationLevel || nextRbs.IsInNoise || nextRbs.IsEcho) {
                            // Saturation before the start, or noise or an echo after the end,
                            // yields UnderEstimated.
                            accuracy = Otdr.Value.ValueAccuracy.UnderEstimated;
                        }
                    }
                }
            }
            return loss;
        }

        private void ManageMeasurementDirectionInformation(OlmMeasurement abOlmMeasurement, OlmMeasurement baOlmMeasurement) {

            // Manage locations direction
            if (abOlmMeasurement.TestMetadata.FiberInformation == null) {
                // Missing fiber information is created so the direction can be written.
                abOlmMeasurement.TestMetadata.FiberInformation = new Kernos.Optical.FiberInformation();
            }

            if (baOlmMeasurement.TestMetadata.FiberInformation == null) {
                baOlmMeasurement.TestMetadata.FiberInformation = new Kernos.Optical.FiberInformation();
            }

            // When both are unspecified, the default is AToB for both.
            if (abOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection == Kernos.Optical.LocationsDirection.Unspecified
                && baOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection == Kernos.Optical.LocationsDirection.Unspecified) {
                abOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection = Kernos.Optical.LocationsDirection.AToB;
                baOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection = Kernos.Optical.LocationsDirection.AToB;
            }

            // If only AB is unspecified, it takes BA's direction.
            if (abOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection == Kernos.Optical.LocationsDirection.Unspecified) {
                abOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection = baOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection;
            }
            // BA always ends up equal to AB, so AB's value wins when the two were specified
            // differently.
            baOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection = abOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection;

            // Every reporting trace inherits its measurement's direction, with fiber information
            // created if missing.
            foreach (SinglePulseTrace trace in abOlmMeasurement.ReportingTraces) {
                if (trace.TestMetadata.FiberInformation == null) {
                    trace.TestMetadata.FiberInformation = new Kernos.Optical.FiberInformation();
                }
                trace.TestMetadata.FiberInformation.LocationsDirection = abOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection;
            }

            foreach (SinglePulseTrace trace in baOlmMeasurement.ReportingTraces) {
                if (trace.TestMetadata.FiberInformation == null) {
                    trace.TestMetadata.FiberInformation = new Kernos.Optical.FiberInformation();
                }
                trace.TestMetadata.FiberInformation.LocationsDirection = baOlmMeasurement.TestMetadata.FiberInformation.LocationsDirection;
            }

        }
  
    }
}
