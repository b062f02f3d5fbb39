/*
 * Selects and marks the injection element of a first baseline, keeps inserted elements positioned
 * between the last switch and the splitter, re-zeros the positions of measurements, and turns a
 * measurement into a scan-only analysis. IdentifyInjectionElement1stBaseline sets
 * EventStatus.Changed on the event it picks. ValidateInsertionPosition reads that same flag to
 * decide whether an Unknown element gets clamped, so the marking has to run before validation for
 * that clamp to happen. SetZeroPosition and ResetZeroPosition subtract one shift from every link
 * element and link report, so distances between them do not change. Also holds an analysis-type
 * enumeration and a correlation peak type.
 */
using System;
using System.Linq;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public partial class OlmNodeAnalysis
    {

        /// <summary>
        /// Walks the link elements in order and stops at the first one that meets all of these: it
        /// lies more than 0.01 past the last switch, its preceding fiber section is longer than 12,
        /// its level is less than 14 below the first element's level, and its preceding backscatter
        /// fit is present, not in noise, and within 0.3 at the injection position. The element just
        /// before that match becomes the injection element. If nothing matches, the first element
        /// is kept. In both cases the chosen event is flagged Changed.
        /// </summary>
        private static LinkElement IdentifyInjectionElement1stBaseline(OlmMeasurement measure, double wavelength)
        {
            double lastDetectedSwitchPos = GetLastSwitchPosition(measure);
            LinkElement injectionElement = measure.LinkElements[0];
            // Reference for the drop test below: with an injection level of 30, an event at 18
            // drops 12 and passes, while an event at 15 drops 15 and fails.
            double injectionLevel = measure.LinkElements[0].PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.CurveLevel;
            for (int i = 0; i < measure.LinkElements.Count; i++)
            {
                LinkElement evt = measure.LinkElements[i];
                OlmPhysicalEvent physEvt = evt.PhysicalEvents.FindByWavelength(wavelength);
                if (evt.Position > lastDetectedSwitchPos + 0.01 &&
                    evt.PreviousFiberSection != null &&
                    evt.PreviousFiberSection.Length > 12 &&
                    injectionLevel - physEvt.PhysicalEvent.CurveLevel < 14)
                {
                    MultiPulseEventAttribute tag = physEvt.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (tag.PreviousRbs.Lsa != null &&
                        !tag.PreviousRbs.IsInNoise &&
                        tag.PreviousRbs.Lsa.GetProjectedLevelError(injectionElement.Position) < 0.3)
                    {
                        // Math.Max keeps the index at 0 when the match is the first element
                        // itself.
                        int idx = Math.Max(0, i - 1);
                        injectionElement = measure.LinkElements[idx];
                        break;
                    }
                }
            }

            // When the element has sub-elements, only the last sub-element's event gets the flag;
            // the element's own event is left unchanged.
            if (injectionElement.SubLinkElements.Count > 0)
            {
                SubLinkElement sublink = injectionElement.SubLinkElements.Last();
                sublink.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Status |= EventStatus.Changed;
            }
            else
            {
                injectionElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Status |= EventStatus.Changed;
            }
            return injectionElement;
        }

        /// <summary>
        /// Searches only the expected (reference) elements, not the measured ones, and returns the
        /// first TopologyActiveMarker, or null if there is none.
        /// </summary>
        private static LinkElement GetExpectedTam(OlmMeasurement olmMeasure)
        {
            foreach (LinkElement element in olmMeasure.ExpectedLinkElements)
            {
                if (element.Type == LinkElementType.TopologyActiveMarker)
                {
                    return element;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as GetExpectedTam, for the first expected Splitter; null when none exists.
        /// </summary>
        private static LinkElement GetExpectedPrimarySplitter(OlmMeasurement olmMeasure)
        {
            foreach (LinkElement element in olmMeasure.ExpectedLinkElements)
            {
                if (element.Type == LinkElementType.Splitter)
                {
                    return element;
                }
            }
            return null;
        }

        /// <summary>
        /// Moves an element into the window between the last switch and the splitter, using a 0.01
        /// margin that depends on its type. Every physical event of the element is moved with it so
        /// they stay at the element's position. When no splitter is found, splitterPos stays NaN,
        /// every comparison against it is false, and so only the lower bound can apply.
        /// </summary>
        private static void ValidateInsertionPosition(BaseLinkElement elementToValidate, OlmMeasurement measure)
        {
            double switchPos = GetLastSwitchPosition(measure);
            double splitterPos = double.NaN;
            BaseLinkElement splitter = GetSplitterFromMeasure(measure, true);
            if (splitter != null)
            {
                splitterPos = splitter.Position;
            }
            switch (elementToValidate.Type)
            {
                // A back reflection gets only an upper bound: if it is at or past the splitter, it
                // is set 0.01 before the splitter.
                case LinkElementType.BackReflex:
                    if (elementToValidate.Position >= splitterPos)
                    {
                        elementToValidate.Position = splitterPos - 0.01;
                        foreach (OlmPhysicalEvent physEvts in elementToValidate.PhysicalEvents)
                        {
                            physEvts.PhysicalEvent.Position = splitterPos - 0.01;
                        }
                    }
                    break;
                case LinkElementType.Splitter:
                    // For a splitter, the lower bound is raised to the farthest
                    // TopologyActiveMarker past the switch, so the splitter always ends up after
                    // the marker. switchPos is changed only in this case.
                    foreach (BaseLinkElement linkElement in measure.LinkElements.GetLinkElementsEnumerator())
                    {
                        if (linkElement.Type == LinkElementType.TopologyActiveMarker && linkElement.Position > switchPos)
                        {
                            switchPos = linkElement.Position;
                        }
                    }
                    if (elementToValidate.Position <= switchPos)
                    {
                        elementToValidate.Position = switchPos + 0.01;
                        foreach (OlmPhysicalEvent physEvts in elementToValidate.PhysicalEvents)
                        {
                            physEvts.PhysicalEvent.Position = switchPos + 0.01;
                        }
                    }
                    break;
                case LinkElementType.TopologyActiveMarker:
                    // A marker is first pushed 0.01 past the switch. If that lands at or beyond
                    // the splitter, the window is narrower than 0.01 and the marker goes to its
                    // midpoint. Example: switch 100, splitter 100.005 gives 100.01, which is too
                    // far, so the result is 100.0025.
                    if (elementToValidate.Position <= switchPos)
                    {
                        elementToValidate.Position = switchPos + 0.01;
                        foreach (OlmPhysicalEvent physEvts in elementToValidate.PhysicalEvents)
                        {
                            physEvts.PhysicalEvent.Position = switchPos + 0.01;
                        }
                        if (elementToValidate.Position >= splitterPos)
                        {
                            elementToValidate.Position = switchPos + (splitterPos - switchPos) / 2;
                            foreach (OlmPhysicalEvent physEvts in elementToValidate.PhysicalEvents)
                            {
                                physEvts.PhysicalEvent.Position = switchPos + (splitterPos - switchPos) / 2;
                            }
                            // Leaves the switch so the upper-bound check below cannot move the
                            // midpoint again.
                            break;
                        }
                    }
                    // Upper-bound clamp. When the window is too narrow, the midpoint formula from
                    // the splitter side gives the same value as the one above.
                    if (elementToValidate.Position >= splitterPos)
                    {
                        elementToValidate.Position = splitterPos - 0.01;
                        foreach (OlmPhysicalEvent physEvts in elementToValidate.PhysicalEvents)
                        {
                            physEvts.PhysicalEvent.Position = splitterPos - 0.01;

                        }
                        if (elementToValidate.Position <= switchPos)
                        {
                            elementToValidate.Position = splitterPos - (splitterPos - switchPos) / 2;
                            foreach (OlmPhysicalEvent physEvts in elementToValidate.PhysicalEvents)
                            {
                                physEvts.PhysicalEvent.Position = splitterPos - (splitterPos - switchPos) / 2;
                            }
                        }
                    }
                    break;
                case LinkElementType.Unknown:
                    // Unknown elements are clamped only when flagged LengthModified, that is,
                    // the injection element chosen for the first baseline.
                    bool isInjReflex = false;
                    // One event carrying Changed is enough to treat the element as the chosen
                    // injection element.
                    foreach (OlmPhysicalEvent evtPair in elementToValidate.PhysicalEvents)
                    {
                        if ((evtPair.PhysicalEvent.Status & EventStatus.Changed) == EventStatus.Changed)
                        {
                            isInjReflex = true;
                        }
                    }
                    // Uses the same two-sided clamp with midpoint fallback as the marker case;
                    // unflagged Unknown elements are never moved.
                    if (isInjReflex)
                    {
                        if (elementToValidate.Position <= switchPos)
                        {
                            elementToValidate.Position = switchPos + 0.01;
                            foreach (OlmPhysicalEvent physEvts in elementToValidate.PhysicalEvents)
                            {
                                physEvts.PhysicalEvent.Position = switchPos + 0.01;
                            }
                            if (elementToValidate.Position >= splitterPos)
                            {
                                elementToValidate.Position = switchPos + (splitterPos - switchPos) / 2;
                                foreach (OlmPhysicalEvent physEvts in elementToValidate.PhysicalEvents)
                                {
                                    physEvts.PhysicalEvent.Position = switchPos + (splitterPos - switchPos) / 2;
                                }
                                break;
                            }
                        }
                        if (elementToValidate.Position >= splitterPos)
                        {
                            elementToValidate.Position = splitterPos - 0.01;
                            foreach (OlmPhysicalEvent physEvts in elementToValidate.PhysicalEvents)
                            {
                                physEvts.PhysicalEvent.Position = splitterPos - 0.01;
                            }
                            if (elementToValidate.Position <= switchPos)
                            {
                                elementToValidate.Position = splitterPos - (splitterPos - switchPos) / 2;
                                foreach (OlmPhysicalEvent physEvts in elementToValidate.PhysicalEvents)
                                {
                                    physEvts.PhysicalEvent.Position = splitterPos - (splitterPos - switchPos) / 2;
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Shifts every position in measure so that the element with LinkElementStatus.None lands
        /// at zero. That element is taken from the baseline when one is given, otherwise from
        /// measure itself. With a baseline, the shift is divided by 1 + offset / position of its
        /// first RD with ID. Example: offset 10 and RD at 1000 give a factor of 1.01, so a zero
        /// element at 505 gives a shift of 500. Only measure is shifted, never the baseline. If
        /// there is no zero element or its position is NaN, nothing moves.
        /// </summary>
        private static void SetZeroPosition(OlmMeasurement measure, OlmMeasurement baseline, double offset)
        {
            LinkElementPair zeroPair;
            double factorMeasureToMeters = 1.0;
            if (baseline != null)
            {
                zeroPair = LinkElementCollectionTools.GetElementByStatus(baseline.LinkElements, LinkElementStatus.None);
                LinkElementCollection inputBaselineRd = GetAllRDWithID(baseline.LinkElements);
                // The factor stays 1 when there is no RD with ID or when its position is NaN.
                if (inputBaselineRd.Count > 0 && !double.IsNaN(inputBaselineRd[0].Position))
                {
                    factorMeasureToMeters = 1 + (offset / inputBaselineRd[0].Position);
                }
            }
            else
            {
                zeroPair = LinkElementCollectionTools.GetElementByStatus(measure.LinkElements, LinkElementStatus.None);
            }
            if (zeroPair.LinkElement != null && !double.IsNaN(zeroPair.LinkElement.Position))
            {
                double shift = zeroPair.LinkElement.Position / factorMeasureToMeters;
                // Reports attached to each element and reports on the measurement itself get the
                // same shift, so they stay aligned with the elements.
                foreach (BaseLinkElement linkElement in measure.LinkElements.GetLinkElementsEnumerator())
                {
                    linkElement.Position = linkElement.Position - shift;
                    foreach (LinkReport lr in linkElement.LinkReports)
                    {
                        lr.Position = lr.Position - shift;
                    }
                }
                foreach (LinkReport lr in measure.LinkReports)
                {
                    lr.Position = lr.Position - shift;
                }
            }
        }

        /// <summary>
        /// Moves the baseline's first element to zero and then, on its own terms, moves the nulling
        /// measurement's first element to zero. Returns false and changes nothing when the baseline
        /// is null or empty, or when its first position is already 0 or NaN. The nulling
        /// measurement is handled only after a baseline shift. True is returned even when the
        /// nulling part is skipped.
        /// </summary>
        internal static bool ResetZeroPosition(OlmMeasurement inputBaseline, OlmMeasurement inputNulling)
        {
            if (inputBaseline == null ||
                inputBaseline.LinkElements.Count < 1 ||
                inputBaseline.LinkElements[0].Position == 0 ||
                double.IsNaN(inputBaseline.LinkElements[0].Position))
            {
                return false;
            }
            // Example: if the first element is at 12.5, an element at 40 becomes 27.5.
            double shift = inputBaseline.LinkElements[0].Position;
            foreach (BaseLinkElement linkElement in inputBaseline.LinkElements.GetLinkElementsEnumerator())
            {
                linkElement.Position = linkElement.Position - shift;
                foreach (LinkReport lr in linkElement.LinkReports)
                {
                    lr.Position = lr.Position - shift;
                }
            }
            foreach (LinkReport lr in inputBaseline.LinkReports)
            {
                lr.Position = lr.Position - shift;
            }
            if (inputNulling != null &&
                inputNulling.LinkElements != null &&
                inputNulling.LinkElements.Count > 0 &&
                !double.IsNaN(inputNulling.LinkElements[0].Position))
            {
                // The nulling shift comes from the nulling measurement's own first element, not
                // from the baseline shift.
                shift = inputNulling.LinkElements[0].Position;
                foreach (BaseLinkElement linkElement in inputNulling.LinkElements.GetLinkElementsEnumerator())
                {
                    linkElement.Position = linkElement.Position - shift;
                    foreach (LinkReport lr in linkElement.LinkReports)
                    {
                        lr.Position = lr.Position - shift;
                    }
                }
                foreach (LinkReport lr in inputNulling.LinkReports)
                {
                    lr.Position = lr.Position - shift;
                }
            }
            return true;
        }

        /// <summary>
        /// Marks the injection, loss and reflectance deviation thresholds as not applicable and
        /// leaves every other threshold alone. Missing thresholds are skipped.
        /// </summary>
        public static void RemoveNotApplicableThresholdForScan(OlmMeasurement measure)
        {
            if (measure.Thresholds != null && measure.Thresholds.Monitoring != null)
            {
                Threshold.MonitoringThreshold monitor = measure.Thresholds.Monitoring;
                if (monitor.InjectionDeviation != null)
                {
                    monitor.InjectionDeviation.Applicable = false;
                }
                if (monitor.LossDeviation != null)
                {
                    monitor.LossDeviation.Applicable = false;
                }
                if (monitor.ReflectanceDeviation != null)
                {
                    monitor.ReflectanceDeviation.Applicable = false;
                }
            }
        }

        /// <summary>
        /// Marks each scan trace for final analysis and each other trace for none. If at least one
        /// scan trace exists, the measurement becomes a Tier1 test, and its link elements and
        /// results are cleared so that earlier analysis is dropped. Returns whether a scan trace
        /// was found. When none is found, all traces are still unmarked but the elements are kept.
        /// </summary>
        public static bool SwitchFullToScanMonitoringMeasurementType(OlmMeasurement measure)
        {
            bool scanTrace = false;
            foreach (SinglePulseTrace trace in measure.SinglePulseTraces)
            {
                if (OlmMeasurement.IsAnScanTrace(trace))
                {
                    OlmMeasurement.SetTraceFinalAnalysis(trace, true);
                    scanTrace = true;
                }
                else
                {
                    OlmMeasurement.SetTraceFinalAnalysis(trace, false);
                }
            }
            if (scanTrace)
            {
                measure.Tier1Test = true;
                measure.LinkElements.Clear();
                measure.LinkResults.Clear();
            }
            return scanTrace;
        }

        public enum FullAnalysisType
        {
            Baseline = 0,
            Monitor = 1,
            Recover = 2,
            // Names the OLM analysis (208) reads and sets.
            Init = 100,
        }
        /// <summary>
        /// Pairs a peak index with its correlation value.
        /// </summary>
        public class CorrelationPeak
        {
            int peakIndex;
            double correlation;

            public int PeakIndex
            {
                get
                {
                    return peakIndex;
                }
                set
                {
                    peakIndex = value;
                }
            }
            public double Correlation
            {
                get
                {
                    return correlation;
                }
                set
                {
                    correlation = value;
                }
            }
            /// <summary>
            /// Derived from Correlation, represent the distance of 1
            /// </summary>
            public double DistanceToIdealCorr
            {
                get
                {
                    // A correlation below 1 is inverted so that ratios on either side of 1 are
                    // scored alike: 0.8 becomes 1.25, and both 0.8 and 1.25 give a distance of
                    // 0.25.
                    double correlationUsed;
                    if (correlation < 1)
                    {
                        correlationUsed = 1 / correlation;
                    }
                    else
                    {
                        correlationUsed = Correlation;
                    }
                    return Math.Abs(correlationUsed - 1);
                }
            }

            public CorrelationPeak(int peakIdx, double correlation)
            {
                this.peakIndex = peakIdx;
                this.correlation = correlation;
            }
        }
    }
}
