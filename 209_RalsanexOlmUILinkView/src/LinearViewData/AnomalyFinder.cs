/*
 * Compares the elements found at one location across several measurements and returns localized
 * messages for each inconsistency. It checks whether an element exists in every measurement pair,
 * whether all elements share a type and a status, and whether every element carries the span-end
 * mark. FindAnomalies runs four checks in a fixed order, so their messages always appear in that
 * order. The threshold comparison has its own entry point, BuildThresholdsAnomaly, which caches
 * its outcome in static fields shared by every caller until ThresholdsAnomalyCalculated is set
 * back to false. A position comparer for physical events closes the file.
 */
namespace Ralsanex.Olm.UI.LinkView.LinearViewData
{
    using Ralsanex.FastReporter.LinkViewData;
    using Ralsanex.FastReporter.LinkViewData.LinkViewData;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Olm.UI.LinkView.LinkViewData;
    using Ralsanex.Olm.UI.LinkView.Properties;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Threshold;
    using System;
    using System.Collections.Generic;
    using LinkViewData = Ralsanex.FastReporter.LinkViewData.LinkViewData;

    internal class AnomalyFinder
    {
        /// <summary>
        /// Records whether the cached threshold check found a mismatch; it is only read while
        /// thresholdsAnomalyCalculated is true.
        /// </summary>
        private static bool thresholdsAnomalyAvailable;
        private static bool thresholdsAnomalyCalculated;

        internal static bool ThresholdsAnomalyCalculated
        {
            get
            {
                return thresholdsAnomalyCalculated;
            }
            set
            {
                // Clearing the calculated flag also clears the stored outcome, so a later cached
                // replay cannot re-add a message from an earlier run.
                if (value == false)
                {
                    thresholdsAnomalyAvailable = false;
                }
                thresholdsAnomalyCalculated = value;
            }
        }

        /// <summary>
        /// The threshold anomaly is not part of this list; callers add it separately through
        /// BuildThresholdsAnomaly.
        /// </summary>
        internal static List<string> FindAnomalies(LinkViewData.ElementList events, ITargtetMultiMeasurement multiMeasurement)
        {
            var anomaliesList = new List<string>();
            BuildOccurenceAnomaly(anomaliesList, multiMeasurement, events);
            BuildSameTypeAnomaly(anomaliesList, events);
            BuildStatusAnomaly(anomaliesList, events);
            BuildSpanBAnomaly(anomaliesList, events, multiMeasurement);
            return anomaliesList;
        }

        /// <summary>
        /// Two non-applicable values match whatever their Fail limits are. If exactly one is
        /// applicable, they differ. If both are applicable, the Fail limits decide: (true, 0.5) vs
        /// (true, 0.5) matches, while (false, 0.3) vs (false, 0.7) also matches.
        /// </summary>
        private static bool CompareThresholdValues(ThresholdValue baseThreshold, ThresholdValue compare)
        {
            if (!baseThreshold.Applicable && !compare.Applicable)
            {
                return true;
            }

            if (baseThreshold.Applicable.Equals(compare.Applicable))
            {
                return baseThreshold.Fail.Equals(compare.Fail);
            }

            return false;

        }

        /// <summary>
        /// Checks connector loss, splice loss, reflectance, span loss and span length in that order
        /// and stops at the first mismatch. Span ORL is compared only when the two events are not a
        /// bidirectional/unidirectional mix. Named thresholds are not examined here.
        /// </summary>
        private static bool ThresholdsMatched(BasicThreshold baseThreshold, BasicThreshold comparingThreshold, bool eventsHasCombinationWithBdr)
        {
            if (!CompareThresholdValues(baseThreshold.ConnectorLoss, comparingThreshold.ConnectorLoss))
            {
                return false;
            }

            if (!CompareThresholdValues(baseThreshold.SpliceLoss, comparingThreshold.SpliceLoss))
            {
                return false;
            }

            if (!CompareThresholdValues(baseThreshold.Reflectance, comparingThreshold.Reflectance))
            {
                return false;
            }

            if (!CompareThresholdValues(baseThreshold.SpanLoss, comparingThreshold.SpanLoss))
            {
                return false;
            }

            if (!CompareThresholdValues(baseThreshold.SpanLength, comparingThreshold.SpanLength))
            {
                return false;
            }
            if (!eventsHasCombinationWithBdr)
            {
                if (!CompareThresholdValues(baseThreshold.SpanOrl, comparingThreshold.SpanOrl))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Requires the five named threshold collections (connector loss, reflectance, coupler
        /// loss, coupler reflectance, splice loss) to match, stopping at the first one that does
        /// not.
        /// </summary>
        private static bool IsCustomEventThresholdsMatched(BasicThreshold baseThreshold, BasicThreshold comparingThreshold)
        {

            if (!IsNamedConnectorLossThresholdsMatched(baseThreshold, comparingThreshold))
            {
                return false;
            }
            if (!IsNamedReflectanceThresholdsMatched(baseThreshold, comparingThreshold))
            {
                return false;
            }
            if (!IsNamedCouplerLossThresholdsMatched(baseThreshold, comparingThreshold))
            {
                return false;
            }
            if (!IsNamedCouplerReflectanceThresholdsMatched(baseThreshold, comparingThreshold))
            {
                return false;
            }
            if (!IsNamedSpliceLossThresholdsMatched(baseThreshold, comparingThreshold))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This helper and the four below each take one named collection from both thresholds and
        /// defer to CompareNamedThresholdValue.
        /// </summary>
        private static bool IsNamedConnectorLossThresholdsMatched(BasicThreshold baseThreshold, BasicThreshold comparingThreshold)
        {
            NamedThresholdCollection NamedConnectorLoss1 = baseThreshold.NamedConnectorLoss;
            NamedThresholdCollection NamedConnectorLoss2 = comparingThreshold.NamedConnectorLoss;
            if (!CompareNamedThresholdValue(NamedConnectorLoss1, NamedConnectorLoss2))
            {
                return false;
            }
            return true;
        }

        private static bool IsNamedReflectanceThresholdsMatched(BasicThreshold baseThreshold, BasicThreshold comparingThreshold)
        {
            NamedThresholdCollection NamedReflectance1 = baseThreshold.NamedReflectance;
            NamedThresholdCollection NamedReflectance2 = comparingThreshold.NamedReflectance;
            if (!CompareNamedThresholdValue(NamedReflectance1, NamedReflectance2))
            {
                return false;
            }
            return true;
        }

        private static bool IsNamedCouplerLossThresholdsMatched(BasicThreshold baseThreshold, BasicThreshold comparingThreshold)
        {
            NamedThresholdCollection NamedCouplerLoss1 = baseThreshold.NamedCouplerLoss;
            NamedThresholdCollection NamedCouplerLoss2 = comparingThreshold.NamedCouplerLoss;
            if (!CompareNamedThresholdValue(NamedCouplerLoss1, NamedCouplerLoss2))
            {
                return false;
            }
            return true;
        }

        private static bool IsNamedCouplerReflectanceThresholdsMatched(BasicThreshold baseThreshold, BasicThreshold comparingThreshold)
        {
            NamedThresholdCollection NamedCouplerReflectance1 = baseThreshold.NamedCouplerReflectance;
            NamedThresholdCollection NamedCouplerReflectance2 = comparingThreshold.NamedCouplerReflectance;
            if (!CompareNamedThresholdValue(NamedCouplerReflectance1, NamedCouplerReflectance2))
            {
                return false;
            }
            return true;
        }

        private static bool IsNamedSpliceLossThresholdsMatched(BasicThreshold baseThreshold, BasicThreshold comparingThreshold)
        {
            NamedThresholdCollection NamedSpliceLoss1 = baseThreshold.NamedSpliceLoss;
            NamedThresholdCollection NamedSpliceLoss2 = comparingThreshold.NamedSpliceLoss;
            if (!CompareNamedThresholdValue(NamedSpliceLoss1, NamedSpliceLoss2))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Entries are paired by index, not looked up by name. A pair is compared only when both
        /// entries carry the same Name; pairs with different names are skipped. Collections of
        /// different lengths return true without any entry being compared. Example: [A, B] vs [A,
        /// C] compares only A.
        /// </summary>
        private static bool CompareNamedThresholdValue(NamedThresholdCollection baseNamedCollection, NamedThresholdCollection comparedNamedCollection)
        {
            if (baseNamedCollection.Count == comparedNamedCollection.Count)
            {
                for (int eventCount = 0; eventCount < baseNamedCollection.Count; eventCount++)
                {
                    if (baseNamedCollection[eventCount].Name.Equals(comparedNamedCollection[eventCount].Name))
                    {
                        if (!CompareThresholdValues(baseNamedCollection[eventCount].Value, comparedNamedCollection[eventCount].Value))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The cache is used only when there is one element per measurement pair. The first such
        /// call runs the full comparison and records whether the message ended up in the list.
        /// Later calls re-add the message from that record without looking at the events. When the
        /// counts differ, the comparison always runs and the cache is left untouched.
        /// </summary>
        internal static void BuildThresholdsAnomaly(List<string> anomalies, LinkViewData.ElementList events, ITargtetMultiMeasurement multiMeasurement)
        {
            if (events.Count == multiMeasurement.MeasurementPairs.Count)
            {
                if (ThresholdsAnomalyCalculated == false)
                {
                    BuildThresholdsAnomaly(anomalies, events);
                    ThresholdsAnomalyCalculated = true;
                    // Contains checks the whole list, so a message the caller put there beforehand
                    // also sets the flag.
                    if (anomalies.Contains(Resources.OTDR_FiberThresholdsAnamoly))
                    {
                        thresholdsAnomalyAvailable = true;
                    }
                }
                else if (thresholdsAnomalyAvailable == true)
                {
                    anomalies.Add(Resources.OTDR_FiberThresholdsAnamoly);
                }
            }
            else
            {
                BuildThresholdsAnomaly(anomalies, events);
            }
        }
        /// <summary>
        /// Needs at least two elements. The first threshold seen for each wavelength becomes the
        /// reference, and every later threshold at that wavelength is compared against it. The
        /// first mismatch adds the message once and ends the search.
        /// </summary>
        private static void BuildThresholdsAnomaly(List<string> anomalies, LinkViewData.ElementList events)
        {
            if (events.Count > 1)
            {
                Dictionary<double, BasicThreshold> thresholds = new Dictionary<double, BasicThreshold>();
                // Direction mixing is judged against the first element's direction, not against
                // the element that supplied the reference threshold.
                MeasureDirection baseDirection = events[0].MeasurementPair.PrimaryMeasureDetails.Direction;
                for (int event_Index = 0; event_Index < events.Count; event_Index++)
                {
                    Ralsanex.FastReporter.LinkViewData.LinearViewData.MeasurementPair measurement = events[event_Index].MeasurementPair;
                    BasicThreshold threshold = null;
                    // Any primary measurement that is not a SinglePulseTrace is read as a
                    // BidirectionalTrace.
                    if (measurement.PrimaryMeasurement is SinglePulseTrace)
                    {
                        threshold = (measurement.PrimaryMeasurement as SinglePulseTrace).Thresholds;
                    }
                    else
                    {
                        threshold = (measurement.PrimaryMeasurement as BidirectionalTrace).Thresholds;
                    }
                    if (threshold != null)
                    {
                        double[] WaveLengthsUsed;
                        OlmMeasurement otdrMeasurment = measurement.PrimaryMeasurement as OlmMeasurement;

                        // A bidirectional trace contributes only the wavelength of its first OTDR
                        // parameter; other traces contribute every wavelength their builder
                        // reports.
                        if (otdrMeasurment.OtdrTraceType == OtdrTraceType.Bidirectional)
                        {
                            WaveLengthsUsed = new List<double>() { otdrMeasurment.OtdrParameters[0].Wavelength }.ToArray();
                        }
                        else
                        {
                            WaveLengthsUsed = measurement.PrimaryMeasurementBuilder.WavelengthsUsed(measurement.PrimaryMeasurement);
                        }
                        foreach (double waveLength in WaveLengthsUsed)
                        {
                            // The first threshold for a wavelength only registers as the
                            // reference; the continue skips comparing it with itself.
                            if (!thresholds.ContainsKey(waveLength))
                            {
                                thresholds.Add(waveLength, threshold);
                                continue;
                            }

                            bool isBidirectionalTrace = false;
                            MeasureDirection currentDirection = events[event_Index].MeasurementPair.PrimaryMeasureDetails.Direction;
                            // The flag is true when one side is Bidirectional and the other is
                            // Single or Average. In that case ThresholdsMatched leaves span ORL
                            // out of the comparison.
                            if (((baseDirection == MeasureDirection.Single || baseDirection == MeasureDirection.Average) && currentDirection == MeasureDirection.Bidirectional) ||
                                (baseDirection == MeasureDirection.Bidirectional && (currentDirection == MeasureDirection.Single || currentDirection == MeasureDirection.Average)))
                            {
                                isBidirectionalTrace = true;
                            }
                            if (!ThresholdsMatched(thresholds[waveLength], threshold, isBidirectionalTrace))
                            {
                                anomalies.Add(Resources.OTDR_FiberThresholdsAnamoly);
                                // Returning here keeps the message from being added more than once
                                // per call.
                                return;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Runs only when some element is marked as a span end. Missing elements add the message
        /// straight away. Otherwise the message is added unless every element's SpanInfo includes
        /// the CableSpanEnd bit; any flag combination containing that bit passes.
        /// </summary>
        internal static void BuildSpanBAnomaly(List<string> anomaliesList, LinkViewData.ElementList events, ITargtetMultiMeasurement multiMeasurement)
        {
            if (events.HasCableSpanEnd || events.HasCableSpanStartSpanEnd)
            {
                // Through FindAnomalies, a count mismatch therefore yields both the occurrence
                // message and this one.
                if (multiMeasurement.MeasurementPairs.Count != events.Count)
                {
                    anomaliesList.Add(Resources.OTDR_SpanBAnamoly);
                    return;
                }
                bool isAllCableSpanB = true;
                foreach (IBaseElement item in events)
                {
                    if ((item.SpanInfo & Span.CableSpanEnd) != Span.CableSpanEnd)
                    {
                        isAllCableSpanB = false;
                        break;
                    }
                }
                if (!isAllCableSpanB)
                {
                    anomaliesList.Add(Resources.OTDR_SpanBAnamoly);
                }
            }
        }
        /// <summary>
        /// Builds one message: the status text, a space, then "Label: n, " for each nonzero Pass,
        /// Fail, Warning and Unknown count.
        /// </summary>
        internal static void BuildStatusAnomaly(List<string> anomaliesList, LinkViewData.ElementList events)
        {
            if (events.IsElementsSameStatus == false)
            {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                stringBuilder.Append(Resources.OTDR_StatusAnamoly);
                stringBuilder.Append(" ");

                if (events.PassCount > 0)
                {
                    string passCountText = Resources.Pass_Str + ": " + events.PassCount.ToString() + ", ";
                    stringBuilder.Append(passCountText);
                }
                if (events.FailCount > 0)
                {
                    string failCountText = Resources.Fail_Str + ": " + events.FailCount.ToString() + ", ";
                    stringBuilder.Append(failCountText);
                }
                if (events.WarningCount > 0)
                {
                    string warningCountText = Resources.Warning_Str + ": " + events.WarningCount.ToString() + ", ";
                    stringBuilder.Append(warningCountText);
                }
                if (events.UnKnownCount > 0)
                {
                    string unknownCountText = Resources.Unknown_Str + ": " + events.UnKnownCount.ToString() + ", ";
                    stringBuilder.Append(unknownCountText);
                }
                // Drops the trailing ", ": "… Pass: 2, Fail: 1, " becomes "… Pass: 2, Fail: 1".
                stringBuilder.Length -= 1;
                stringBuilder.Length -= 1;
                anomaliesList.Add(stringBuilder.ToString());
            }
        }
        internal static void BuildSameTypeAnomaly(List<string> anomaliesList, LinkViewData.ElementList events)
        {
            // Relies on the list's own IsElementsSameType flag and adds a single fixed message
            // when it is false.
            if (events.IsElementsSameType == false)
            {
                anomaliesList.Add(Resources.OTDR_SameTypeAnamoly);
            }
        }
        internal static void BuildOccurenceAnomaly(List<string> anomaliesList, ITargtetMultiMeasurement multiMeasurement, LinkViewData.ElementList events)
        {
            // Fewer or more elements than measurement pairs means the element was not found
            // exactly once per pair.
            if (events.Count != multiMeasurement.MeasurementPairs.Count)
            {
                anomaliesList.Add(Resources.OTDR_OccurenceAnamoly);
            }
        }
    }
    /// <summary>
    /// Orders physical events by ascending Position. Equal positions return 0, as does any
    /// comparison involving NaN, since both tests are then false.
    /// </summary>
    internal class LinkElementComparer : IComparer<Ralsanex.Otdr.PhysicalEvent>
    {
        public int Compare(PhysicalEvent x, PhysicalEvent y)
        {
            int result = 0;
            if (x.Position > y.Position)
            {
                result = 1;
            }
            else if (x.Position < y.Position)
            {
                result = -1;
            }
            return result;
        }
    }
}
