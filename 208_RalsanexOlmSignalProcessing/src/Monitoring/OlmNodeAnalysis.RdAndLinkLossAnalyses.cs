#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;
using Ralsanex.Olm.LinkReports;
using Ralsanex.Otdr.SignalProcessing.Utils;
using Ralsanex.Otdr.SignalProcessing;

#endregion Using directives

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public partial class OlmNodeAnalysis
    {

        /// <summary>
        /// Nulling path: the measure is aligned on the nulling reference, re-identified, and the
        /// most distant identified remote device is shown as the display peak.
        /// </summary>
        public static void NodeAnalyseNullingRd(OlmMeasurement measure, SinglePulseTraceCollection singlePulseTraces, OlmMeasurement inputBaseline, OlmMeasurement inputNulling)
        {
            // Whether the baseline zero was reset is kept so that the zero can be set again on the
            // measure once the analysis ends; without this the positions would stay shifted.
            bool baselineZeroResetted = ResetZeroPosition(inputBaseline, inputNulling);

            // outputs a NullingMeasurement with an improved Linearizer stitch
            CreateNullingMeasurement(measure, inputBaseline, singlePulseTraces);

            OlmAnalysis.BuildMultiPulseEventAttributes(inputNulling);
            // From here on the local inputNulling is the returned measurement, so every later step
            // works on that result and not on the argument passed in.
            inputNulling = CreateNullingMeasurement(inputNulling);

            // Ajuste distances->position using the dilatation factor if its valid
            CorrectDilatation(measure, inputNulling, false);
            // Matching must follow the dilatation correction, because both use positions and the
            // match would pair events at uncorrected distances.
            MatchElements(inputNulling.LinkElements, measure, false, false);
            ReinsertSplitter(measure, inputNulling);

            /*--------------- Special processing for NodeAnalysisSpecific elements-------------------*/
            AdjustIdsOfGroupElements(measure.LinkElements);

            // -- Create the Link results -- (Loss - LossAccuracy - TIL - TILAccuracy) from inputBaseline
            double wavelength = GetWavelength(singlePulseTraces);

            // Loss is forced to NaN and the loss error to 0 in both branches, so this path never
            // reports an end-to-end loss; only the loss accuracy and the test injection loss come
            // from the baseline.
            LinkResult linkResult = measure.LinkResults.FindByWavelength(wavelength);
            if (linkResult == null)
            {
                linkResult = new LinkResult();
                linkResult.Wavelength = wavelength;
                measure.LinkResults.Add(linkResult);
            }

            LinkResult linkResultBaseline = inputBaseline.LinkResults.FindByWavelength(wavelength);
            if (linkResultBaseline != null)
            {
                linkResult.Loss = Double.NaN;
                linkResult.LossError = 0.0;
                linkResult.LossAccuracy = linkResultBaseline.LossAccuracy;

                linkResult.TestInjectionLoss = linkResultBaseline.TestInjectionLoss;
                linkResult.TestInjectionLossAccuracy = linkResultBaseline.TestInjectionLossAccuracy;
            }
            else
            {
                linkResult.Loss = Double.NaN;
                linkResult.LossError = 0.0;
                linkResult.LossAccuracy = ValueAccuracy.NotAvailable;

                linkResult.TestInjectionLoss = Double.NaN;
                linkResult.TestInjectionLossAccuracy = ValueAccuracy.NotAvailable;


            }


            // The flattened collection replaces the element list, so everything below works on
            // flattened elements.
            LinkElementCollection newLinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(measure, true);
            measure.LinkElements = newLinkElements;

            //para mantener el mismo codigo de Nulling hay que introducir ExpectedLinkElements como listado con algun elemento
            if (inputNulling != null)
            {
                measure.ExpectedLinkElements.Clear();
                AddHrdsToMeasure(inputNulling.ExpectedLinkElements, measure);
            }


            OlmAnalysis.StoreMultiPulseAttributeInData(measure);

            AddLinkElementIDs(measure,false);

            AdjustLinkEndAndEofStatuses(measure.LinkElements);
            RemoveLinkEndStatuses(measure);
            // update length of the firts fiber element
            ReajustFiberSectionLength(measure);

            AddIdLinkReports(measure);
            RemoveInaplicableLinkReports(measure);


            // The zero is set again with the nulling position compensation offset at this
            // wavelength, which needs a nulling link result for it.
            if (baselineZeroResetted)
            {
                // Update ADM zero
                double offset = inputNulling.LinkResults.FindByWavelength(wavelength).PositionCompensationOffset;
                SetZeroPosition(measure, inputBaseline, offset);
            }


            // The last element in the list that has an identified remote device becomes the
            // display peak; with none found, null is passed and no peak is chosen.
            LinkElementCollection lec = GetAllRDWithID(measure.LinkElements);
            LinkElement lePeakToDisplay = null;
            if (lec.Count > 0)
            {
                lePeakToDisplay = lec.Last();
            }   
            FillLineObject(measure, inputBaseline, wavelength, false, lePeakToDisplay);
        }



        /// <summary>
        /// Install path: it finds new reflectance peaks behind the splitter by comparing the
        /// measure with the nulling reference, and tags them as remote devices.
        /// </summary>
        public static void NodeAnalyseInstallRd(OlmMeasurement measure, SinglePulseTraceCollection singlePulseTraces, OlmMeasurement inputBaseline, OlmMeasurement inputNulling)
        {
            bool baselineZeroResetted = ResetZeroPosition(inputBaseline, inputNulling);
            ConstructLogSamples(singlePulseTraces);

            // outputs a NullingMeasurement with an improved Linearizer stitch
            SinglePulseTrace nullingTrace = CreateNullingMeasurement(measure, inputBaseline, singlePulseTraces);
            double wavelength = GetWavelength(singlePulseTraces);
            ClearThresholdsNotApplicableToAdHocRD(measure);

            // -- Save TIL from inputBaseline
            if (inputBaseline.LinkResults.FindByWavelength(wavelength) != null && inputNulling.LinkResults.FindByWavelength(wavelength) != null)
            {
                inputNulling.LinkResults.FindByWavelength(wavelength).TestInjectionLoss
                    = inputBaseline.LinkResults.FindByWavelength(wavelength).TestInjectionLoss;
            }
            else
            {
                throw new Exception("An input linkResult is empty. This should never occur!");
            }

            OlmAnalysis.BuildMultiPulseEventAttributes(inputNulling);
            inputNulling = CreateNullingMeasurement(inputNulling);

            // we get HRD we want to detect
            Hrd hrdToDetect = LinkElementCollectionTools.GetHrdTypeToDetect(measure.ExpectedLinkElements, true);
            String rdIdToCreateInMeasure = GetRdIdFromCustomIds(measure);

            // create Custom Ids for HRD and Ghosts
            String hrdIdToCreateInMeasure = "RD-HRD";

            // realignement
            MatchElements(inputNulling.LinkElements, measure, false, false);

            // On cree le concatenated pour inputNulling

            LinkElementCollection concatenatedLinkElements = (LinkElementCollection)measure.LinkElements.Clone();
            // This concatenated list only feeds ID assignment, so nulling elements get IDs that do
            // not clash with the measure's; the measure list itself is unchanged.
            foreach (LinkElement le in inputNulling.LinkElements)
            {
                concatenatedLinkElements.Add(le);
            }

            // on ajoute des ids a tous les links elements (juste dans inputNulling le reste ils devraient deja les avoir)
            AddLinkElementIDs(measure, false, null, concatenatedLinkElements);


            // on insere les RefLoss  dans linkElements apres le spliter si besoin
            InsertUnmatchedRefEvents(inputNulling.LinkElements, measure);
            InsertUnmatchedRefEvents(measure.LinkElements, inputNulling, true);

            // OLM-4673: some peaks below the OTDR noise are not being detected after a 2nd dilatation is detected (that should be ignored).
            // By adjusting the traces after the splitter, the events with amplitude below the noise become evident again
            AdjustTracesAfterTheSplitter(inputNulling, wavelength);
            AdjustTracesAfterTheSplitter(measure, wavelength);

            // modifica  la accuracy de la comparación entre las trazas. En este punto, se adjustan la zona de comparación a los regiones que hay en measure
            // despues de 1000 puntos por debajo del LE, que no es de nivel, en la zona de referencia usada
            AdjustTracesUsedForReflectanceComparison(measure,inputNulling);
            AdjustTracesUsedForReflectanceComparison(inputNulling,measure);

            // If no splitter is found trimIndex stays 0 and nothing is removed.
            int trimIndex = 0;
            for (int i = 0; i < measure.LinkElements.Count; i++)
            {
                if (measure.LinkElements[i].Type == LinkElementType.Splitter)
                {
                    trimIndex = i;
                    break;
                }
            }
            // Removes everything between the first element and the splitter, keeping both. Removal
            // runs backwards so the indices still to visit stay valid. For example, with the
            // splitter at index 4, indices 3, 2 and 1 are removed.
            for (int i = trimIndex-1; i > 0; i--)
            {
                measure.LinkElements.RemoveAt(i);
            }

            // Each measurement uses its own test injection loss, so the reflectances of the two
            // traces stay comparable.
            double orLoss = measure.LinkResults.FindByWavelength(wavelength).TestInjectionLoss;
            double orLossOfENull = inputNulling.LinkResults.FindByWavelength(wavelength).TestInjectionLoss;


            ComputeF2ReflectancesRelativeToInjection(measure, orLoss, wavelength, true);
            ComputeF2ReflectancesRelativeToInjection(inputNulling, orLossOfENull, wavelength, true);


            ComputeDeviations(measure, inputNulling, wavelength);

            // The deviation loss computed above is reset to NaN with an Absent accuracy, so no
            // deviation loss is reported on this path.
            foreach (LinkResult linkResult1 in measure.LinkResults)
            {
                linkResult1.Deviation.Loss = Double.NaN;
                linkResult1.Deviation.LossAccuracy = ValueAccuracy.NotAvailable;
            }

           BaseLinkElement splitterLE = GetSplitterFromMeasure(inputNulling, true);

            if (splitterLE == null)
            {
                throw new Exception("HRD detection failed because of missing splitter identification.");
            }

            List<BaseLinkElement> allDetectors = new List<BaseLinkElement>();
            // Only nulling elements strictly past the splitter position are detector candidates.
            foreach (BaseLinkElement le in inputNulling.LinkElements.GetLinkElementsEnumerator(false))
            {
                if (le.Position > splitterLE.Position)
                {
                    allDetectors.Add(le);
                }
            }

            // limitamos a elementos con nivel aceptable:
            allDetectors = allDetectors.FindAll(linkElement => OlmPhysicalEventAboveSnr(linkElement, wavelength, 5));


            // The nulling trace range start and end, turned into distances, bound the zone where a
            // new peak can be seen.
            double f1EndPosition = nullingTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(nullingTrace.RangeStart);
            double f2BeginPosition = nullingTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(nullingTrace.RangeEnd);

            List<String> detectorsOfInterest = new List<string>();
            foreach (BaseLinkElement le in allDetectors)
            {
                // The bounds are exclusive; an element that already carries a remote device is
                // kept even outside them.
                bool isInF2Dynamics = le.Position < f2BeginPosition && le.Position > f1EndPosition;

                if (isInF2Dynamics || le.Hrd != null)
                {
                    detectorsOfInterest.Add(le.ID);
                }
            }
            LinkElementCollection lesList = GetAllLinkElementsAssociatedWithIdList(detectorsOfInterest, measure.LinkElements);

            // Nulling hrd acceptor
            LinkElement invalidInputNulling = IsInputNullingValid(lesList, wavelength);

            // The measure gets an unexpected element holding the invalid-nulling report before the
            // throw, so the caller can still read the measure with that report.
            if (invalidInputNulling != null)
            {
                double position = GetFarthestPossibleHrdPosition(measure);
                LinkElement unexpectedElement = AddUnexpectedElement(measure, position);
                unexpectedElement.LinkReports.Add(new InvalidNullingLinkReport(invalidInputNulling.ID));

               throw new NodeNullingException(invalidInputNulling);
            }

            double refD;
            double attD;

            // refD and attD come from the same element list and are used by both the augmentation
            // detection and the peak difference check below.
            GetPowerVariationAdjustmentParams(lesList, wavelength, out refD, out attD);

            LinkElementCollection significantReflectanceAugmentations =  DetectSignificantReflectanceAugmentations(measure.LinkElements, wavelength, refD);

            // A smaller cross-check between the measure and the nulling elements is used only when
            // the main detection finds nothing.
            if (significantReflectanceAugmentations.Count < 1)
            {
                // If there was no significant reflectance change, we also look for Smaller hrd events by cross-referencing the Acceptor Measure and the Rejector
                significantReflectanceAugmentations = DetectNewSmallReflectance(measure.LinkElements, inputNulling.LinkElements, wavelength);
            }



            significantReflectanceAugmentations = RemoveSpuriousPeaks(significantReflectanceAugmentations, measure, inputBaseline, wavelength, hrdToDetect, 10, false);

            ManageNewlyIdentifiedHrdsOnSplitter(significantReflectanceAugmentations, splitterLE, measure);
            
            TagElementsAsHrds(significantReflectanceAugmentations, measure.LinkElements, hrdToDetect, hrdIdToCreateInMeasure, rdIdToCreateInMeasure);

            SetRdLoss(measure, orLoss, wavelength);

            //Removing Post echo based PEAK, if any in contant with ghost peak or hrd peak
            RemovePossibleHrdEcho(measure);

            // Reverse loop, so removal keeps the indices valid. Echo removal can delete tagged
            // peaks from the measure, and the ones no longer present are dropped here.
            for (int i = significantReflectanceAugmentations.Count - 1; i >= 0; i--)
            {
                LinkElement augmentation = significantReflectanceAugmentations[i];
                if (!measure.LinkElements.Contains(augmentation))
                {
                    significantReflectanceAugmentations.Remove(augmentation);
                }
            }

            foreach (LinkElement splitterCandidate in measure.LinkElements)
            {
                if (splitterCandidate.Type == LinkElementType.Splitter)
                {
                    // All splitters are hidden, not only the first one.
                    splitterCandidate.Hidden = true;
                }
            }

            DetectHrdConflictsWithPosition(measure.LinkElements, wavelength);

            // en el caso de la detección de Delta_Ref no se detecta nada, salvo con retro, así que necesito mirar los Deltas o sea las IPABs

             if (significantReflectanceAugmentations.Count < 1)
             {
                 List<BaseLinkElement> deltaRefs = new List<BaseLinkElement>();
                 List<BaseLinkElement> detectorsInsideNullingDynamics = new List<BaseLinkElement>();

                 foreach (LinkElement le in lesList)
                 {
                     OlmPhysicalEvent ope = le.PhysicalEvents.FindByWavelength(wavelength);
                     if (ope != null && ope.MultiPulseData != null)
                     {
                         // An element qualifies with a peak SNR above 6 or with the clean
                         // high-reflectance appraisal flag set.
                         if (ope.MultiPulseData.PeakSnr > 6 || (ope.PhysicalEvent.Status & EofStatus.HighReflectanceCleanAppraisal) == EofStatus.HighReflectanceCleanAppraisal)
                         {
                             detectorsInsideNullingDynamics.Add(le);
                         }
                     }
                 }

                 DetectHrdConflictsWithPeakDifference(detectorsInsideNullingDynamics, deltaRefs, wavelength, refD, attD);

                 //simplified version: HRD detection based on video width increment in nulling.
                 if (nullingTrace.Pulse < 4e-9) //only 4nsec if checked, this add some process load
                 {
                     DetectHrdConflictWithWidthDifference(detectorsInsideNullingDynamics, inputNulling.LinkElements, deltaRefs, wavelength);
                 }
                 
                 
                 
                 AddConflictsFromList(measure.LinkElements, deltaRefs, hrdToDetect, hrdIdToCreateInMeasure, rdIdToCreateInMeasure);
             }

            // Loss is computed again because conflicts added just above may have created new
            // remote devices, and echo removal runs again for the same reason.
            SetRdLoss(measure, orLoss, wavelength);

            // remove hrdEcho again
            RemovePossibleHrdEcho(measure);

            SetRdReferenceLoss(measure);

            SetRdLossBudget(measure, inputBaseline, wavelength);

            SetRdInitialLoss(measure);
            OlmAnalysis.StoreMultiPulseAttributeInData(measure);
            AddHrdsToMeasure(inputNulling.ExpectedLinkElements, measure);

            LinkElementCollection allHrds = GetAllRDWithID(measure.LinkElements);

            // Reverse loop while removing: only devices with Detect status are kept for display
            // and for link length.
            for (int i = allHrds.Count - 1; i >= 0; i--)
            {
                LinkElement elementToReplot = (LinkElement)allHrds[i];
                if (elementToReplot.Hrd.Status != HrdStatus.Detect)
                {
                    allHrds.Remove(elementToReplot);
                }
            }

            AddHrdsToMeasure(allHrds, measure);

            // Unlike the other paths, the zero here is set with an offset of 0.
            if (baselineZeroResetted)
            {
                SetZeroPosition(measure, inputBaseline, 0);
            }

            // prefer the highest hrd to display 
            foreach (LinkElement le in measure.LinkElements)
            {
                if (le.Hrd != null && le.Type != LinkElementType.IPAB)
                {
                    le.Hrd.MostValuable = false;
                }
            }

            LinkElement displayPeak = null;

            // With no detected device, the link length and loss are NaN and an out-of-range
            // element carries the no-new-device report.
            if (allHrds.Count < 1)
            {
                double position = GetFarthestPossibleHrdPosition(measure);
                LinkElement outOfRangeElement = AddOutOfRangeElement(measure, position);
                outOfRangeElement.LinkReports.Add(new NoNewHrdDetectedLinkReport());

                // OLM-4755 : link length shouldn't be set in such situations
                measure.LinkLength = double.NaN;
                measure.LinkResults.FindByWavelength(wavelength).Loss = double.NaN;
            }
            else
            {
                // The first entry is used after SetNewHrdAsMostValuable, which may reorder the
                // list, and it sets the link length, the loss and the loss accuracy.
                SetNewHrdAsMostValuable(allHrds);
                displayPeak = allHrds[0];
                measure.LinkLength = allHrds[0].Position;

                LinkResult measLinkRes = measure.LinkResults.FindByWavelength(wavelength);
                measLinkRes.Loss = allHrds[0].Hrd.Loss;
                measLinkRes.LossAccuracy = allHrds[0].Hrd.LossAccuracy;
            }

            if (allHrds.Count > 1)
            {
                measure.LinkReports.Add(new MultiplePeaksDetectedLinkReport());
            }

            AddLinkElementIDs(measure, false);
            //rerun IDs and eof status detection
            AdjustLinkEndAndEofStatuses(measure.LinkElements);

            //remove eof statuses previously computed
            RemoveLinkEndStatuses(measure);

            // update length of the firts fiber element
            ReajustFiberSectionLength(measure);

            //Reajusting HIDDEN section of linkElements from the first event found to the last.
            LinkElementCollectionTools.UpdateHiddenSections(measure.LinkElements);

            //Setting the measure end point, from the first event found (OLM connector, usually).
            LinkElement startOfMeasureElement = measure.LinkElements[0];
            // Assumes the list is not empty; the first element and every splitter must never raise
            // an end-of-fiber alarm.
            startOfMeasureElement.Status |= LinkElementStatus.None;

            for (int i = 0; i < measure.LinkElements.Count; i++)
            {
                LinkElement le = measure.LinkElements[i] as LinkElement;
                if (le.Type == LinkElementType.Splitter)
                {
                    le.Status |= LinkElementStatus.None;
                }

            }



            AddIdLinkReports(measure);
            RemoveInaplicableLinkReports(measure);




            FillLineObject(measure, inputBaseline, wavelength, false, displayPeak);

            if (allHrds.Count > 0)
            {
                //Application of MaxLoss threshold to HRDs creates a conflict with the RD-FND Status report, 
                //preventing the correct functioning of the context menu.
                //At this moment this is ignored by suppressing the RbsStatus = RE_Assessable which is no longer valid in this situation
                measure.Line.RbsTracesStatus = RbsTraceStatus.RbsAssessable;
            }

            LinkElementCollectionTools.SuppressOtdrConnectorFail(measure.LinkElements);

        }
        /// <summary>
        /// Surveillance path: it re-evaluates the remote devices already expected from the nulling
        /// against the current measure, without searching for new ones.
        /// </summary>
        public static void NodeAnalyseHrdSurveillance(OlmMeasurement measure, SinglePulseTraceCollection singlePulseTraces, OlmMeasurement inputBaseline, OlmMeasurement inputNulling)
        {
            bool baselineZeroResetted = ResetZeroPosition(inputBaseline, inputNulling);
            ConstructLogSamples(singlePulseTraces);

            // outputs a NullingMeasurement with an improved Linearizer stitch
            CreateNullingMeasurement(measure, inputBaseline, singlePulseTraces);

            double wavelength = GetWavelength(singlePulseTraces);


            OlmAnalysis.BuildMultiPulseEventAttributes(inputNulling);
            inputNulling = CreateNullingMeasurement(inputNulling);

            // Now we adjust distances with the dilatation correction
            CorrectDilatation(measure, inputNulling, false);

            // realignement
            MatchElements(inputNulling.LinkElements, measure, false, false);

            // On cree le concatenated pour inputNulling

            LinkElementCollection concatenatedLinkElements = (LinkElementCollection)measure.LinkElements.Clone();
            foreach (LinkElement le in inputNulling.LinkElements)
            {
                concatenatedLinkElements.Add(le);
            }

            // on ajoute des ids a tous les links elements (juste dans inputNulling le reste ils devraient deja les avoir)
            AddLinkElementIDs(measure, false, null, concatenatedLinkElements);


            // on insere les RefLoss  dans linkElements apres le spliter si besoin
            InsertUnmatchedRefEvents(inputNulling.LinkElements, measure);
            InsertUnmatchedRefEvents(measure.LinkElements, inputNulling, true);

            // Both the nulling and the measure must carry a splitter, since the trimming and the
            // hiding below depend on it.
            BaseLinkElement splitterLE = GetSplitterFromMeasure(inputNulling, true);
            if (splitterLE == null)
            {
                throw new Exception("The splitter annotation is missing from the input Nulling");
            }

            BaseLinkElement splitterLEMeasure = GetSplitterFromMeasure(measure, true);
            if (splitterLEMeasure == null)
            {
                throw new Exception("The splitter annotation has not been transfered to the measure");
            }

            // OLM-4673: some peaks below the OTDR noise are not being detected after a 2nd dilatation is detected (that should be ignored).
            // By adjusting the traces after the splitter, the events with amplitude below the noise become evident again
            AdjustTracesAfterTheSplitter(inputNulling, wavelength);
            AdjustTracesAfterTheSplitter(measure, wavelength);

            // The splitter is hidden here, and the elements between the first one and the splitter
            // are removed in reverse order, keeping both. If no splitter is found, nothing is
            // removed.
            int trimIndex = 0;
            for (int i = 0; i < measure.LinkElements.Count; i++)
            {
                if (measure.LinkElements[i].Type == LinkElementType.Splitter)
                {
                    trimIndex = i;
                    measure.LinkElements[i].Hidden = true;
                    break;
                }
            }
            for (int i = trimIndex - 1; i > 0; i--)
            {
                measure.LinkElements.RemoveAt(i);
            }

            // -- Create the Link results -- (Loss - LossAccuracy - TIL - TILAccuracy) from inputBaseline

            LinkResult linkResult = measure.LinkResults.FindByWavelength(wavelength);
            if (linkResult == null)
            {
                linkResult = new LinkResult();
                linkResult.Wavelength = wavelength;
                measure.LinkResults.Add(linkResult);
            }

            LinkResult linkResultBaseline = inputBaseline.LinkResults.FindByWavelength(wavelength);
            if (linkResultBaseline != null)
            {
                linkResult.Loss = Double.NaN;
                linkResult.LossError = 0.0;
                linkResult.LossAccuracy = linkResultBaseline.LossAccuracy;

                linkResult.TestInjectionLoss = linkResultBaseline.TestInjectionLoss;
                linkResult.TestInjectionLossAccuracy = linkResultBaseline.TestInjectionLossAccuracy;
            }
            else
            {
                linkResult.Loss = Double.NaN;
                linkResult.LossError = 0.0;
                linkResult.LossAccuracy = ValueAccuracy.NotAvailable;

                linkResult.TestInjectionLoss = Double.NaN;
                linkResult.TestInjectionLossAccuracy = ValueAccuracy.NotAvailable;


            }

            AdjustTracesUsedForReflectanceComparison(measure, inputNulling);
            AdjustTracesUsedForReflectanceComparison(inputNulling, measure);

            double orLoss = measure.LinkResults.FindByWavelength(wavelength).TestInjectionLoss;

            ComputeF2ReflectancesRelativeToInjection(measure, orLoss, wavelength);

            double orLossOfENull = inputNulling.LinkResults.FindByWavelength(wavelength).TestInjectionLoss;

            ComputeF2ReflectancesRelativeToInjection(inputNulling, orLossOfENull, wavelength);

            ComputeHrdDeviations(measure, wavelength);

            measure.Tier1Test = true;


            OlmAnalysis.StoreMultiPulseAttributeInData(measure);

            AddHrdsToMeasure(inputNulling.ExpectedLinkElements, measure);

            if (baselineZeroResetted)
            {
                // Update ADM zero
                double offset = inputNulling.LinkResults.FindByWavelength(wavelength).PositionCompensationOffset;
                SetZeroPosition(measure, inputBaseline, offset);
            }

            LinkElementCollection allHrds = GetAllRDWithID(measure.LinkElements);
            LinkElement hrdEvent = null;
            if (allHrds.Count < 1)
            {
                measure.LinkLength = Double.NaN;
                measure.LinkResults.FindByWavelength(wavelength).Loss = Double.NaN;
            }
            else
            {
                // prefer the highest hrd to display 
                foreach (LinkElement le in allHrds)
                {
                    le.Hrd.MostValuable = false;
                }

                // Unlike install, surveillance takes the last identified device for the display,
                // link length and loss.
                hrdEvent = allHrds[allHrds.Count - 1];
                measure.LinkLength = allHrds[allHrds.Count-1].Position;
                measure.LinkResults.FindByWavelength(wavelength).Loss = allHrds[allHrds.Count - 1].Hrd.Loss;
                measure.LinkResults.FindByWavelength(wavelength).LossAccuracy = allHrds[allHrds.Count - 1].Hrd.LossAccuracy;

            }

            AddLinkElementIDs(measure, false);
            //rerun IDs and eof status detection
            AdjustLinkEndAndEofStatuses(measure.LinkElements);

            //remove eof statuses previously computed
            RemoveLinkEndStatuses(measure);

            // update length of the firts fiber element
            ReajustFiberSectionLength(measure);

            //Reajusting HIDDEN section of linkElements from the first event found to the last.
            LinkElementCollectionTools.UpdateHiddenSections(measure.LinkElements);

            //Setting the measure end point, from the first event found (OLM connector, usually).
            LinkElement startOfMeasureElement = measure.LinkElements[0];
            startOfMeasureElement.Status |= LinkElementStatus.None;

            for (int i = 0; i < measure.LinkElements.Count; i++)
            {
                LinkElement le = measure.LinkElements[i] as LinkElement;
                if (le.Type == LinkElementType.Splitter)
                {
                    le.Status |= LinkElementStatus.None;
                }

            }

            AddIdLinkReports(measure);
            RemoveInaplicableLinkReports(measure);

            FillLineObject(measure, inputBaseline, wavelength, false, hrdEvent);

            LinkElementCollectionTools.SuppressOtdrConnectorFail(measure.LinkElements);

        }
        /// <summary>
        /// Link loss monitoring: the measure loss is the baseline loss plus the trace difference
        /// measured by the comparator.
        /// </summary>
        public static TraceComparator NodeAnalyseLinkLossMonitoring(OlmMeasurement measure, SinglePulseTraceCollection singlePulseTraces, OlmMeasurement inputBaseline)
        {
            // Clear for consistency
            measure.SinglePulseTraces.Clear();
            measure.LinkResults.Clear();
            measure.LinkElements.Clear();

            // Global check: We expect an input link for this type of analysis
            if (inputBaseline == null)
            {
                throw new UnableToMeasureException("Monitoring analysis not allowed without inputBaseline");
            }

            // Global check: We expect the input link to be valid for monitoring (if we plan to do it)
            if (inputBaseline != null && inputBaseline.Line == null || inputBaseline.Line.RbsTracesStatus != RbsTraceStatus.NotConsidered)
            {
                throw new UnableToMeasureException("Monitoring analysis not allowed: inputBaseline RbsStatus is inadequate");
            }


            double wavelength = GetWavelength(singlePulseTraces);

            // -- Single pulse traces --
            // Add Traces to newMeasure
            for (int i = 0; i < singlePulseTraces.Count; i++)
            {
                measure.SinglePulseTraces.Add(singlePulseTraces[i]);
            }
            // Clean for acquisition time
            measure.OpticalSwitches.Clear();

            // -- Analysis -- 
            OlmAnalysis analysis = new OlmAnalysis() { IsPointToMultipointAnalysis = false, OlmMeasurement = measure, CurrentWavelength = wavelength, CombineSwitchSubElements = true };
            analysis.Analyse(singlePulseTraces, true);

            TraceComparator traceComparator = new TraceComparator()
            {
                // -- configuration for baseline comparison: --

                Baseline = inputBaseline,
                Measure = measure,

                // Worst-case aceptable noise 
                TargetComparisonNoise = 0.2,

                // Default is 3.0, see method summary
                SigmaFactor = 3.0,

                // Only register for OLM
                CompareOnlyAtTargetPrecision = true,

                CompareOutsideTheDilatationWindow = true,
            };

            // Set target Id to compare
            foreach (SinglePulseTrace trace in measure.SinglePulseTraces)
            {
                // If several traces carry the target tag, the last one found sets the ID to
                // compare.
                if (trace.TemplateComment.Contains(OlmMeasurement.ScanMonitoringTarget))
                {
                    // note: IdOfTracesToClone is the old common for passing Ids between traces
                    traceComparator.IdOfTracesToCompare = OlmMeasurement.GetAttributeValue(trace.TemplateComment, OlmMeasurement.TraceIdForCloning);
                }
            }

            traceComparator.IsMeasureLinkEndLevelSimilarToBaseline();

            LinkElement endOfF1 = GetEndOfF1(traceComparator.Baseline.LinkElements, true);
            LinkResult linkResultBase = traceComparator.Baseline.LinkResults.FindByWavelength(wavelength);

            if (measure.LinkResults.FindByWavelength(wavelength) == null)
            {
                throw new UnableToMeasureException("LinkResult cannot be null for the measure, LinkResults should have already been computed");
            }

            // No link results computed for Monitoring
            if (measure.LinkResults.Count == 0)
            {
                LinkResult measureLinkResult = new LinkResult();
                measureLinkResult.Wavelength = wavelength;
                measure.LinkResults.Add(measureLinkResult);
            }

            LinkResult measureLinkResult1 = measure.LinkResults.FindByWavelength(wavelength);


            // Update the Show elements -- (Deviation)
            LinkResultDeviation deviation = new LinkResultDeviation();
            deviation.Loss = traceComparator.Difference;
            deviation.LossError = Math.Abs(traceComparator.Precision);
            // Fine accuracy: Only valid for bellow noise, use noise floor calculation
            deviation.InjectionLoss = Double.NaN;
            // The summed baseline sample at the link end index, normalized and with the stitch
            // gain removed, gives the noise floor level.
            double noiseFloorSum = (double)traceComparator.BaselineTrace.AcquisitionDataAtInjection.SummedSamples[traceComparator.LinkEndIndice] *
                traceComparator.BaselineTrace.AcquisitionDataAtInjection.NormalizationFactor /
                traceComparator.BaselineTrace.AcquisitionDataAtInjection.NormalizationGainAppliedForStitch;

            // 5·log10 turns the level into one-way dB. For example, a sum of 10000 gives 20, minus
            // the difference.
            double linkLossReferenceValue = 5 * Math.Log10(noiseFloorSum) - traceComparator.Difference;

            // Fine only when the reference value is within 0.5 of the measure RMS noise; otherwise
            // the accuracy keeps its default value.
            if (linkLossReferenceValue <= traceComparator.MeasureTrace.RmsNoise + 0.5)
            {
                deviation.LossAccuracy = ValueAccuracy.Normal;
            }

            deviation.InjectionAccuracy = ValueAccuracy.NotAvailable;
            measure.LinkResults.FindByWavelength(wavelength).Deviation = deviation;

            measureLinkResult1.Wavelength = wavelength;
            measureLinkResult1.Loss = linkResultBase.Loss + traceComparator.Difference;
            double baseLinkLossError = traceComparator.Baseline.LinkResults.FindByWavelength(wavelength).LossError;
            double precision = traceComparator.Precision;
            // Errors are combined as root-sum-square. For example, 0.3 and 0.4 give 0.5.
            measureLinkResult1.LossError = Math.Sqrt(Math.Pow(baseLinkLossError, 2) + Math.Pow(precision, 2));
            measureLinkResult1.LossAccuracy = ValueAccuracy.NotAvailable;
            // Any one of these conditions gives Fine: the end of F1 is the OTDR, it has a clean
            // low-reflectance appraisal, or the deviation is Fine. The sub-element test below can
            // still set Fine.
            if (endOfF1.Type == LinkElementType.TestEquipment)
            {
                measureLinkResult1.LossAccuracy = ValueAccuracy.Normal;
            }
            else if ((endOfF1.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Status & EofStatus.LowReflectanceCleanAppraisal) == EofStatus.LowReflectanceCleanAppraisal)
            {
                measureLinkResult1.LossAccuracy = ValueAccuracy.Normal;
            }
            else if (deviation.LossAccuracy == ValueAccuracy.Normal)
            {
                measureLinkResult1.LossAccuracy = ValueAccuracy.Normal;
            }

            if (endOfF1.SubLinkElements.Count > 0)
            {
                SubLinkElement subEndOfF1 = (SubLinkElement)endOfF1.SubLinkElements[0];
                // A first sub-element that is not a splitter or the OTDR, and not flagged as a
                // noise or unrecoverable splice reject, also makes the accuracy Fine.
                if (subEndOfF1.Type != LinkElementType.Splitter && subEndOfF1.Type != LinkElementType.TestEquipment && ((subEndOfF1.Status & LinkElementStatus.None) != LinkElementStatus.None && (subEndOfF1.Status & LinkElementStatus.None) != LinkElementStatus.None))
                {
                    measureLinkResult1.LossAccuracy = ValueAccuracy.Normal; 
                }      
            }

            // Only the first element is kept, which needs at least one element after the analysis.
            LinkElement startingLe = measure.LinkElements[0];
            measure.LinkElements.Clear();
            measure.LinkElements.Add(startingLe);

            // Hide aditional data after the link end
            measure.LinkLength = Double.NaN;

            // Mark as incomplete
            measure.Tier1Test = true;

            // Standard fillLinkObject to store traces in measure.Line and other bits
            FillLineObject(measure, null, wavelength, false, null);

            return traceComparator;
        }
    }
}
