/*
 * Applies and checks manual edits to the link elements of an OLM measurement, then recomputes the
 * baseline from them. The single-element editors (reset type, set as splitter, set as TAM, list
 * splitter ratios) look an element up by ID and reject unknown IDs, group IDs, switches,
 * HRD-bearing and hidden elements before changing anything. ValidateEditions and the two ID-set
 * checks guard NodeAnalyseEditLink, which re-analyses a clone of the input baseline, matches its
 * elements to the edited ones and copies the edited types, ratios and names across before
 * recomputing losses, raw deviations and reports. The remaining public methods group, insert or
 * rename elements, reset a measurement's results for fault handling, and finish a set of edits
 * through CompleteEditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;
using Ralsanex.Olm.SignalProcessing.FlowManagement;
using Ralsanex.Olm.Cidm;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public partial class OlmNodeAnalysis
    {
        /// <summary>
        /// Throws if the element may not be retyped by hand: switches must go through link
        /// recovery, and any element carrying an HRD or marked hidden is rejected. The checks run
        /// in that order, so a hidden switch reports the switch message.
        /// </summary>
        private static void CheckElementTypeEditionConditions(BaseLinkElement baseLinkElement)
        {
            if (baseLinkElement.Type == LinkElementType.Switch)
            {
                throw new Exception("Switch edition forbidden. RecoverLink instead");

            }
            if (baseLinkElement.Hrd != null)
            {
                throw new Exception("HRD edition forbidden");
            }
            if (baseLinkElement.Hidden)
            {
                throw new Exception("Hidden element edition forbidden");
            }
        }

        /// <summary>
        /// Interprets the pair returned by an ID lookup. A null GroupElement means the ID matched
        /// nothing in the collection. A null LinkElement with a non-null group means the ID named a
        /// group rather than one of its individual events.
        /// </summary>
        private static void CheckFoundElementConditions(LinkElementPair linkElementPair)
        {
            if (linkElementPair.GroupElement == null)
            {
                throw new Exception("LinkElement to edit is a not a member of the input collection. This is forbidden.");
            }
            if (linkElementPair.LinkElement == null)
            {
                throw new Exception("LinkElement to edit is a group. This is forbidden. Edit individual events");
            }
        }

        /// <summary>
        /// Returns an element to its automatically determined type, dropping any manual name,
        /// splitter ratio, LinkStart flag and injection marking. The three checks run first, so
        /// nothing is changed when any of them throws.
        /// </summary>
        public static void ResetElementType(string id, LinkElementCollection linkElements)
        {
            CheckGeneralEditionConditions(linkElements);
            LinkElementPair linkElementPair = LinkElementCollectionTools.GetElementById(linkElements, id);
            CheckFoundElementConditions(linkElementPair);
            CheckElementTypeEditionConditions(linkElementPair.LinkElement);

            // The type is recomputed from the element's own measured data before the manual
            // attributes are cleared below.
            MultiWavelengthAnalysis.UpdateLinkElementType(linkElementPair.LinkElement);
            linkElementPair.LinkElement.CustomElementName = String.Empty;
            linkElementPair.LinkElement.SplitterRatio = 0;
            // Only the LinkStart bit is cleared; any other status bits stay as they were.
            linkElementPair.LinkElement.Status &= ~LinkElementStatus.LinkStart;
            foreach (OlmPhysicalEvent olmEvent in linkElementPair.LinkElement.PhysicalEvents)
            {
                // Clearing Initial on each event removes any injection-reference marking that a
                // TAM edit put on this element.
                olmEvent.PhysicalEvent.Status &= ~Otdr.EventStatus.Initial;
            }
            // When the element is a member of a larger group, the group's type depends on its
            // members, so it is recomputed after the member changed.
            if (linkElementPair.GroupElement != linkElementPair.LinkElement)
            {
                GroupElementManager.UpdateGroupType(linkElementPair.GroupElement);
                linkElementPair.GroupElement.Status &= LinkElementStatus.LinkStart;
            }

        }

        /// <summary>
        /// Returns the splitter ratios the element could be given if it were the first splitter, or
        /// an empty list when its position does not allow it. The first loop runs before the lookup
        /// checks, so a bad ID still throws, only later.
        /// </summary>
        public static List<int> ListPossibleRatiosIfFirstSplitter(string id, LinkElementCollection linkElements)
        {
            List<int> ratiosList = new List<int>();
            CheckGeneralEditionConditions(linkElements);

            // Both limits start wide open: with no switch or TAM the lower bound stays 0, and with
            // no HRD the upper bound stays double.MaxValue, so any non-negative position below it
            // qualifies.
            double lastSwitchPos = 0;
            double firstHrdPos = double.MaxValue;

            // Find Last Switch && First Hrd
            foreach (BaseLinkElement baseLinkElement in linkElements.GetLinkElementsEnumerator(false))
            {
                // Get the position of the lastSwitch.
                if (baseLinkElement.Type == LinkElementType.Switch || baseLinkElement.Type == LinkElementType.TimeAdapter)
                {
                    // TAMs count as a lower limit here just like switches, so a splitter cannot be
                    // placed before either.
                    lastSwitchPos = Math.Max(lastSwitchPos, baseLinkElement.Position);
                }
                if (baseLinkElement.Hrd != null)
                {
                    firstHrdPos = Math.Min(firstHrdPos, baseLinkElement.Position);
                }
            }

            // Make Checks 
            LinkElementPair linkElementPair = LinkElementCollectionTools.GetElementById(linkElements, id);
            CheckFoundElementConditions(linkElementPair);
            CheckElementTypeEditionConditions(linkElementPair.LinkElement);

            // Only valid if beetween the 2 set limits (or 0 for X)
            BaseLinkElement linkElement = linkElementPair.LinkElement;
            // The lower bound is inclusive and the upper one strict: with the last switch at 1200
            // and the first HRD at 5400, positions 1200 through just under 5400 give a non-empty
            // list.
            bool res = linkElement.Position < firstHrdPos && linkElement.Position >= lastSwitchPos;
            if (res)
            {
                // Candidates are tried in this ascending order, and the loop below stops at the
                // first one that fails, so the result is always a prefix of this list.
                List<int> candidateRatios = new List<int>() { 2, 4, 8, 16, 32, 64, 128 };
                //Is quite simplistic, but gets the job done relatively well
                double losses = linkElementPair.GroupElement.HighestLoss;
                bool hasBeenQualified = false;
                // A single event flagged with a launch level problem is enough to accept every
                // candidate, whatever the loss.
                foreach (OlmPhysicalEvent olmEvent in linkElementPair.GroupElement.PhysicalEvents)
                {
                    if ((olmEvent.PhysicalEvent.Status & Otdr.EventStatus.HasLaunchLevelProblem) == Otdr.EventStatus.HasLaunchLevelProblem)
                    {
                        hasBeenQualified = true;
                        break;
                    }
                }

                for (int i = 0; i < candidateRatios.Count; i++)
                {
                    LinkElement someLinkElement = new LinkElement();
                    someLinkElement.Type = LinkElementType.Splitter;
                    someLinkElement.SplitterRatio = candidateRatios[i];
                    // A throwaway splitter of each candidate ratio is built only to read the
                    // minimum loss at which that splitter would be detected.
                    TemplateMatching.ExpectedSplitter expectedSplitter = new TemplateMatching.ExpectedSplitter(someLinkElement, true);
                    double refloss = expectedSplitter.DetectionMinLoss;
                    // A NaN loss also accepts the candidate. Example: if the loss exceeds the
                    // detection minimum for ratios 2, 4 and 8 but not for 16, the result is {2, 4,
                    // 8} and 32 through 128 are never tried.
                    bool condition = (double.IsNaN(losses) || losses > refloss) || hasBeenQualified;
                    if (!condition)
                    {
                        break;
                    }
                    ratiosList.Add(candidateRatios[i]);
                }
                return ratiosList;
            }
            else
            {
                return ratiosList;
            }
        }

        /// <summary>
        /// Makes the element a splitter with the given ratio, but only when it lies strictly
        /// between the last switch or TAM and the first HRD; outside that range the call returns
        /// without changing anything or throwing.
        /// </summary>
        public static void SetElementAsSplitter(string id, LinkElementCollection linkElements, int ratio)
        {
            CheckGeneralEditionConditions(linkElements);
            LinkElementPair linkElementPair = LinkElementCollectionTools.GetElementById(linkElements, id);
            CheckFoundElementConditions(linkElementPair);
            CheckElementTypeEditionConditions(linkElementPair.LinkElement);

            // Same bounds as in ListPossibleRatiosIfFirstSplitter, but computed after the lookup
            // checks have passed.
            double lastSwitchPos = 0;
            double firstHrdPos = double.MaxValue;

            // Find Last Switch && First Hrd
            foreach (BaseLinkElement baseLinkElement in linkElements.GetLinkElementsEnumerator(false))
            {
                if (baseLinkElement.Type == LinkElementType.Switch || baseLinkElement.Type == LinkElementType.TimeAdapter)
                {
                    lastSwitchPos = Math.Max(lastSwitchPos, baseLinkElement.Position);
                }
                if (baseLinkElement.Hrd != null)
                {
                    firstHrdPos = Math.Min(firstHrdPos, baseLinkElement.Position);
                }
            }

            // Only apply between the 2 set limits (or 0 for X)
            BaseLinkElement linkElement = linkElementPair.LinkElement;
            // Both bounds are strict here, so an element at exactly the last switch position, or
            // at 0 when there is no switch, is left unchanged. The ratio value itself is not
            // checked against the possible ratios; ValidateEditions does that later.
            if (linkElement.Position > lastSwitchPos && linkElement.Position < firstHrdPos)
            {
                linkElement.Type = LinkElementType.Splitter;
                linkElement.SplitterRatio = ratio;
            }
        }

        /// <summary>
        /// Makes the element a TAM (time adapter) under the same kind of position window, with two
        /// differences. Only switches, not existing TAMs, set the lower bound. The element must
        /// also own at least one measured physical event. When a condition fails, nothing happens.
        /// </summary>
        public static void SetElementAsTam(string id, LinkElementCollection linkElements)
        {
            CheckGeneralEditionConditions(linkElements);
            LinkElementPair linkElementPair = LinkElementCollectionTools.GetElementById(linkElements, id);
            CheckFoundElementConditions(linkElementPair);
            CheckElementTypeEditionConditions(linkElementPair.LinkElement);

            double lastSwitchPos = 0;
            double firstHrdPos = double.MaxValue;

            // Find Last Switch && First Hrd
            foreach (BaseLinkElement baseLinkElement in linkElements.GetLinkElementsEnumerator(false))
            {
                // Get the position of the lastSwitch.
                if (baseLinkElement.Type == LinkElementType.Switch)
                {
                    lastSwitchPos = Math.Max(lastSwitchPos, baseLinkElement.Position);
                }
                if (baseLinkElement.Hrd != null)
                {
                    firstHrdPos = Math.Min(firstHrdPos, baseLinkElement.Position);
                }
            }

            // Only apply between the 2 set limits (or 0 for X)
            BaseLinkElement linkElement = linkElementPair.LinkElement;
            // An element without physical events is skipped, which matches the ValidateEditions
            // rule that a TAM must feature a physical event.
            if (linkElement.Position > lastSwitchPos && linkElement.Position < firstHrdPos && linkElement.PhysicalEvents.Count > 0)
            {
                linkElement.Type = LinkElementType.TimeAdapter;
            }

        }

        /// <summary>
        /// Checks the ordering rules of an edited collection as a whole: at most one TAM, and the
        /// first splitter after the last switch, after the TAM, before the first HRD and not before
        /// the LinkStart element. The TAM must also lie between the last switch and the first HRD
        /// and have been measured. It throws on the first rule broken and otherwise changes
        /// nothing.
        /// </summary>
        public static void ValidateEditions(LinkElementCollection linkElements)
        {
            BaseLinkElement lastSwitch = null;
            BaseLinkElement lastTam = null;
            BaseLinkElement firstSplitter = null;
            BaseLinkElement firstHrd = null;
            BaseLinkElement linkStart = null;

            // Only the first element flagged LinkStart is kept.
            foreach (BaseLinkElement element in linkElements.GetLinkElementsEnumerator(false))
            {
                if ((element.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                {
                    linkStart = element;
                    break;
                }
            }

            // Get the position of the lastSwitch, the last tam, the first splitter and the first hrd.
            foreach (BaseLinkElement element in linkElements.GetLinkElementsEnumerator(false))
            {
                // Scanning stops at the first element carrying an HRD (its own type still counts),
                // so switches, TAMs or splitters beyond that element play no part in any rule
                // below.
                switch (element.Type)
                {
                    case LinkElementType.Switch:
                        lastSwitch = element;
                        break;
                    case LinkElementType.TimeAdapter:
                        if (lastTam == null)
                        {
                            lastTam = element;
                        }
                        else
                        {
                            // A second TAM before the first HRD is rejected at once, before any
                            // position rule is checked.
                            throw new Exception("Only one TAM allowed in linkElementCollection");
                        }
                        break;
                    case LinkElementType.Splitter:
                        if (firstSplitter == null)
                        {
                            firstSplitter = element;
                        }
                        break;
                }

                if (element.Hrd != null)
                {
                    firstHrd = element;
                    break;
                }
            }

            // Check conditions
            if (firstSplitter != null)
            {
                if (lastSwitch != null && firstSplitter.Position < lastSwitch.Position)
                {
                    throw new Exception("Splitter cannot be located before the last switch");
                }
                if (lastTam != null && firstSplitter.Position < lastTam.Position)
                {
                    throw new Exception("First splitter must be located after the last TAM");
                }
                // This rule can only trip when the HRD element is itself the first splitter,
                // because the scan ends at the first HRD; in that case its ID given to
                // ListPossibleRatiosIfFirstSplitter below would also throw there.
                if (firstHrd != null && firstHrd.Position < firstSplitter.Position)
                {
                    throw new Exception("First splitter must be located before the first HRD");
                }
                // Possible list of ratios should not be empty, and the last splitter in the list should be able to monitor the edition
                List<int> possibleRatioList = OlmNodeAnalysis.ListPossibleRatiosIfFirstSplitter(firstSplitter.ID, linkElements);
                if (possibleRatioList.Count < 1 || (possibleRatioList.Last() < firstSplitter.SplitterRatio))
                {
                    throw new Exception("Element's loss is not compatible with the designated splitter ratio");
                }
                if (linkStart != null && firstSplitter.Position < linkStart.Position)
                {
                    throw new Exception("Splitter cannot be located before the LinkStart element");
                }

            }

            // The TAM rules run only after all splitter rules have passed.
            if (lastTam != null)
            {
                if (lastSwitch != null && lastTam.Position < lastSwitch.Position)
                {
                    throw new Exception("Last TAM cannot be located before the last switch");
                }
                if (firstHrd != null && firstHrd.Position < lastTam.Position)
                {
                    throw new Exception("Last TAM must be located before the first HRD");
                }
                if (lastTam.PhysicalEvents.Count < 1)
                {
                    throw new Exception("Tam must be measured and feature a physicalEvent");
                }
            }
        }

        /// <summary>
        /// Builds a new baseline measurement from the edited copy and the original. The original is
        /// cloned and re-analysed, then its elements are matched to the clone's, and the edited
        /// types, ratios and names are carried over. Losses, injection loss, raw deviations, RD
        /// budgets and reports are then recomputed on the clone. Both inputs are read, and the
        /// input baseline is also given multipulse attributes; the returned object is the clone.
        /// </summary>
        public static OlmMeasurement NodeAnalyseEditLink(OlmMeasurement editedBaseline, OlmMeasurement inputBaseline)
        {
                // Determine if zero position is reset
                bool isResetZeroPosition = ResetZeroPosition(inputBaseline, editedBaseline);
                // checks to be met before an edited file is loaded
                ValidateNoLinkElementDeletion(editedBaseline, inputBaseline);
                // With the deletion check above, this makes the edited and input collections hold
                // the same set of IDs; the deletion check runs first, so a dropped element is
                // reported before an added one.
                ValidateNoNewLinkElementInEdition(editedBaseline, inputBaseline);
                ValidateEditions(editedBaseline.LinkElements);
                bool isP2Mp = DetermineIfP2MP(editedBaseline, inputBaseline, false);

                // A null Line on the input baseline counts as the same failure as non-OK RBS
                // traces.
                if (inputBaseline.Line == null || inputBaseline.Line.RbsTracesStatus != RbsTraceStatus.OK)
                {
                    throw new Exception("Operation forbidden when HRDs have been anchored but baseline has not been updated");
                }

                //OLM system always produce already multi-pulsed data.
                OlmAnalysis.BuildMultiPulseEventAttributes(inputBaseline);

                // Prepare a tempDataContainer to receive temporary data
                OlmMeasurement tempMeasure = (OlmMeasurement)inputBaseline.Clone();
                tempMeasure.MeasurementType = "EditBaseline";
                // The clone keeps the traces and results of the input, but its element list is
                // emptied so the analysis below rebuilds it from the traces.
                tempMeasure.LinkElements.Clear();
                tempMeasure.CompletionStatus = CompletionStatus.NotDone;
                SinglePulseTraceCollection traces = tempMeasure.SinglePulseTraces;
                // Retrieve wavelengths
                double wavelength = GetWavelength(traces);

                // The expected elements are set aside and cleared so the analysis runs without
                // them, then put back straight after.
                LinkElementCollection tempLinkElementCollection = (LinkElementCollection)tempMeasure.ExpectedLinkElements.Clone();
                //Analyse file 
                tempMeasure.ExpectedLinkElements.Clear();
                OlmAnalysis analyzer = new OlmAnalysis { IsPointToMultipointAnalysis = true, OlmMeasurement = tempMeasure, CurrentWavelength = wavelength, CombineSwitchSubElements = true };
                analyzer.Analyse(traces, true);
                // Called with no second measurement, so the fresh analysis result gets its own
                // zero position; it does not depend on the edited baseline.
                ResetZeroPosition(tempMeasure, null);
                tempMeasure.ExpectedLinkElements = tempLinkElementCollection;
                // From here on, elements of the clone and of the input baseline are compared
                // through flattened collections.
                tempMeasure.LinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(tempMeasure, true);

                // Create a simplified LinkElementCollection to store input baseline LinkElements
                LinkElementCollection baselineLinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(inputBaseline, true);

                // Analyse baseline LinkElement collection to find equivalents on edited file.
                MatchElements(baselineLinkElements, tempMeasure, false, false);

                // IDs are assigned only after matching, so each matched element can take over the
                // ID of its baseline counterpart.
                AddLinkElementIDs(tempMeasure, false);

                // Insert unmatched RefEvents
                InsertUnmatchedRefEvents(baselineLinkElements, tempMeasure);

                // Artificially set injection reference event on unaltered linkElement if of type first splitter
                IdentifyInjectionLinkElement(tempMeasure, inputBaseline, wavelength);

                // If tam, change TAM
                LinkElement expectedTam = GetExpectedTam(tempMeasure);
                // The TAM handling runs only when the clone's expected elements include a TAM.
                if (expectedTam != null)
                {
                    IdentifyTamElement(tempMeasure);
                }

                if (isP2Mp)
                {
                    AdjustTracesUsedForReflectanceComparison(tempMeasure, inputBaseline);
                }

                // Redo the flattened collection to adapt to the new group.
                tempMeasure.LinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(tempMeasure, true);

                // Transfer edited eleemnt and unmatched element names to original source collection. 
                LinkElement injectionLinkElement = TransferEditions(tempMeasure, editedBaseline);

                // The order that follows matters: end-of-fiber statuses are set before grouping,
                // and ClearSubLosses and ClearUnderEstimatedSplitterLosses run before the
                // injection loss is computed from the cleaned groups.
                ManageEndOfFiberStatuses(tempMeasure);

                GroupUnqualifiedF1Events(tempMeasure);
                
                LinkElement lastElement;
                // In a point-to-multipoint link, grouping for loss precision stops at the group
                // holding a splitter element; otherwise it runs to the last element of the link.
                if (isP2Mp)
                {
                    lastElement = (LinkElementCollectionTools.GetElementByType(tempMeasure.LinkElements, LinkElementType.Splitter)).GroupElement;
                }
                else
                {
                    LinkElement endOfBasedLinkElement = tempMeasure.LinkElements.Last();
                    lastElement = endOfBasedLinkElement;
                }
                GroupF1ElementsToMaximizeLossPrecision(tempMeasure.LinkElements, lastElement);
                ClearSubLosses(tempMeasure);
                ClearUnderEstimatedSplitterLosses(tempMeasure);
                ComputeInjectionLoss(tempMeasure, wavelength);
                // Read here once and reused below for the reflectance step and for the comparison
                // with the input baseline's value.
                double injectionReferenceLoss = tempMeasure.LinkResults.FindByWavelength(wavelength).TestInjectionLoss;

                if (isP2Mp)
                {
                    ComputeF2ReflectancesRelativeToInjection(tempMeasure, injectionReferenceLoss, wavelength);
                    IdentifyEchos(tempMeasure, wavelength);
                    RemoveUnwantedSplitterRatios(tempMeasure);
                }

                // Store multipulse results in data.
                OlmAnalysis.StoreMultiPulseAttributeInData(tempMeasure);
                // Link-end statuses are removed before the link results are computed from the new
                // injection loss and its error.
                RemoveLinkEndStatuses(tempMeasure);
                ComputeLinkResults(tempMeasure, wavelength, tempMeasure.LinkResults.FindByWavelength(wavelength).TestInjectionLoss,
                    tempMeasure.LinkResults.FindByWavelength(wavelength).TestInjectionLossError, null);
                ReajustFiberSectionLength(tempMeasure);

                AdjustIdsOfGroupElements(tempMeasure.LinkElements);

                SetRdLossBudget(tempMeasure, tempMeasure, wavelength);

                // Exact comparison of doubles: any difference in injection loss from the input
                // baseline leads to new RD reference and initial losses.
                if (injectionReferenceLoss != inputBaseline.LinkResults.FindByWavelength(wavelength).TestInjectionLoss)
                {
                    SetRdReferenceLoss(tempMeasure);
                    SetRdInitialLoss(tempMeasure);
                }

                // Every raw deviation is first set to zero, then only the applicable ones are
                // filled in again from the end-of-fiber element and, when present, the TAM.
                SetRawDeviationsToZero(tempMeasure.LinkElements);
                // Fetch end of fiber rd.
                LinkElementPair LePair = LinkElementCollectionTools.GetElementByStatus(tempMeasure.LinkElements, LinkElementStatus.LinkEnd);
                // Relies on the collection holding an element flagged LinkEnd, as set up by
                // ManageEndOfFiberStatuses.
                string endOfFiberId = LePair.LinkElement.ID;
                // Fetch Tam
                string tamId = string.Empty;
                LinkElementPair TamPair = LinkElementCollectionTools.GetElementByType(tempMeasure.LinkElements, LinkElementType.Tam);
                // With no TAM, tamId stays empty and is passed on as such.
                if (TamPair.LinkElement != null)
                {
                    tamId = TamPair.LinkElement.ID;
                }

                // Copy applicable Raw deviations
                CopyApplicableRawDeviations(tempMeasure.LinkElements, endOfFiberId, tamId, isP2Mp, null);

                // Propagate worst case RDs for F1.
                if (!isP2Mp)
                {
                    ComputeAdvisorRatingForFms(tempMeasure, wavelength);
                }
                // Revert previous zero position reset if zeroPosition was previously reset
                if (isResetZeroPosition)
                {
                    // By convention, we reset it to 0 despite the actual fiber begining at the VFL
                    SetZeroPosition(tempMeasure, inputBaseline, 0);
                }

                AddIdLinkReports(tempMeasure);
                RemoveInaplicableLinkReports(tempMeasure);
                // In point-to-multipoint links every RD element that has an ID has its HRD marked
                // MostValuable.
                if (isP2Mp)
                {
                    LinkElementCollection rdElements = GetAllRDWithID(tempMeasure.LinkElements);
                    foreach (LinkElement rdElement in rdElements)
                    {
                        rdElement.Hrd.MostValuable = true;
                    }
                }
                return tempMeasure;
        }

        /// <summary>
        /// Sets the ratio to 0 on every element that is not a splitter, so a ratio left over from
        /// an earlier splitter type does not stay attached to it.
        /// </summary>
        private static void RemoveUnwantedSplitterRatios(OlmMeasurement measure)
        {
            foreach (BaseLinkElement baseLinkElement in measure.LinkElements.GetLinkElementsEnumerator(true))
            {
                if (baseLinkElement.Type != LinkElementType.Splitter)
                {
                    baseLinkElement.SplitterRatio = 0;
                }
            }
        }

        /// <summary>
        /// Throws if any element of the edited baseline has an ID that matches nothing in the input
        /// baseline; renamed IDs count as insertions.
        /// </summary>
        private static void ValidateNoNewLinkElementInEdition(OlmMeasurement editedBaseline, OlmMeasurement inputBaseline)
        {
            // For Every LinkElement of the edited baseline, get the assciated LinkElement
            // If not found, error
            foreach (BaseLinkElement editedBaselineLinkElement in editedBaseline.LinkElements.GetLinkElementsEnumerator(false))
            {
                List<string> idList = new List<string>() { editedBaselineLinkElement.ID };
                LinkElementCollection correspondingLinkElements = LinkElementCollectionTools.GetAllLinkElementsAssociatedWithIdList(idList, inputBaseline.LinkElements);
                if (correspondingLinkElements.Count < 1)
                {
                    throw new Exception("Baseline edition not intended to support linkElement insertion or ID edition");
                }
            }
        }

        /// <summary>
        /// Mirror of the insertion check: throws if any element of the input baseline has no ID
        /// match in the edited one.
        /// </summary>
        private static void ValidateNoLinkElementDeletion(OlmMeasurement editedBaseline, OlmMeasurement inputBaseline)
        {
            // For Every LinkElement of the input baseline, get the assciated LinkElement
            // If not found, error
            foreach (BaseLinkElement inputBaseLineLinkElement in inputBaseline.LinkElements.GetLinkElementsEnumerator(false))
            {
                List<string> idList = new List<string>() { inputBaseLineLinkElement.ID };
                LinkElementCollection correspondingLinkElements = LinkElementCollectionTools.GetAllLinkElementsAssociatedWithIdList(idList, editedBaseline.LinkElements);
                if (correspondingLinkElements.Count < 1)
                {
                    throw new Exception("Baseline edition not intended to support linkElement deletion");
                }
            }
        }

        /// <summary>
        /// Copies each element's raw deviations from the baseline element with the same ID, event
        /// by event, matching events by wavelength. Elements without an ID match keep their values.
        /// A matched element with an event at a wavelength the baseline element lacks throws, which
        /// can happen partway through the copy.
        /// </summary>
        private static void TransferRawDeviations(OlmMeasurement measure, OlmMeasurement inputBaseline)
        {
            // Retransfert raw devs
            foreach (BaseLinkElement editedElement in measure.LinkElements.GetLinkElementsEnumerator(true))
            {
                foreach (BaseLinkElement baselineElement in inputBaseline.LinkElements.GetLinkElementsEnumerator(true))
                {
                    if (editedElement.ID == baselineElement.ID)
                    {
                        foreach (OlmPhysicalEvent editedOlmEvent in editedElement.PhysicalEvents)
                        {
                            OlmPhysicalEvent baselineEvent = baselineElement.PhysicalEvents.FindByWavelength(editedOlmEvent.Wavelength);
                            if (baselineEvent == null)
                            {
                                throw new Exception("Edited baseline features an olmEvent on a linkElement matching with the original baseline which does not feature the same event");
                            } 
                            editedOlmEvent.RawDeviation = baselineEvent.RawDeviation;
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Copies the type, splitter ratio and custom name from the edited baseline onto each
        /// matching element of the re-analysed measurement and flags those that differ as changed.
        /// It returns the element acting as injection reference, which is the first TAM met, or
        /// null when there is none.
        /// </summary>
        private static LinkElement TransferEditions(OlmMeasurement measure, OlmMeasurement editedBaseline)
        {
            // Transfert of edition to baseline and comment to original data.
            LinkElement injectionLinkElement = null;
            int lastSwitchId = GetLastSwitchIndex(measure.LinkElements);
            // True only when a last switch is found at an index above 0 and that element carries
            // the LinkStart flag; then a newly set TAM does not take over the injection reference.
            bool lastSwitchIsEnd = lastSwitchId > 0 && ((measure.LinkElements[lastSwitchId].Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart);
            foreach (LinkElement linkElement in measure.LinkElements)
            {
                List<string> ids = new List<string>();
                ids = linkElement.GetAllAssociatedIds();
                LinkElementCollection flatenedLinkElementCollection =
                    LinkElementCollectionTools.BuildFlatenedLinkElementCollection(editedBaseline, true);
                // Matching goes through every ID associated with the element, so a group can be
                // matched through any of its members.
                LinkElementCollection matchingLinks = LinkElementCollectionTools.GetAllLinkElementsAssociatedWithIdList(ids,
                                                                                                                      flatenedLinkElementCollection
                                                                                                                          );
                if (matchingLinks.Count > 0)
                {
                    bool elementChanged = true;
                    // Only the first match is compared and copied from; the element counts as
                    // unchanged only when all three values are equal.
                    if (linkElement.Type == matchingLinks[0].Type && linkElement.SplitterRatio == matchingLinks[0].SplitterRatio &&
                        linkElement.CustomElementName == matchingLinks[0].CustomElementName)
                    {
                        elementChanged = false;
                    }

                    if (elementChanged)
                    {
                        linkElement.Type = matchingLinks[0].Type;
                        linkElement.SplitterRatio = matchingLinks[0].SplitterRatio;
                        linkElement.CustomElementName = matchingLinks[0].CustomElementName;
                        linkElement.Changed = true;
    
                        // An element that has just become a TAM becomes the injection reference:
                        // Initial is cleared on every event of the measurement first, so only this
                        // TAM's events keep the flag, and then it is set as link start.
                        if ((linkElement.Type == LinkElementType.TimeAdapter) && !lastSwitchIsEnd)
                        {
                            RemoveInjectionReference(measure);
                            foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
                            {
                                olmEvent.PhysicalEvent.Status |= EventStatus.Initial;
                            }
                            SetInjectionReferenceasLinkStart(measure, linkElement);
                        }
                    }

                    // Get InjectionReference: Always the one of the TAM, or the one created.

                    if (linkElement.Type == LinkElementType.TimeAdapter && injectionLinkElement == null)
                    {
                        injectionLinkElement = linkElement;
                    }
                }
            }
            // With no TAM left, the first TAM among the expected elements is dropped; the loop
            // ends right after the removal so the collection is not enumerated further once
            // changed.
            if (injectionLinkElement == null)
            {
                // Remove old Injection Link Element information
                foreach (LinkElement linkElement in measure.ExpectedLinkElements)
                {
                    if (linkElement.Type == LinkElementType.TimeAdapter)
                    {
                        measure.ExpectedLinkElements.Remove(linkElement);
                        break;
                    }
                }
            }
            return injectionLinkElement;
        }

        /// <summary>
        /// Clears the Initial flag on every physical event of every element, leaving no event
        /// marked as injection reference.
        /// </summary>
        private static void RemoveInjectionReference(OlmMeasurement measure)
        {
            foreach (BaseLinkElement baseLinkElement in measure.LinkElements.GetLinkElementsEnumerator())
            {
                foreach (OlmPhysicalEvent olmEvent in baseLinkElement.PhysicalEvents)
                {
                    olmEvent.PhysicalEvent.Status &= ~Otdr.EventStatus.Initial;
                }
            }
        }

        /// <summary>
        /// Resets a measurement to a pending state: element statuses and comments, event statuses,
        /// reflectances, deviations, raw deviations and previous fiber section losses are all set
        /// to None, 0, empty or NaN. Each link result's loss deviation and error are then taken
        /// from the comparator. Each element must have at least one link report, since the first
        /// one's descriptions are cleared.
        /// </summary>
        private static void CleanMeasurement(OlmMeasurement measurement, TraceComparator comparator)
        {
            // clean measurement

            foreach (LinkElement linkElement in measurement.LinkElements)
            {
                linkElement.Status = LinkElementStatus.None;
                linkElement.Comment = "";
                foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
                {
                    olmEvent.PhysicalEvent.Reflectance = double.NaN;
                    olmEvent.PhysicalEvent.Status = 0;
                    olmEvent.Deviation.Reflectance = double.NaN;
                    olmEvent.Deviation.Loss = double.NaN;
                    olmEvent.Deviation.PreviousFiberSectionLoss = double.NaN;
                    olmEvent.Deviation.CumulativeLoss = double.NaN;

                    olmEvent.RawDeviation.Reflectance = double.NaN;
                    olmEvent.RawDeviation.Loss = double.NaN;
                    olmEvent.RawDeviation.PreviousFiberSectionLoss = double.NaN;
                    olmEvent.RawDeviation.CumulativeLoss = double.NaN;

                    if (olmEvent.PreviousFiberSection != null)
                    {
                        olmEvent.PreviousFiberSection.Loss = double.NaN;
                    }
                }
                linkElement.LinkReports[0].Description = "";
                linkElement.LinkReports[0].CultureDependent.Description = "";
            }

            foreach (LinkResult linkResult in measurement.LinkResults)
            {
                // Every link result gets the same difference and precision, whatever its
                // wavelength.
                linkResult.Deviation.Loss = comparator.Difference;
                linkResult.Deviation.LossError = comparator.Precision;

            }
            measurement.LinkLength = double.NaN;
            // The conversion runs after all fields are reset, and the measure state is set to
            // Running only after it.
            Cidm.Converter.ToOpticalMeasurement(measurement);
            measurement.CultureDependent.MeasureState = Kernos.MeasureState.Running;
        }

        /// <summary>
        /// Clears the optical fault before cleaning, so the conversion inside CleanMeasurement runs
        /// with no fault in place.
        /// </summary>
        public static void CleanMeasurementAndReapplyThresholdsToClearFault(OlmMeasurement measurement, TraceComparator comparator)
        {
            // apply correct quadrant
            measurement.Line.OpticalFault = null;
            CleanMeasurement(measurement, comparator);
        }

        /// <summary>
        /// Assigns the given fault before cleaning, so the conversion runs with it in place, then
        /// marks the deviation state Unauthorized after the cleaning has set the measure state to
        /// Running.
        /// </summary>
        public static void CleanMeasurementAndReapplyThresholdsToInjectFault(OlmMeasurement measurement, TraceComparator comparator, OpticalFault opticalFault)
        {
            // apply correct quadrant
            measurement.Line.OpticalFault = opticalFault;
            CleanMeasurement(measurement, comparator);
            
            measurement.CultureDependent.DeviationState = Kernos.MeasureState.Unauthorized;
        }

        /// <summary>
        /// Merges the elements from the one matching startId to the one matching stopId into a
        /// group, after resetting the next RBS single-pulse attribute of the start elements'
        /// events. Sub-losses are cleared afterwards so they are recomputed for the new grouping.
        /// </summary>
        public static void GroupElements(OlmMeasurement measure, string startId, string stopId)
        {
            if (measure == null || measure.LinkElements == null)
            {
                throw new Exception("Cannot edit a measure without data!");
            }

            // Retrieve LinkElement from ID
            List<string> idList = new List<string>();
            idList.Add(startId);
            // The lookup can return several elements for one ID; the group starts at the first of
            // them and ends at the last match for stopId.
            LinkElementCollection firstElementCollection = LinkElementCollectionTools.GetAllLinkElementsAssociatedWithIdList(idList,
                                                                                                                            measure
                                                                                                                                .
                                                                                                                                LinkElements);
            if (firstElementCollection.Count < 1)
            {
                throw new Exception("New group's starting element not found");
            }
            idList.Clear();
            idList.Add(stopId);
            LinkElementCollection lastElementCollection = LinkElementCollectionTools.GetAllLinkElementsAssociatedWithIdList(idList,
                                                                                                                            measure
                                                                                                                                .
                                                                                                                                LinkElements);
            if (lastElementCollection.Count < 1)
            {
                throw new Exception("New group's starting element not found");
            }

            GroupElementManager groupElementManager = new GroupElementManager(measure.LinkElements);
            foreach (LinkElement parentElement in firstElementCollection)
            {
                foreach (OlmPhysicalEvent olmEvent in parentElement.PhysicalEvents)
                {
                    // Each event's Tag is expected to hold a MultiPulseEventAttribute; any other
                    // tag leaves oldAttribute null and the assignment below throws.
                    MultiPulseEventAttribute oldAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    oldAttribute.NextRbsSinglePulse = new RbsAttribute();
                }
            }
            groupElementManager.GroupElements(firstElementCollection[0], lastElementCollection[lastElementCollection.Count - 1]);

            // Clear losses
            ClearSubLosses(measure);
        }

        /// <summary>
        /// Inserts a new element at the given position, gives it the requested ID and renumbers the
        /// other elements.
        /// </summary>
        public static void InsertElement(OlmMeasurement measure, double position, string id)
        {
            if (measure == null || measure.LinkElements == null)
            {
                throw new Exception("Cannot edit a measure without data!");
            }
 
            // Create element.
            LinkElement newElement = new LinkElement();
            newElement.Position = position;

            BaseLinkElement insertedElement = InsertLinkElement(newElement, measure.LinkElements, measure);
            foreach (OlmPhysicalEvent olmEvent in insertedElement.PhysicalEvents)
            {
                // Inserted reference events lose any Initial flag and are marked as launch level
                // instead.
                if (olmEvent.PhysicalEvent.Type == Otdr.EventType.NewReference)
                {
                    // Reseting the new reference status
                    olmEvent.PhysicalEvent.Status &= ~Otdr.EventStatus.Initial;
                    // Adding the missing reference status
                    olmEvent.PhysicalEvent.Status |= Otdr.EventStatus.LaunchLevel;
                }
            }

            // Asign the new element assigned id. 
            AddSingleLinkElementId(insertedElement, measure.LinkElements, id);

            // Ensure that everything is in order.
            AddLinkElementIDs(measure,false);
        }

        /// <summary>
        /// Renames an element, rejecting a new ID already used by any element. A group's members
        /// are renamed to the new ID plus their index: renaming a two-member group to "A7" gives
        /// "A7-0" and "A7-1".
        /// </summary>
        public static void ChangeElementId(OlmMeasurement measure, string currentElementId, string newElementId)
        {
            if (measure == null || measure.LinkElements == null)
            {
                throw new Exception("Cannot edit a measure without data!");
            }

            // Check that the new Id does not already exists
            foreach (BaseLinkElement element in measure.LinkElements.GetLinkElementsEnumerator())
            {
                if (element.ID == newElementId)
                {
                    // Element's id already exists
                    throw new Exception("Element ID already in use");
                }
                else if (element.ID == currentElementId)
                {
                    // The rename happens as soon as the current ID is met, within the same pass
                    // that checks the new ID for duplicates.
                    AddSingleLinkElementId(element, measure.LinkElements, newElementId);
                    LinkElement currentElement = (element as LinkElement);
                    // Group elements need new id for their subLEs
                    if (currentElement != null && BaseLinkElement.IsGroup(currentElement))
                    {
                        for (int i = 0; i < currentElement.SubLinkElements.Count; i++)
                        {
                            SubLinkElement subElement = currentElement.SubLinkElements[i];
                            AddSingleLinkElementId(subElement, measure.LinkElements, newElementId + "-" + i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finishes a set of direct edits on a measurement in place, reusing the tail of the
        /// NodeAnalyseEditLink sequence: end-of-fiber type, multipulse storage, link results, RD
        /// budgets, raw deviations and reports. There is no re-analysis, injection-loss comparison
        /// or zero-position restore here.
        /// </summary>
        public static void CompleteEditions(OlmMeasurement measure)
        {
            // get Wavelength
            SinglePulseTraceCollection traces = measure.SinglePulseTraces;
            double wavelength = GetWavelength(traces);

            // Determine if P2MP by returning true if the last element is not the endOfFiber.
            // Cannot use the OLMDataLoader version, as it might still refer to the non-edited version.
            bool isP2Mp = DetermineIfP2MP(null, measure, false);

            //Set correct type for link end.
            LinkElement lastElement = measure.LinkElements.Last();
            // The last element is typed as end of fiber before link-end statuses are removed and
            // link results computed.
            SetEndOfFiberElementType(lastElement);

            // Store multipulse attributes in data.
            OlmAnalysis.StoreMultiPulseAttributeInData(measure);

            RemoveLinkEndStatuses(measure);
            // The injection loss and its error are taken from the measurement's existing link
            // result for the wavelength, not recomputed.
            ComputeLinkResults(measure, wavelength, measure.LinkResults.FindByWavelength(wavelength).TestInjectionLoss,
                               measure.LinkResults.FindByWavelength(wavelength).TestInjectionLossError, null);

            ReajustFiberSectionLength(measure);


            AdjustIdsOfGroupElements(measure.LinkElements);

            SetRdLossBudget(measure, measure, wavelength);

            // As in NodeAnalyseEditLink, all raw deviations are zeroed before the applicable ones
            // are copied back.
            SetRawDeviationsToZero(measure.LinkElements);

            // Fetch end of fiber rd.
            LinkElementPair LePair = LinkElementCollectionTools.GetElementByStatus(measure.LinkElements, LinkElementStatus.LinkEnd);
            // Relies on the collection already holding an element flagged LinkEnd.
            string endOfFiberId = LePair.LinkElement.ID;
            // Fetch Tam
            string tamId = string.Empty;
            LinkElementPair TamPair = LinkElementCollectionTools.GetElementByType(measure.LinkElements, LinkElementType.Tam);
            if (TamPair.LinkElement != null)
            {
                tamId = TamPair.LinkElement.ID;
            }

            // Copy applicable Raw deviations
            CopyApplicableRawDeviations(measure.LinkElements, endOfFiberId, tamId, isP2Mp, null);

            AddIdLinkReports(measure);
            RemoveInaplicableLinkReports(measure);
            // Point-to-multipoint links get every RD element that has an ID marked MostValuable,
            // as in NodeAnalyseEditLink.
            if (isP2Mp)
            {
                LinkElementCollection rdElements = GetAllRDWithID(measure.LinkElements);
                foreach (LinkElement rdElement in rdElements)
                {
                    rdElement.Hrd.MostValuable = true;
                }
            }
        }
    }
}
