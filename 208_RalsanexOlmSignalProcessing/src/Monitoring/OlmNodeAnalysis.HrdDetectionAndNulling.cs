/*
 * Places Hrd link elements on an OLM measurement by working on a separate nulling measurement.
 * That measurement is a cleaned clone, re-analysed with only the hrd detection, hrd desaturation
 * and connector-loss traces flagged for final analysis, and its reflectances are then converted
 * using the injection loss. AutoDetectHrds marks strong peaks between the fiber end and the
 * splitter as new Hrds. DetectHrds instead matches expected RDs onto the nulling elements and
 * rebuilds the splitter ahead of them. Both public methods finish by writing their selected
 * elements into the original measurement through InsertOrOverwriteRds. The traces' final-analysis
 * flags are shared with the original measurement; they are switched temporarily and restored
 * before the nulling measurement is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Ralsanex.Otdr;
using Ralsanex.Otdr.FileFormats.Dorlerex;
using Ralsanex.Otdr.FileFormats.Iolm;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    /// <summary>
    /// Specific analysis for node installation
    /// </summary>
    public partial class OlmNodeAnalysis
    {
        /// <summary>
        /// Analyse the trace and try to attribute new hrd for the selected trace
        /// </summary>
        /// <param name="measure">Current Olm measurement to update</param>
        /// <param name="targetSnr">Snr used to choose if reflectance level in the curve qualify as hrd-d</param>
        public static void AutoDetectHrds(OlmMeasurement measure, double targetSnr)
        {
            // A null result means there is no Hrd type to detect, and the whole method then does
            // nothing.
            var hrdType = LinkElementCollectionTools.GetHrdTypeToDetect(measure.ExpectedLinkElements, false);
            var hrdName = "RD-HRD";
            var rdId = GetRdIdFromCustomIds(measure);

            // Default wavelength in metres, kept only when the nulling measurement has no
            // hrd-detection trace.
            var wl = 1.65e-6;
            if (hrdType != null)
            {
                var nullingMeasure = CreateNullingMeasurement(measure);

                //Get a wavelength used for hrd-d
                foreach (var trace in nullingMeasure.SinglePulseTraces)
                {
                    if (OlmMeasurement.IsTraceHrdDetection(trace))
                    {
                        wl = trace.Wavelength; //just adjust after the splitter the trace to use for computing the reflectance
                        break;
                    }
                }

                // Traces are adjusted with the hrd-detection wavelength before the splitter lookup
                // and the peak scan.
                AdjustTracesAfterTheSplitter(nullingMeasure, wl);
                var splitter = GetSplitterFromMeasure(nullingMeasure);
                if (splitter == null)
                    throw new UnableToMeasureException(
                        "A splitter must be detected in order to perform an AutoDetection of the Hrds");

                // The scan runs from the last element toward the start. It processes the
                // splitter's own events in the same iteration that sets this flag, then stops at
                // the next iteration. Only elements from the fiber end back to the splitter,
                // splitter included, can become Hrds.
                var searchSplitter = false;
                for (var i = nullingMeasure.LinkElements.Count - 1; i >= 0; i--)
                {
                    if (searchSplitter)
                        break;

                    var currentLinkElement = nullingMeasure.LinkElements[i];

                    if (currentLinkElement.Type == LinkElementType.Splitter)
                        searchSplitter = true;

                    foreach (var physicalEvent in currentLinkElement.PhysicalEvents)
                    {
                        // An event qualifies either by multi-pulse peak SNR strictly above
                        // targetSnr or by carrying the ForceLayerIIIHrd status flag. For example,
                        // a PeakSnr of 12 passes a target of 10, but a PeakSnr of exactly 10 does
                        // not.
                        if ((physicalEvent != null && physicalEvent.MultiPulseData != null && physicalEvent.MultiPulseData.PeakSnr > targetSnr)
                            || (physicalEvent.PhysicalEvent.Status & OlmPhysicalEventStatus.ForceLayerIIIHrd) == OlmPhysicalEventStatus.ForceLayerIIIHrd)
                        {
                            // The RD id is assigned before the Hrd is cloned, so that the Hrd ID
                            // copied next is the new one.
                            AddSingleLinkElementId(currentLinkElement, nullingMeasure.LinkElements, rdId);
                            currentLinkElement.CustomElementName = hrdName;
                            // Each qualifying element gets its own clone of the template Hrd type,
                            // so later changes to ID, position or status never affect the shared
                            // template.
                            currentLinkElement.Hrd = (Hrd)hrdType.Clone();
                            currentLinkElement.Hrd.ID = currentLinkElement.ID;
                            currentLinkElement.Hrd.Position = currentLinkElement.Position;
                            currentLinkElement.Hrd.Status = HrdStatus.Marker;
                            // A converted element, the splitter included, stops being a splitter;
                            // its ratio is zeroed so it carries no splitter loss.
                            currentLinkElement.Type = LinkElementType.EquipmentOrFiber;
                            currentLinkElement.SplitterRatio = 0;
                        }
                    }
                }

                //Remove previous Hrd that are in the fiber tail
                for (var i = nullingMeasure.LinkElements.Count - 1; i >= 0; i--)
                {
                    var currentLinkElement = nullingMeasure.LinkElements[i];

                    if (currentLinkElement.Hrd == null)
                        nullingMeasure.LinkElements.Remove(currentLinkElement);
                }

                // The losses are computed on the list that now holds only Hrds, while they still
                // have Marker status.
                SetRdLoss(nullingMeasure, 0, wl);
                SetRdReferenceLoss(nullingMeasure);

                RemovePossibleHrdEcho(nullingMeasure); 

                //Remove marker status to the detected hrd : we should not trust them completely
                foreach (var linkElement in nullingMeasure.LinkElements)
                {
                    if (linkElement.Hrd != null)
                        linkElement.Hrd.Status = HrdStatus.NotValidated;
                }

                // The first filtering pass is always run with the before-splitter option off.
                var filteredLinkElements = RemoveSpuriousPeaks(nullingMeasure.LinkElements, measure, null, wl,
                hrdType, 5, false);

                // A second pass on the already filtered list runs only when the curve level before
                // the splitter is to be used.
                var doRemovePeakBeforeSplitter = UseCurveLevelBeforeSplitter(nullingMeasure.LinkElements, measure);
                if (doRemovePeakBeforeSplitter)
                {
                    filteredLinkElements = RemoveSpuriousPeaks(filteredLinkElements, measure,
                        null, wl, hrdType, 5, doRemovePeakBeforeSplitter);
                }

                InsertOrOverwriteRds(filteredLinkElements, measure);
            }
        }

        /// <summary>
        /// Detect the Hrds of the measurement by matching the expected RDs on a nulling measurement
        /// </summary>
        /// <param name="measure">Measurement to update</param>
        /// <param name="expectedRds">Expected RDs used to guide analysis</param>
        /// <param name="referenceMeasure">Measurement used for the reference match (installation, last monitoring)</param>
        /// <param name="analysisType">Type of full analysis to perform</param>
        public static void DetectHrds(OlmMeasurement measure, LinkElementCollection expectedRds,
            OlmMeasurement referenceMeasure, FullAnalysisType analysisType)
        {
            var nullingMeasure = CreateNullingMeasurement(measure);
            var doAutoDetectHrds = false;

            //Remove Hrds
            for (var i = nullingMeasure.LinkElements.Count - 1; i >= 0; i--)
            {
                var currentLinkElement = nullingMeasure.LinkElements[i];

                // This reads the first physical event, so every element is expected to have at
                // least one.
                if ((currentLinkElement.PhysicalEvents[0].PhysicalEvent.Status & OlmPhysicalEventStatus.HrdLevelIII) ==
                    OlmPhysicalEventStatus.HrdLevelIII)
                {
                    nullingMeasure.LinkElements.Remove(currentLinkElement);
                }
            }

            // Only a Recover analysis enables auto-detection inside the dilatation correction.
            if (analysisType == FullAnalysisType.Recover)
            {
                doAutoDetectHrds = true;
            }

            CorrectDilatation(nullingMeasure, referenceMeasure, doAutoDetectHrds);
            MatchElements(expectedRds, nullingMeasure, false, false);

            if (analysisType == FullAnalysisType.Monitor)
            {
                // In Monitor mode, reference RDs with no match are still inserted, so every
                // expected RD keeps a place in the result.
                InsertUnmatchedRefEvents(expectedRds, nullingMeasure);
            }

            var allRDWithIDs = GetAllRDWithID(nullingMeasure.LinkElements);

            // NaN means no splitter is among the RDs with IDs. Otherwise the loop keeps the
            // position of the last splitter it meets in list order.
            var splitterPreviousPosition = double.NaN;
            foreach (var linkElement in allRDWithIDs)
            {
                if (linkElement.Type == LinkElementType.Splitter)
                {
                    splitterPreviousPosition = linkElement.Position;
                }

                // Every RD with an ID, including a former splitter, becomes plain equipment with
                // zero splitter ratio. The splitter is re-created separately below.
                linkElement.Type = LinkElementType.EquipmentOrFiber;
                linkElement.SplitterRatio = 0;
                linkElement.Status &= ~LinkElementStatus.None;
            }

             //replace all interesting link elements
            if (!double.IsNaN(splitterPreviousPosition))
            {
                var splitter = GetSplitterFromMeasure(referenceMeasure, true);
                // The splitter is placed no later than the start of the first RD's tolerance
                // window. For example, with the splitter at 1200 and the first RD at 1210 with
                // tolerance 20, the position is min(1200, 1190) = 1190.
                splitter.Position = Math.Min(splitterPreviousPosition,
                    allRDWithIDs[0].Position - allRDWithIDs[0].PhysicalEvents[0].PositionTolerance);
                // A new LinkElement is built from the reference splitter, and the insertion is
                // made against the original measurement.
                InsertLinkElement(new LinkElement(splitter), nullingMeasure.LinkElements, measure);
            }

            // The list is fetched again because the splitter insertion changed the collection the
            // earlier list came from.
            allRDWithIDs = GetAllRDWithID(nullingMeasure.LinkElements);

            foreach (var linkElement in allRDWithIDs)
            {
                if (linkElement.Hrd != null)
                {
                    // The Hrd position is synchronised with its element, which dilatation
                    // correction and matching may have moved.
                    linkElement.Hrd.Position = linkElement.Position;

                    if (analysisType != FullAnalysisType.Monitor)
                        linkElement.Hrd.Status = HrdStatus.NotValidated;
                }
            }

            InsertOrOverwriteRds(allRDWithIDs, measure);
        }

        /// <summary>
        /// Create a nulling measurement from the hrd traces, keeping only the Hrds
        /// of the current measurement
        /// </summary>
        /// <param name="olmMes">Olm monitoring measurement</param>
        /// <returns>The nulling measurement</returns>
        private static OlmMeasurement CreateNullingMeasurement(OlmMeasurement olmMes)
        {
            // The expected elements are cloned here because they are reassigned to the nulling
            // measurement at the end, after all re-analysis and id handling.
            var nullingMeasure = olmMes.CloneAndClean();
            var expectedLinkElement = (LinkElementCollection)olmMes.ExpectedLinkElements.Clone();

            // Flags the nulling traces as final and keeps the previous statuses, which
            // ResetFinalTracesStatus restores after the splitter is reinserted.
            var finalTraceStatus = SetNullingTracesAsFinal(olmMes.SinglePulseTraces);

            //Create a nulling measurement
            CreateNullingMeasurement(nullingMeasure, olmMes, olmMes.SinglePulseTraces);

            // The current link elements are matched onto the freshly analysed nulling elements
            // before the known Hrds are copied in.
            MatchElements(olmMes.LinkElements, nullingMeasure, false, false);

            //Build a link elements collection without reflectance
            var elementsWithoutNulling = new LinkElementCollection();
            // Only elements that already carry an Hrd are cloned, so the nulling measurement
            // receives the known Hrds without altering the originals.
            foreach (var linkElement in olmMes.LinkElements)
            {
                if (linkElement.Hrd != null)
                {
                    elementsWithoutNulling.Add((LinkElement)linkElement.Clone());
                }
            }

            InsertOrOverwriteRds(elementsWithoutNulling, nullingMeasure);
            ReinsertSplitter(nullingMeasure, olmMes);
            ResetFinalTracesStatus(olmMes.SinglePulseTraces, finalTraceStatus);

            //AddLinkElementIDs have to be done before AdjustIdsOfGroupElements
            AddLinkElementIDs(nullingMeasure, false);
            AdjustIdsOfGroupElements(nullingMeasure.LinkElements);

            foreach (var linkElement in nullingMeasure.LinkElements)
            {
                // Hrds not already NotValidated become Unknown, so no status from the original
                // measurement survives as a confirmed one.
                if (linkElement.Hrd != null && linkElement.Hrd.Status != HrdStatus.NotValidated)
                    linkElement.Hrd.Status = HrdStatus.Unknown;
            }


            // Last throws on an empty collection, so at least one element must remain here.
            SetEndOfFiberElementType(nullingMeasure.LinkElements.Last());

            nullingMeasure.ExpectedLinkElements = expectedLinkElement;

            return nullingMeasure;
        }

        /// <summary>
        /// Analyse the nulling measurement with the hrd traces only, then convert its reflectances
        /// </summary>
        /// <param name="nullingMes">Nulling measurement to fill</param>
        /// <param name="olmMes">Olm monitoring measurement</param>
        /// <param name="singlePulseTraces">Traces of the monitoring measurement</param>
        /// <returns>The trace used for the hrd detection</returns>
        private static SinglePulseTrace CreateNullingMeasurement(OlmMeasurement nullingMes, OlmMeasurement olmMes,
            SinglePulseTraceCollection singlePulseTraces)
        {
            var connectorLossAttribute = OlmMeasurement.TraceOtdrConnectorLossAttribute;
            var wl = 1.65e-6;
            var finalTraces = new SinglePulseTraceCollection();

            //Use only the hrd traces for the analysis
            foreach (var trace in singlePulseTraces)
            {
                // Traces that were final for the normal analysis are remembered and unflagged, so
                // that only hrd-related traces drive the nulling analysis.
                if (OlmMeasurement.IsTraceFinalAnalysis(trace))
                {
                    finalTraces.Add(trace);
                    OlmMeasurement.SetTraceFinalAnalysis(trace, false);
                }

                // If several hrd-related traces exist, the wavelength of the last one in
                // collection order is used for the analysis.
                if (OlmMeasurement.IsTraceHrdDetection(trace) || OlmMeasurement.IsTraceHrdDesaturation(trace) ||
                    trace.TemplateComment.Contains(connectorLossAttribute))
                {
                    OlmMeasurement.SetTraceFinalAnalysis(trace, true);
                    wl = trace.Wavelength;
                }
            }

            // Expected elements are cleared during the analysis, so detection is not guided by
            // them, and are restored right after it.
            var expectedLinkElements = (LinkElementCollection)nullingMes.ExpectedLinkElements.Clone();
            nullingMes.ExpectedLinkElements.Clear();

            for (var i = 0; i < singlePulseTraces.Count; i++)
            {
                nullingMes.SinglePulseTraces.Add(singlePulseTraces[i]);
            }

            if (nullingMes.OpticalSwitches != null)
            {
                // Switches are removed from the end, so that each RemoveAt index stays valid as
                // the count shrinks.
                for (var i = nullingMes.OpticalSwitches.Count; i > 0; i--)
                {
                    nullingMes.OpticalSwitches.RemoveAt(i - 1);
                }
            }

            var analysis = new OlmAnalysis
            {
                IsPointToMultipointAnalysis = true,
                OlmMeasurement = nullingMes,
                CurrentWavelength = wl
            };
            analysis.Analyse(nullingMes.SinglePulseTraces, true);

            nullingMes.ExpectedLinkElements = expectedLinkElements;
            LinkElementCollectionTools.SuppressOtdrConnectorFail(nullingMes.LinkElements);
            // The flattened collection replaces the analysed one, and group elements are then
            // dropped so only individual events remain.
            var flatenedLinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(nullingMes, true);
            nullingMes.LinkElements = flatenedLinkElements;

            for (var i = nullingMes.LinkElements.Count - 1; i >= 0; i--)
            {
                var currentLinkElement = nullingMes.LinkElements[i];

                if (currentLinkElement.Type == LinkElementType.Group)
                    nullingMes.LinkElements.RemoveAt(i);
            }

            // The IDs exist only for the trace adjustment that follows. They are blanked
            // afterwards so that the outer method assigns fresh ones.
            AddLinkElementIDs(nullingMes, false);
            AdjustTracesUsedForReflectanceComparison(nullingMes, nullingMes, false);

            foreach (var linkElement in nullingMes.LinkElements)
            {
                linkElement.ID = string.Empty;
            }

            //Restore the final analysis status of the traces
            foreach (var trace in singlePulseTraces)
            {
                // Hrd traces are unflagged first and the original final traces reflagged second. A
                // trace in both sets therefore ends up flagged final, as it was before.
                if (OlmMeasurement.IsTraceHrdDetection(trace) || OlmMeasurement.IsTraceHrdDesaturation(trace) ||
                    trace.TemplateComment.Contains(connectorLossAttribute))
                {
                    OlmMeasurement.SetTraceFinalAnalysis(trace, false);
                    wl = trace.Wavelength;
                }

                if (finalTraces.Contains(trace))
                    OlmMeasurement.SetTraceFinalAnalysis(trace, true);
            }

            var injectionLoss = 0d;
            if (olmMes.LinkResults.FindByWavelength(wl) != null)
            {
                var linkResult = olmMes.LinkResults.FindByWavelength(wl);
                var testInjectionLoss = linkResult.TestInjectionLoss;
                // A NaN test injection loss is converted with 0 instead, although the nulling link
                // result still copies the NaN value.
                if (!double.IsNaN(testInjectionLoss))
                    injectionLoss = testInjectionLoss;

                // The nulling measurement keeps a single link result at the hrd wavelength,
                // carrying the same injection loss and accuracy.
                nullingMes.LinkResults.Clear();
                var nullingLinkResult = new LinkResult
                {
                    Wavelength = wl,
                    TestInjectionLoss = linkResult.TestInjectionLoss,
                    TestInjectionLossAccuracy = linkResult.TestInjectionLossAccuracy
                };
                nullingMes.LinkResults.Add(nullingLinkResult);
            }
            else
            {
                throw new UnableToMeasureException("Injection Loss must be set before converting F2 reflectances.");
            }

            // The first hrd-detection trace is used for the F2 conversion and returned. It stays
            // null when there is none.
            SinglePulseTrace hrdDetectionTrace = null;
            foreach (var trace in singlePulseTraces)
            {
                if (OlmMeasurement.IsTraceHrdDetection(trace))
                {
                    hrdDetectionTrace = trace;
                    break;
                }
            }

            // Peak positions and tolerances are adjusted before reflectances are converted, and
            // both steps use the wavelength chosen above.
            AdjustHrdPeaksPositionAndTolerance(nullingMes, wl);
            AdjustReflectancesF2(nullingMes, injectionLoss, hrdDetectionTrace);

            return hrdDetectionTrace;
        }
    }
}
