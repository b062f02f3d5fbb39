using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Message = Ralsanex.Diagnostics.Message;
using MultiInstrumentDevice = Ralsanex.Instruments.MultiInstrumentDevice;

using Int32Collection = Ralsanex.Otdr.Int32Collection;
using DoubleCollection = Ralsanex.Otdr.DoubleCollection;

using Point = Ralsanex.Maths.Point;
using TransferFunction = Ralsanex.Maths.TransferFunction;
using Segment = Ralsanex.Maths.Segment;

using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Simulation;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Olm.Threshold;
using Ralsanex.Olm.SignalProcessing.LinkResults;
using Ralsanex.Olm.SignalProcessing.AutomatedAnalysis;
using Ralsanex.Olm.SignalProcessing.Exceptions;
using Ralsanex.Olm.SignalProcessing.Tools;
using Ralsanex.Olm.SignalProcessing.MaintenanceThreshold;
using Ralsanex.Olm.SignalProcessing.DataDictionary;
using Ralsanex.Olm.SignalProcessing.MatchingEvents;




namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public partial class OlmNodeAnalysis
    {

        #region compute RD losses that compensate for potential RD nullings


        private static void SetRdLossBudget(OlmMeasurement measure, OlmMeasurement baseline, double wavelength)
        {

            // For RD0, loss is measured at RD0 position. All following RDs need a loss budget that compensates for a potential RD nulling.

            Otdr.Threshold.BasicThreshold inputRdRatioThreshold = measure.Thresholds.Otdr.FindByWavelength(wavelength);

            // With no threshold for this wavelength the cap stays infinite, and Math.Min then keeps
            // the computed RD loss budget.
            double inputRdRatio = double.PositiveInfinity;

            if (inputRdRatioThreshold != null)
            {
                inputRdRatio = inputRdRatioThreshold.MaximumSpanLoss.Fail; 
            }


            foreach (LinkElement le in measure.LinkElements)
            {
                if (le.Hrd != null)
                {
                    double tmpLossBudget = GetRdLossBudget(measure, baseline, wavelength, le.Position, false);

                    // we want to limit the loss budget offset to a reasonnable value if input RD is nulled

                    tmpLossBudget = Math.Min(tmpLossBudget, inputRdRatio);  

                    le.Hrd.LossBudget = tmpLossBudget;
                }
            }

        }

        private static double GetRdLossBudget(OlmMeasurement measure, OlmMeasurement baseline, double wavelength, 
                                                double position, bool usePreviousCurveLevel)
        {

            double fiberAttVal = GetFiberAttenuationValue(measure, wavelength);

            double expectedLossF1;

            double fiberLength; // this could sometimes be != l1 length e.g. because of splitter

            if (baseline != null)
            {
                expectedLossF1 = GetExpectedLossF1(baseline, wavelength);

                BaseLinkElement linkEnd = null;

                foreach (BaseLinkElement le in baseline.LinkElements.GetLinkElementsEnumerator())
                {
                    if ((le.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                    {
                        linkEnd = le;

                        break;
                    }
                }

                // The baseline needs a LinkEnd element, since its position is the reference
                // length.
                if (linkEnd == null)
                {
                    throw new UnableToMeasureException("LinkEnd element not identified, check linkLoss computation");
                }

                fiberLength = linkEnd.Position;
            }
            else
            {
                expectedLossF1 = 0;

                fiberLength = 0;

                foreach (LinkElement le in measure.LinkElements)
                {
                    fiberLength = le.Position;

                    // When previous curve levels are asked for, stop at the splitter before its
                    // own curve level is read, so the split does not enter the reference.
                    if (usePreviousCurveLevel && IsOrContainsSplitter(le))
                    {
                        break;
                    }

                    if (le.PhysicalEvents.FindByWavelength(wavelength) != null && !double.IsNaN(le.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.CurveLevel))
                    {
                        // Expected loss comes from the last valid curve level, measured down from
                        // 60; later elements overwrite earlier ones until a splitter stops the
                        // loop.
                        expectedLossF1 = 60 - le.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.CurveLevel;
                    }

                    if (le.Type == LinkElementType.Splitter)
                    {
                        // Curve levels after the first splitter are not used.
                        break;
                    }
                }

                // Adjust with any splitter loss based on setup

                double splitterLosses = 0;

                foreach (LinkElement le in measure.ExpectedLinkElements)
                {
                    if (le.Type == LinkElementType.Splitter)
                    {
                        double splitterBudgetLoss = double.NaN;

                        if (measure.Thresholds != null && measure.Thresholds.LossBudget != null && measure.Thresholds.LossBudget.Splitters != null)
                        {
                            splitterBudgetLoss = measure.Thresholds.LossBudget.Splitters.FindSplitterBudgetLoss(le.SplitterRatio);
                        }

                        if (double.IsNaN(splitterBudgetLoss))
                        {
                            // Fallback splitter loss of 3.22 dB per doubling of the split.
                            // Example: ratio 32 gives 3.22 * 5 = 16.1 dB; a ratio of 1 gives 0,
                            // and a ratio of 0 gives negative infinity.
                            splitterBudgetLoss = 3.22 * Math.Log(le.SplitterRatio) / Math.Log(2);
                        }

                        splitterLosses += splitterBudgetLoss; 
                    }
                }

                expectedLossF1 += splitterLosses;
            }


            // Budget = expected loss up to the reference length, plus fibre loss beyond it.
            // Example: 20 dB expected, RD at 5000 m, reference 3000 m, 0.35 dB/km gives 20 + 2000
            // * 0.35 / 1000... the product is in the units of the attenuation value, and positions
            // before the reference add nothing.
            double tmpLossBudget = expectedLossF1 + Math.Max(0, (position - fiberLength) * fiberAttVal);


            return tmpLossBudget;

        }

        private static double GetFiberAttenuationValue(OlmMeasurement measure, double wavelength)
        {

            double fiberAtt;

            OtdrParameters otdrParam = measure.OtdrParameters.FindByWavelength(wavelength);

            if (otdrParam != null)
            {
                fiberAtt = otdrParam.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation;
            }
            else
            {
                // With no OTDR parameters for the wavelength, typical G.652.D attenuation is used.
                PhysicalFiberCharacteristics pfc = new PhysicalFiberCharacteristics(wavelength, FiberCode.G652D);                
                fiberAtt = pfc.TypicalFiberAttenuation;
            }

            return fiberAtt;
        }

        private static double GetExpectedLossF1(OlmMeasurement measure, double wavelength)
        {

            double tmpLoss = 0;

            LinkResult linkRes = measure.LinkResults.FindByWavelength(wavelength);

            // The baseline link result for this wavelength must exist before this is called.
            if (linkRes == null)
            {
                throw new UnableToMeasureException("F1 expected loss cannot be computed. " +
                    "Baseline's linkResult for the given wavelength must be computed beforehand");
            }


            tmpLoss += linkRes.Loss;

            double splitterLosses = 0;

            foreach (LinkElement le in measure.ExpectedLinkElements)
            {
                if (le.Type == LinkElementType.Splitter)
                {
                    double splitterBudgetLoss = double.NaN;

                    if (measure.Thresholds != null && measure.Thresholds.LossBudget != null && measure.Thresholds.LossBudget.Splitters != null)
                    {
                        splitterBudgetLoss = measure.Thresholds.LossBudget.Splitters.FindSplitterBudgetLoss(le.SplitterRatio);
                    }

                    if (double.IsNaN(splitterBudgetLoss))
                    {
                        splitterBudgetLoss = 3.22 * Math.Log(le.SplitterRatio) / Math.Log(2);
                    }

                    splitterLosses += splitterBudgetLoss; 
                }
            }


            tmpLoss += splitterLosses;


            return tmpLoss;
        }

        #endregion

        #region manage HRD reference and initial losses

        private static void SetRdReferenceLoss(OlmMeasurement measure)
        {
            foreach (LinkElement le in measure.LinkElements)
            {
                if (le.Hrd != null)
                {
                    // The current loss becomes the reference, along with its accuracy.
                    le.Hrd.ReferenceLoss = le.Hrd.Loss;

                    le.Hrd.ReferenceLossAccuracy = le.Hrd.LossAccuracy;
                }
            }
        }

        private static void SetRdInitialLoss(OlmMeasurement measure)
        {
            foreach (LinkElement le in measure.LinkElements)
            {
                if (le.Hrd != null)
                {
                    le.Hrd.InitialLoss = le.Hrd.Loss;
                }
            }
        }

        #endregion

        #region input nulling detection

        private static LinkElement IsInputNullingValid(LinkElementCollection knownMeasureElements, double wavelength)
        {
            // returns the first element whose reflectance is below -4 dB or cannot be measured.
            // why reflectance can be not be measured :
            // the splitter event is perturbed by ghost
            // the splitter event is missed by event detection
            // other events preceeds it within a close distance
            
            foreach (LinkElement elem in knownMeasureElements)
            {
                OlmPhysicalEvent event1 = elem.PhysicalEvents.FindByWavelength(wavelength);
                // The first element with no event, no raw deviation, or reflectance below -4 dB is
                // returned; null means every element is fine.
                if (event1 == null || event1.RawDeviation == null || event1.RawDeviation.Reflectance < -4)
                {
                    return elem;
                }
            }

            return null;
        }
        #endregion
        #region HRD peaks identification methods


        private static double GetFarthestPossibleHrdPosition(OlmMeasurement measure)
        {

            // The default limit lies 1 unit past the last link element; a detection trace can only
            // push it further out. Only the first detection trace is used.
            double farthestPossible = Math.Min(double.MaxValue, measure.LinkElements.Last().Position + 1.0); 


            foreach (SinglePulseTrace trace in measure.SinglePulseTraces)
            {
                if (OlmMeasurement.IsTraceHrdDetection(trace))
                {
                    double detectionAbsolutePosition = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(trace.RangeEnd);

                    farthestPossible = Math.Max(farthestPossible, detectionAbsolutePosition);

                    break;  // we only need the information once
                }
            }

            return farthestPossible;
        }

        // returns the median reflectance deviation and the minimum reflectance threshold
        private static void GetPowerVariationAdjustmentParams(LinkElementCollection knownMeasureElements, double wavelength,

            out double medianReflDeviation, out double minReflThreshold)
        {

            medianReflDeviation = 0.0;

            minReflThreshold = 1.6; // in dB

            int nbHrd = 0;

            foreach (LinkElement elem in knownMeasureElements)
            {
                if (elem.Hrd != null)
                {
                    nbHrd++;
                }
            }

            double[] reflectances = new double[nbHrd];

            int index = 0;

            for (int j = 0; j < knownMeasureElements.Count; j++)
            {
                if (knownMeasureElements[j].Hrd != null)
                {
                    // Assumes every HRD element has an event with a raw deviation at this
                    // wavelength; a missing one throws here.
                    reflectances[index] = knownMeasureElements[j].PhysicalEvents.FindByWavelength(wavelength).RawDeviation.Reflectance;
                    index++;
                }
            }



            Array.Sort<double>(reflectances);  // increasing order...


            if (reflectances.Length > 1)
            {
                double[] reducedReflectances = new double[reflectances.Length - 1];

                // The largest reflectance is dropped before the median, as it is taken to be the
                // RD nulling.
                Array.Copy(reflectances, reducedReflectances, reflectances.Length - 1);  // we skip last HRD peak value -> assumed to be RD nulling

                double medianOnReduced = DspTools.Median(reducedReflectances);

                // Two-cluster k-means: one seed at the median of the rest, the other at least 1.2
                // dB above it, so the high outliers fall into the second cluster and the first
                // holds the ordinary RD peaks.
                List<double> centroids = new List<double>() { medianOnReduced, Math.Max(medianOnReduced + 1.2, reflectances.Last()) };
                List<double> elements = reflectances.ToList();
                
                List<List<double>> clusters = DspTools.ItterateKmeans1D(centroids, elements, 1000);

                reducedReflectances = clusters[0].ToArray();


                Array.Sort<double>(reducedReflectances);

                if (reducedReflectances.Length > 1)
                {
                    medianReflDeviation = DspTools.Median(reducedReflectances);

                    // The threshold is the spread from the median to the highest ordinary peak,
                    // never below 0.6 dB. With one HRD or fewer, the defaults of 0 and 1.6 dB are
                    // kept.
                    minReflThreshold = Math.Max(reducedReflectances.Last() - medianReflDeviation, 0.6);
                }
            }
        }


        private static LinkElementCollection DetectSignificantReflectanceAugmentations(LinkElementCollection measureLinkElements, 
               double wavelength, double medianReflDeviation)
        {
            LinkElementCollection hrdCandidates = new LinkElementCollection();
            
            // we want to focus on significant reflectance augmentation
            // - after the nulling, which cannot be the case for the input nulling or the meca/tray connections
            // - not taking care of inputNulling, which always contains a high reflectance...
            // we will then further discriminate possible events taking care of their measured length
            // we should really NOT have any high reflectance event before the nulling

            bool foundNulling = false;

            foreach (LinkElement le in measureLinkElements)
            {
                // Everything from the first splitter onwards counts as after the nulling; elements
                // before it are never candidates.
                if (le.Type == LinkElementType.Splitter)
                {
                    foundNulling = true;
                }

                if (foundNulling && le.Hrd == null)
                {
                    OlmPhysicalEvent olmEvent = le.PhysicalEvents.FindByWavelength(wavelength);

                    if (olmEvent != null && olmEvent.RawDeviation != null)
                    {
                        // we know that we are after the nulling event...
                        // we assume that the input or output connector movement/explosion will induce an attenuation greater than the sum of both.
                        // hence, we forcefully clean-up the loss... 

                        olmEvent.RawDeviation.Loss = double.NaN;

                        olmEvent.RawDeviation.PreviousFiberSectionLoss = double.NaN;


                        if (olmEvent.MultiPulseData != null)
                        {
                            // Reflectance shifted by the median deviation must go over 4 dB, and
                            // the peak must come from an HRD detection or desaturation trace.
                            if (olmEvent.RawDeviation.Reflectance + medianReflDeviation > 4)
                            {
                                if (OlmMeasurement.IsTraceHrdDetection(olmEvent.MultiPulseData.PeakTrace) ||
                                    OlmMeasurement.IsTraceHrdDesaturation(olmEvent.MultiPulseData.PeakTrace))
                                {
                                    hrdCandidates.Add(le);
                                }
                            }
                        }
                    }
                }
            }

            return hrdCandidates;
        }

        // this function is used to limit the impact of the adaptation of the loss budget to the conditions of measurement
        // for forks, we need the previous curve levels value because we cannot compute the reference of the split
        // when splitter is reached (or is just before), we do not want to take it into account!

        private static bool UseCurveLevelBeforeSplitter(LinkElementCollection hrdCandidates,
            OlmMeasurement measure)
        {
            bool useCurveLevels = false;

            LinkElementCollection measureLinkElementsRemovedEcho = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(measure, true);

            OlmPhysicalEventCollection events = LinkElementCollectionTools.ConvertLinkElementCollectionToOlmEventCollection(measureLinkElementsRemovedEcho, 0, 0);

            if (measureLinkElementsRemovedEcho.Count < 1)
            {
                return false;
            }

            if (hrdCandidates.Count < 1)
            {
                return false;
            }

            MultiPulseEventMatching matching = new MultiPulseEventMatching();

            // We need to match hard ware defined RD locations against measured events
            LinkElementCollection measurePositionMatchedwithHardware = matching.IdentifyMatchingElements(hrdCandidates, events);

            int index = 0;

            // Each matched candidate is checked against the flattened element at the same index;
            // any match returns true when that element is a splitter.
            for (int i = 0; i < measurePositionMatchedwithHardware.Count; i++)
            {
                LinkElement elem = measurePositionMatchedwithHardware[i];

                LinkElement expectedElem = measureLinkElementsRemovedEcho[index];

                if (elem != null && expectedElem.Type == LinkElementType.Splitter)
                {
                    return true;
                }

                index++;
            }


            return useCurveLevels;
        }

        private static LinkElementCollection RemoveSpuriousPeaks(LinkElementCollection hrdCandidates, OlmMeasurement measure, OlmMeasurement baseline, double wavelength,
            Hrd hrdPrototype, double delta, bool usePreviousCurveLevel)
        {
            if (hrdCandidates.Count < 1)
            {
                return hrdCandidates;
            }

            LinkElementCollection hrdCleanedCandidates = new LinkElementCollection();



            // A negative margin would shrink the budget and drop real RDs, so it is clamped to
            // zero.
            delta = Math.Max(0, delta);  // avoid negative delta values


            foreach (LinkElement le in hrdCandidates)
            {
                double lossBudget = GetRdLossBudget(measure, baseline, wavelength, le.Position, usePreviousCurveLevel); // we expect the RDs to be located before

                double rdHighestDetectableLoss = lossBudget + delta;

                // Lowest on-reflectance an RD could show after a round trip through the budget.
                // Example: budget 20 dB, delta 2 dB, nominal 10 dB gives -2 * 22 + 10 = -34 dB.
                double rdReflectanceMinimumThresholdOn = -2 * rdHighestDetectableLoss + hrdPrototype.NominalOnReflectance;  // divide the actual attenuation value by 2 to manage reflective OFF RDs and cables

                // We need to remove the ones that cannot be hrd (too far and not detectable by OLM/ODTR)...
                // thanks to the user settings, we can relax the max distance at which the RD will be considered.
                // we could generate a baseline with reflective events beyond the theoritical detection distance... this is actually the aim of the delta

                if (le.HighestReflectance > rdReflectanceMinimumThresholdOn)
                {
                    hrdCleanedCandidates.Add(le);
                }
            }

            return hrdCleanedCandidates;
        }


        // we can detect HRDs on the output splitter which is not actually an HRD
        private static void ManageNewlyIdentifiedHrdsOnSplitter(LinkElementCollection newlyIdentifiedHrds,
            BaseLinkElement nullingSplitter,
            OlmMeasurement measure)
        {

            // Default wavelength in metres, used only when no trace is marked for final analysis;
            // the last such trace wins.
            double analyzeTraceWavelength = 1.65e-6;

            // analyze trace wavelength can be != final analyze wavelength
            // whatever the wavelength, we should always have the same HRD detections/descriptions

            foreach (SinglePulseTrace trace in measure.SinglePulseTraces)
            {
                if (OlmMeasurement.IsTraceFinalAnalysis(trace))
                {
                    analyzeTraceWavelength = trace.Wavelength;
                }
            }


            // Indexed loop, as insertions during the body would break a foreach enumerator.
            for (int i=0; i<newlyIdentifiedHrds.Count; i++) // no foreach because we potentially add elements to the enumeration
            {
                LinkElement elem = newlyIdentifiedHrds[i];

                if (elem.Type == LinkElementType.Splitter)
                {
                    // This RD is no longer a splitter (is no longer considered as a target for the IN nulling)
                    // This RD might triggers rejection because it cannot be nulled!!!

                    elem.Type = LinkElementType.ReflectanceDefinition;
                    elem.SplitterRatio = 0;
                    elem.Status &= ~LinkElementStatus.None;

                    // We will remove this specific spliter input matching MMC from the baseline/monitoring hardware
                    // The idea is that the diagnostic function will monitor the RD s really desired rather than actual architecture.

                    // get the max tolerance of physical event, to use for re-insertion matching example 3.8 ->4.8
                    double posiMaxToleranceForHardwareInsertion = double.NegativeInfinity;
                    foreach (OlmPhysicalEvent olmPhysicalEvent in nullingSplitter.PhysicalEvents)
                    {
                        posiMaxToleranceForHardwareInsertion = Math.Max(posiMaxToleranceForHardwareInsertion, olmPhysicalEvent.PositionTolerance);
                    }

                    // A clone is inserted, so the original nulling splitter element is left as it
                    // was.
                    LinkElement replacedNullingSplitter = (LinkElement)nullingSplitter.Clone();

                    // The re-inserted splitter is placed at least 0.01 before the RD, so it sorts
                    // ahead of it.
                    replacedNullingSplitter.Position = Math.Min(elem.Position - 0.01, replacedNullingSplitter.Position);

                    foreach (OlmPhysicalEvent olmPhysicalEvent in replacedNullingSplitter.PhysicalEvents)
                    {
                        olmPhysicalEvent.PhysicalEvent.Position = replacedNullingSplitter.Position;
                        olmPhysicalEvent.PhysicalEvent.CursorA = replacedNullingSplitter.Position;
                        
                        olmPhysicalEvent.PositionTolerance = posiMaxToleranceForHardwareInsertion;

                        // Deviation and multi-pulse data are cleared so the inserted element is
                        // not judged on the old splitter's measured values.
                        olmPhysicalEvent.Deviation = null;  // we don't care about that for an element insertion in a flatenned link element collection
                                                            // this also avoids bugs because of reflectance too high (but it does not necessarily reflect reality!)
                        olmPhysicalEvent.RawDeviation = null;
                        olmPhysicalEvent.MultiPulseData = null;
                        olmPhysicalEvent.MultiPulseDataBA = null;
                        olmPhysicalEvent.PreviousFiberSection = null;
                        olmPhysicalEvent.PreviousFiberSectionShown = null;
                    }

                    replacedNullingSplitter.SubLinkElements.Clear();
                    
                    // see LinkReportsWrapper class, this becomes redundant information.
                    replacedNullingSplitter.LinkReports.Clear();

                    BaseLinkElement inserted = InsertLinkElement(replacedNullingSplitter, measure.LinkElements, measure);

                    foreach (OlmPhysicalEvent olmPhysicalEvent in inserted.PhysicalEvents)
                    {
                        // The tolerance is widened again after insertion, in case insertion gave
                        // the events a tighter one.
                        olmPhysicalEvent.PositionTolerance = Math.Max(olmPhysicalEvent.PositionTolerance, posiMaxToleranceForHardwareInsertion); // in case something goes wrong for physical event matching, 
                    }


                    AddLinkElementIDs(measure, false);

                    AdjustTracesUsedForReflectanceComparison(measure, measure);


                    // need to recompute peak position

                    double injectionLoss = 0;  // reset to 0...

                    // Takes the last non-NaN injection loss at the analysis wavelength; with none
                    // found it stays 0.
                    foreach (LinkResult res in measure.LinkResults)
                    {
                        double d2 = measure.LinkResults.FindByWavelength(analyzeTraceWavelength).TestInjectionLoss; 
                        
                        if (!double.IsNaN(d2))
                        {
                            injectionLoss = d2;
                        }
                    }

                    AdjustHrdPeaksPositionAndTolerance(measure, analyzeTraceWavelength);

                    ComputeF2ReflectancesRelativeToInjection(measure, injectionLoss, analyzeTraceWavelength);
                }
            }
        }

        #region limit false HRD detection on small reflectance max values

        private static LinkElementCollection DetectNewSmallReflectance(LinkElementCollection measureLinkElements, 
            LinkElementCollection inputNullingLinkElements, double wavelength)
        {

            // REMARK:
            // In principle we don't need to manipulate peak trace curve level... we only need it for FirstTraceBA and we can copy it
            // from PeakTraceBA whenever a peak trace is selected on firstTraceBA
            // We need to be sure that FirstTraceBA remains the same as acquired trace length + the MMC are the same even if we insert an element


            LinkElementCollection reflectanceCandidates = new LinkElementCollection();


            foreach (LinkElement le in measureLinkElements)
            {
                // Index 0 is the input nulling itself and is never a candidate.
                if (measureLinkElements.IndexOf(le)!=0)  // never detect RC on input nulling
                {
                    List<String> associatedIds = le.GetAllAssociatedIds();

                    LinkElementCollection nullingLe = LinkElementCollectionTools.GetAllLinkElementsAssociatedWithIdList(associatedIds, inputNullingLinkElements);

                    OlmPhysicalEvent olmEvent = null;

                    if (nullingLe.Count > 0 && nullingLe[0].PhysicalEvents.FindByWavelength(wavelength) != null)
                    {
                        olmEvent = nullingLe[0].PhysicalEvents.FindByWavelength(wavelength);
                    }

                    OlmPhysicalEvent peakLeOlmEvent = le.PhysicalEvents.FindByWavelength(wavelength);

                    // A candidate needs a positive reflectance on an HRD detection trace, while
                    // the matching input nulling event is saturated with peak SNR above 5.
                    if (peakLeOlmEvent != null && peakLeOlmEvent.MultiPulseData != null
                        && OlmMeasurement.IsTraceHrdDetection(peakLeOlmEvent.MultiPulseData.DetectionTrace) &&
                        peakLeOlmEvent.RawDeviation != null && peakLeOlmEvent.RawDeviation.Reflectance > 0 &&
                        olmEvent != null && (olmEvent.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated &&
                        olmEvent.MultiPulseData.PeakSnr > 5)
                    {
                        reflectanceCandidates.Add(le);
                    }
                }
            }

            return reflectanceCandidates;
        }
        #endregion

        private static void TagElementsAsHrds(LinkElementCollection newlyIdentifiedHrds, LinkElementCollection measureLinkElements, Hrd hrdPrototype, string rdString, string rdID)
        {
            foreach (LinkElement elem in newlyIdentifiedHrds)
            {
                elem.Hrd = (Hrd)hrdPrototype.Clone();
                elem.Hrd.Position = elem.Position; // don't remove ! In fact yes there is a remove important with cables to  adapt the HRD position... 
                elem.Hrd.Status = HrdStatus.HardwareMatched;
                elem.CustomElementName = rdString;  // we need a known custom name to make the difference between RD identified and real hardware input...
                // The ID is cleared before a new one is assigned, so the element receives a fresh
                // RD identifier.
                elem.ID = string.Empty; // reset the ID, as we surely know it!
                AddSingleLinkElementId(elem, measureLinkElements, rdID);
                elem.Hrd.ID = elem.ID;
                elem.Hidden = false; // just in case we potentially hide LEs
            }
        }

        private static void AddConflictsFromList(LinkElementCollection measureLinkElements, 
            List<BaseLinkElement> conflictedBaselinkElements, Hrd hrdPrototype, string rdString, string rdID)
        {


            // Distinct drops duplicates, so an element flagged by several checks gives only one
            // conflict entry.
            IEnumerable<BaseLinkElement> distinctList = conflictedBaselinkElements.Distinct<BaseLinkElement>();

            foreach (BaseLinkElement elem in distinctList)
            {
                LinkElement newHrdOrConflict = new LinkElement(elem);

                // Shifted 0.01 before the source element so that, after sorting by position, the
                // conflict marker comes first.
                newHrdOrConflict.Position -= 0.01;

                newHrdOrConflict.CustomElementName = rdString;  // we need a known custom name to make the difference between RD identified and real hardware input...

                newHrdOrConflict.Type = LinkElementType.HardwareDefinitionConflict;
                newHrdOrConflict.Status = 0;// reset all properties: it is not a splitter, no lead etc.
                AddSingleLinkElementId(newHrdOrConflict, measureLinkElements, rdID);

                foreach (OlmPhysicalEvent olmPhysicalEvent in newHrdOrConflict.PhysicalEvents)
                {
                    olmPhysicalEvent.PhysicalEvent.Position = newHrdOrConflict.Position;
                    olmPhysicalEvent.PhysicalEvent.Status = EventStatus.PEAK_POWER_TOO_LOW;
                }

                newHrdOrConflict.Hrd = (Hrd)hrdPrototype.Clone();
                newHrdOrConflict.Hrd.Position = newHrdOrConflict.Position; // don't remove ! In fact we should ensure they are still the same to avoid HRD position adaptation... 
                newHrdOrConflict.Hrd.Status = HrdStatus.HardwareMatched;
                newHrdOrConflict.Hrd.InConflict = true;  // this one merits a custom status !
                newHrdOrConflict.Hrd.ID = newHrdOrConflict.ID;

                Ralsanex.Olm.LinkReports.HrdInConflictLinkReport linkReport = new Ralsanex.Olm.LinkReports.HrdInConflictLinkReport(elem.ID);
                newHrdOrConflict.LinkReports.Add(linkReport);

                measureLinkElements.Add(newHrdOrConflict);
            }

            // Elements were appended at the end, so the collection must be sorted again by
            // position.
            LinkElementCollectionTools.SortLinkElementsByPosition(measureLinkElements);
        }

        #endregion

        #region RD conflict detection

        private static void DetectHrdConflictsWithPosition(LinkElementCollection currentLinkElements, double wavelength)
        {
            // identified RD conflicts...  references is the RD, j is a neighbouring element.

            foreach (LinkElement references in currentLinkElements)
            {
                double maxWait = 0.5;

                if (references.Hrd != null && references.Hrd.Status == HrdStatus.HardwareMatched && references.PhysicalEvents.FindByWavelength(wavelength) != null)
                {
                    OlmPhysicalEvent e = references.PhysicalEvents.FindByWavelength(wavelength);

                    // avoid using points of interest to be detected
                    if (e.MultiPulseData != null && e.MultiPulseData.DetectionTrace != null && e.MultiPulseData.DetectionTrace.AcquisitionDatas[0] != null)
                    {
                        SinglePulseTrace peakTrace = e.MultiPulseData.DetectionTrace;

                        double pulseWidth = peakTrace.PulseWidth;

                        double detectionBandwidth = peakTrace.AcquisitionDatas[0].Bandwidth;

                        // Resolution is taken as the time of flight 1/(2π·bandwidth), converted to
                        // distance.
                        double measurementResolution = peakTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(
                                                                                1 / (2 * Math.PI * detectionBandwidth));
                        // measurementResolutionField is in meters

                        // interactions could be perceived at 2/3 of width + resolution distance.

                        maxWait = Math.Max(maxWait, 2 * pulseWidth / 3 + measurementResolution);
                    }

                    foreach (LinkElement j in currentLinkElements)
                    {
                        if (references == j)// we skip the detection of the reference RD
                        {
                            continue;
                        }

                        // The negated test also takes NaN positions as in range.
                        if (!(Math.Abs(references.Position - j.Position) > maxWait))  // we are looking for events that are able to degrade RD detection
                        {
                            // handle case when events have not been detected for all wavelengths

                            if (j.PhysicalEvents.FindByWavelength(wavelength) == null)
                            {
                                continue;
                            }

                            OlmPhysicalEvent olmEvent = j.PhysicalEvents.FindByWavelength(wavelength);

                            if (olmEvent.MultiPulseData != null)
                            {
                                // A neighbour conflicts if its peak SNR is above 5 or it was
                                // missed by detection; the RD is then relabelled as a hardware
                                // conflict, once per neighbour found.
                                if (olmEvent.MultiPulseData.PeakSnr > 5 ||
                                    (olmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
                                {
                                    references.Hrd.InConflict = true;

                                    Ralsanex.Olm.LinkReports.HrdInConflictLinkReport linkReport = new Ralsanex.Olm.LinkReports.HrdInConflictLinkReport(j.ID);

                                    references.LinkReports.Add(linkReport);

                                    references.Type = LinkElementType.HardwareDefinitionConflict;
                                }
                            }
                        }
                    }
                }
            }
        }


        // Compare 2 lists of points of interest, if the same point has peak reflectance too high, we have a possible conflict
        private static void DetectHrdConflictsWithPeakDifference(List<BaseLinkElement> currentLinkElements, List<BaseLinkElement> identifiedConflicts, double wavelength, double reflectanceCompensation, double reflectanceThreshold)
        {
            if ((currentLinkElements != null))
            {
                foreach (BaseLinkElement currentLe in currentLinkElements)
                {
                    if (currentLe.PhysicalEvents.FindByWavelength(wavelength) != null)
                    {
                        OlmPhysicalEvent currentOlmEvent = currentLe.PhysicalEvents.FindByWavelength(wavelength);
                        
                        if (currentOlmEvent.RawDeviation != null)
                        {
                            double currentReflectance = currentOlmEvent.RawDeviation.Reflectance;

                            // The compensation is taken off before the threshold test, so raising
                            // it flags fewer peaks.
                            if (currentReflectance - reflectanceCompensation > reflectanceThreshold)
                            {
                                identifiedConflicts.Add(currentLe);
                            }
                        }
                    }
                }
            }
        }

        private static void DetectHrdConflictWithWidthDifference(List<BaseLinkElement> currentLinkElements, LinkElementCollection sourceLinkElements, List<BaseLinkElement> identifiedConflicts, double wavelength)
        {
            double tolerance = 2.0; // width measurements in meters

            if ((currentLinkElements != null) && (sourceLinkElements != null))
            {
                foreach (BaseLinkElement currentLe in currentLinkElements)
                {
                    foreach (LinkElement sourceLe in sourceLinkElements)
                    {
                        // we want to find elements of both list that have exact same id - e.g. from different reared configuration
                        if (currentLe.ID == sourceLe.ID)
                        {
                            // we want to be sure that reflectance measurements make sense before comparing, as we do not want to handle cases like 
                            // fiber germinated open connectors or long fibers disconnections

                            if (CheckValidity(currentLe, sourceLe, wavelength, 6.0))
                            {
                                OlmPhysicalEvent currentOlmEvent = currentLe.PhysicalEvents.FindByWavelength(wavelength);
                                OlmPhysicalEvent sourceOlmEvent = sourceLe.PhysicalEvents.FindByWavelength(wavelength);
                                
                                double widthDifference = GetWidthDifference(currentOlmEvent, sourceOlmEvent);

                                // Only widening counts: a narrower current peak gives a negative
                                // difference and is never flagged.
                                if (widthDifference > tolerance)
                                {
                                    identifiedConflicts.Add(currentLe);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if both elements have an event at the given wavelength with a peak SNR above minSnr,
        /// and both peak traces are HRD detection or HRD desaturation traces.
        /// </summary>
        private static bool CheckValidity(BaseLinkElement baseLinkElement, BaseLinkElement sourceLinkElement, double wavelength, double minSnr)
        {
            if ((baseLinkElement.PhysicalEvents.FindByWavelength(wavelength) != null) &&
                    (sourceLinkElement.PhysicalEvents.FindByWavelength(wavelength) != null))
            {
                OlmPhysicalEvent currentOlmEvent = baseLinkElement.PhysicalEvents.FindByWavelength(wavelength);
                OlmPhysicalEvent sourceOlmEvent = sourceLinkElement.PhysicalEvents.FindByWavelength(wavelength);

                bool hasSourceValidSnr = (sourceOlmEvent.MultiPulseData != null) && (sourceOlmEvent.MultiPulseData.PeakTrace != null)
                    && (sourceOlmEvent.MultiPulseData.Traces != null) && (sourceOlmEvent.MultiPulseData.PeakSnr > minSnr)
                    && (sourceOlmEvent.PhysicalEvent != null);

                bool hasCurrentValidSnr = (currentOlmEvent.MultiPulseData != null) && (currentOlmEvent.MultiPulseData.PeakTrace != null)
                    && (currentOlmEvent.MultiPulseData.Traces != null) && (currentOlmEvent.MultiPulseData.PeakSnr > minSnr)
                    && (currentOlmEvent.PhysicalEvent != null);

                // Both events need SNR above the limit and an HRD detection or desaturation peak
                // trace; any other case gives false.
                if (hasCurrentValidSnr && hasSourceValidSnr)
                {
                    SinglePulseTrace sourcePeakTrace = sourceOlmEvent.MultiPulseData.PeakTrace;

                    SinglePulseTrace currentPeakTrace = currentOlmEvent.MultiPulseData.PeakTrace;

                    if (OlmMeasurement.IsTraceHrdDetection(sourcePeakTrace) || OlmMeasurement.IsTraceHrdDesaturation(sourcePeakTrace))
                    {
                        if (OlmMeasurement.IsTraceHrdDetection(currentPeakTrace) || OlmMeasurement.IsTraceHrdDesaturation(currentPeakTrace))
                        {
                            return true;
                        }

                        return false;
                    }

                    return false; // we do not care about such points
                }

                return false;
            }

            return false;
        }

        private static double GetWidthDifference(OlmPhysicalEvent currentOlmEvent, OlmPhysicalEvent sourceOlmEvent)
        {
            double source = GetWidthPowerLevel(sourceOlmEvent);
            double comparison = GetWidthPowerLevel(currentOlmEvent);

            // Both widths are measured at the higher of the two levels, that is the one nearer the
            // peak, so they are compared at the same depth. A NaN level on either side makes the
            // difference NaN, and NaN never passes the tolerance test.
            double maxPowerLevel = Math.Max(source, comparison);

            double sourceWidth = GetWidth(sourceOlmEvent, maxPowerLevel);
            double comparisonWidth = GetWidth(currentOlmEvent, maxPowerLevel);

            return comparisonWidth - sourceWidth;
        }

        private static double GetWidth(OlmPhysicalEvent olmEvent, double widthPowerLevel)
        {
            if (double.IsNaN(widthPowerLevel))
            {
                return double.NaN;
            }

            double width;

            SinglePulseTrace t = olmEvent.MultiPulseData.PeakTrace;

            PhysicalEvent e = olmEvent.PhysicalEvent;

            double[] l_Samples = t.Samples;

            // The trace offset must match the one used in GetWidthPowerLevel, or the cursors land
            // on different samples.
            int traceOffset = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(t.AcquisitionDatas[0]);  // do not provide reference wavelength, hardcoded 
            // getting the right trace offset for all pictures is crucial.
            int d_StartCursor = t.ConvertPositionToSampleIndex(e.CursorA) + traceOffset;
            int d_EndCursor = t.ConvertPositionToSampleIndex(e.CursorB) + traceOffset;


            // Find max reflectance value (assumed to be the event)
            // not always at the cursor position!
            int peakIndex = DspTools.MaxIndex(l_Samples, d_StartCursor, d_EndCursor);
            double peakReflectance = l_Samples[peakIndex];


            int firstDetectedIndexesCrossingWidthLevel;

            // Scan from the start cursor towards the peak for the first rising sample above the
            // peak level plus the (negative) width level; if none is found the index stops at the
            // peak.
            for (firstDetectedIndexesCrossingWidthLevel = d_StartCursor + 1; firstDetectedIndexesCrossingWidthLevel < peakIndex; firstDetectedIndexesCrossingWidthLevel++)
            {
                if (l_Samples[firstDetectedIndexesCrossingWidthLevel] > peakReflectance + widthPowerLevel 
                    && l_Samples[firstDetectedIndexesCrossingWidthLevel] > l_Samples[firstDetectedIndexesCrossingWidthLevel - 1])
                {
                    break;
                }
            }

            int bound2 = firstDetectedIndexesCrossingWidthLevel - 1;


            int lastDetectedIndexCrossingWidthLevel = d_EndCursor - 1;
            // Mirror scan from the end cursor back towards the peak for the last falling sample
            // above the width level; the neighbour at index + 1 is read, so the start index is one
            // below the end cursor.
            for (; lastDetectedIndexCrossingWidthLevel > peakIndex; lastDetectedIndexCrossingWidthLevel--)
            {
                if (l_Samples[lastDetectedIndexCrossingWidthLevel] > peakReflectance + widthPowerLevel 
                    && l_Samples[lastDetectedIndexCrossingWidthLevel] > l_Samples[lastDetectedIndexCrossingWidthLevel + 1])
                {
                    break;
                }
            }

            int bound1 = lastDetectedIndexCrossingWidthLevel + 1;

            // Interpolate the fractional sample index where the level is crossed on each side; the
            // width is the gap between the two crossings, in samples.
            double widthBound2 = DspTools.InterpolationLineaire(l_Samples[bound2], (double)bound2, l_Samples[firstDetectedIndexesCrossingWidthLevel], (double)firstDetectedIndexesCrossingWidthLevel, peakReflectance + widthPowerLevel);
            double widthBound1 = DspTools.InterpolationLineaire(l_Samples[lastDetectedIndexCrossingWidthLevel], (double)lastDetectedIndexCrossingWidthLevel, l_Samples[bound1], (double)bound1, peakReflectance + widthPowerLevel);


            width = widthBound1 - widthBound2;

            // A negative width means the crossings came out inverted, so no width is reported.
            if (width < 0)
            {
                width = double.NaN;
            }

            return width;
        }

        private static double GetWidthPowerLevel(OlmPhysicalEvent olmEvent)
        {
            SinglePulseTrace t = olmEvent.MultiPulseData.PeakTrace;

            PhysicalEvent e = olmEvent.PhysicalEvent;

            double[] l_Samples = t.Samples;

            int traceOffset = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(t.AcquisitionDatas[0]);  // do not provide reference wavelength, hardcoded 
            // getting the right trace offset for all pictures is crucial.
            int d_StartCursor = t.ConvertPositionToSampleIndex(e.CursorA) + traceOffset;
            int d_EndCursor = t.ConvertPositionToSampleIndex(e.CursorB) + traceOffset;

            // Cursors that fall outside the sample buffer after the offset give NaN rather than an
            // out of range read.
            if (d_StartCursor < 0 || d_EndCursor > l_Samples.Length - 1)
            {
                return double.NaN;
            }

            // Find max reflectance value (assumed to be the event)
            // not always at the cursor position!
            int peakIndex = DspTools.MaxIndex(l_Samples, d_StartCursor, d_EndCursor);
            
            double maxPowerLevel = l_Samples[peakIndex];


            double rmsNoise = t.RmsNoise;

            double d_NoiseMargin = -4.0;  // WAS FORCED TO -1.0 in the past
            double distanceFromBottomOfTheValleyToNoise = 6.0; // actually 12.0 is the reference

            // There is an issue with the low reflective connector, can vary by plus or minus 4dB use minus


            // Check vertical relation of samples with respect to event peak 
            double tmpDropBeforePeak = DspTools.Min(l_Samples, d_StartCursor, peakIndex);

            double tmpDropAfterPeak = DspTools.Min(l_Samples, peakIndex, d_EndCursor);

            double tmpNoiseReference = rmsNoise + distanceFromBottomOfTheValleyToNoise;

            tmpDropBeforePeak -= maxPowerLevel;

            tmpDropAfterPeak -= maxPowerLevel;

            tmpNoiseReference -= maxPowerLevel;


            double[] l_PropertiesTmp4 = new double[]{ tmpDropBeforePeak, tmpDropAfterPeak, tmpNoiseReference, d_NoiseMargin };

            double prevElement = l_PropertiesTmp4.Max();

            // Keep the largest of the four negative levels; it must sit at least 0.75 dB below the
            // peak, else the peak is not taken as an event. Example: drops of -3 and -2 dB, noise
            // reference -10 dB, margin -4 dB give -2 dB, returned.
            if (prevElement <= -0.75)
            {
                return prevElement;
            }
            // If the peak does notcontain pertinent correlation with event, a NaN is returned
            return double.NaN;
        }
        #endregion
    }
}
