/*
 * Detects inconsistencies across a group of link elements and their measurements, and returns them
 * as display strings. FindAnomalies runs five checks in a fixed order, and each check appends to
 * the same list: measurement-pair count against element count, mixed element types, mixed statuses
 * with per-status counts, missing span B position, and differing OTDR or link-length thresholds.
 * The threshold check compares each element's thresholds with those of the first element that
 * supplied thresholds for the same wavelength. It does this through a chain of value, named and
 * splitter comparers. Two static flags, shared by all callers, remember whether the threshold
 * check ran and whether it found an anomaly.
 */
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class AnomalyFinder
    {
        /// <summary>
        /// Set to true when the threshold check finds the fiber-thresholds anomaly.
        /// BuildThresholdsAnomaly reads it to re-add that anomaly without recomputing it, and
        /// assigning false to ThresholdsAnomalyCalculated clears it.
        /// </summary>
        private static bool thresholdsAnomalyAvailable;
        private static bool thresholdsAnomalyCalculated;

        public static bool ThresholdsAnomalyCalculated
        {
            get { return thresholdsAnomalyCalculated; }
            // Assigning false clears thresholdsAnomalyAvailable, so a threshold anomaly found
            // earlier is no longer re-added from the remembered flag.
            set
            {
                if (!value)
                    thresholdsAnomalyAvailable = false;
            }
        }

        /// <summary>
        /// Returns a new list on each call, with entries in the order of the checks below; an empty
        /// list means no anomaly was found. The threshold check may read and update the static
        /// flags.
        /// </summary>
        internal static List<string> FindAnomalies(ElementList elements, ITargtetMultiMeasurement multiMeasurement)
        {
            List<string> anomaliesList = new List<string>();
            BuildOccurrenceAnomaly(anomaliesList, multiMeasurement, elements);
            BuildSameTypeAnomaly(anomaliesList, elements);
            BuildStatusAnomaly(anomaliesList, elements);
            BuildSpanBAnomaly(anomaliesList, elements, multiMeasurement);
            BuildThresholdsAnomaly(anomaliesList, elements, multiMeasurement);
            return anomaliesList;
        }

        /// <summary>
        /// Two thresholds count as equal when both are null, or when both are not applicable
        /// whatever their Fail values are. A single null or differing Applicable flags count as
        /// unequal. Example: both applicable with equal Fail gives true; base not applicable and
        /// compare applicable gives false.
        /// </summary>
        private static bool CompareThresholdValues(ThresholdValue baseThreshold, ThresholdValue compare)
        {
            if (baseThreshold == null && compare == null)
                return true;

            if (baseThreshold == null || compare == null)
                return false;
            if (!baseThreshold.Applicable && !compare.Applicable)
                return true;
            // Reached only when at least one side is applicable, so equal flags here mean both are
            // applicable and the Fail values decide.
            if (baseThreshold.Applicable.Equals(compare.Applicable))
            {
                return baseThreshold.Fail.Equals(compare.Fail);
            }
            return false;
        }

        /// <summary>
        /// Compares only the first threshold of each collection; callers pass only non-empty
        /// collections. Each category must match in turn, and the first mismatch returns false.
        /// When the elements mix AB or BA with bidirectional measurements, span ORL and splitter
        /// thresholds are left out of the comparison.
        /// </summary>
        private static bool ThresholdsMatched(BasicThresholdCollection baseCollection,
            BasicThresholdCollection comparingCollection, bool elementshasCombinationWithBdr)
        {
            BasicThreshold baseThreshold = baseCollection[0];
            BasicThreshold comparingThreshold = comparingCollection[0];

            if (!CompareThresholdValues(baseThreshold.ConnectorLoss, comparingThreshold.ConnectorLoss))
                return false;
            if (!CompareThresholdValues(baseThreshold.SpliceLoss, comparingThreshold.SpliceLoss))
                return false;
            if (!CompareThresholdValues(baseThreshold.Reflectance, comparingThreshold.Reflectance))
                return false;
            if (!CompareThresholdValues(baseThreshold.MaximumSpanLoss, comparingThreshold.MaximumSpanLoss))
                return false;
            if (!CompareThresholdValues(baseThreshold.MinimumSpanLoss, comparingThreshold.MinimumSpanLoss))
                return false;
            if (!elementshasCombinationWithBdr && !CompareThresholdValues(baseThreshold.SpanOrl, comparingThreshold.SpanOrl))
                return false;
            if (!elementshasCombinationWithBdr && !IsSplitterThresholdsMatched(comparingThreshold, baseThreshold))
                return false;
            if (!IsCustomElementThresholdsMatched(baseThreshold, comparingThreshold))
                return false;
            return true;
        }

        /// <summary>
        /// Requires the named connector-loss, reflectance and splice-loss lists to match, in that
        /// order, and stops at the first mismatch.
        /// </summary>
        private static bool IsCustomElementThresholdsMatched(
            BasicThreshold baseThreshold, BasicThreshold comparingThreshold)
        {
            if (!IsNamedConnectorLossThresholdsMatched(baseThreshold, comparingThreshold))
                return false;

            if (!IsNamedReflectanceThresholdsMatched(baseThreshold, comparingThreshold))
                return false;

            if (!IsNamedSpliceLossThresholdsMatched(baseThreshold, comparingThreshold))
                return false;

            return true;
        }

        private static bool IsNamedConnectorLossThresholdsMatched(
            BasicThreshold baseThreshold, BasicThreshold comparingThreshold)
        {
            NamedThresholdCollection baseNamedCollection = baseThreshold.NamedConnectorLoss;
            NamedThresholdCollection comparedNamedCollection = comparingThreshold.NamedConnectorLoss;
            if (!CompareNamedThresholdValue(baseNamedCollection, comparedNamedCollection))
                return false;
            return true;
        }

        private static bool IsNamedReflectanceThresholdsMatched(
            BasicThreshold baseThreshold, BasicThreshold comparingThreshold)
        {
            NamedThresholdCollection baseNamedCollection = baseThreshold.NamedReflectance;
            NamedThresholdCollection comparedNamedCollection = comparingThreshold.NamedReflectance;
            if (!CompareNamedThresholdValue(baseNamedCollection, comparedNamedCollection))
                return false;
            return true;
        }

        private static bool IsNamedSpliceLossThresholdsMatched(
            BasicThreshold baseThreshold, BasicThreshold comparingThreshold)
        {
            NamedThresholdCollection baseNamedCollection = baseThreshold.NamedSpliceLoss;
            NamedThresholdCollection comparedNamedCollection = comparingThreshold.NamedSpliceLoss;
            if (!CompareNamedThresholdValue(baseNamedCollection, comparedNamedCollection))
                return false;
            return true;
        }

        /// <summary>
        /// Takes the comparing threshold first and the base threshold second, the reverse of the
        /// other comparers.
        /// </summary>
        private static bool IsSplitterThresholdsMatched(BasicThreshold comparingThreshold, BasicThreshold baseThreshold)
        {
            SplitterThresholdCollection baseSplitterCollection = baseThreshold.SplitterTypes;
            SplitterThresholdCollection comparedSplitterCollection = comparingThreshold.SplitterTypes;
            // Loss values are compared pairwise only when both lists are non-empty and equally
            // long. A null, empty or length-mismatched list on either side skips this comparison,
            // so it cannot cause a mismatch. Example: 3 entries against 4 entries compares no loss
            // values.
            if (baseSplitterCollection != null && baseSplitterCollection.Count > 0 && comparedSplitterCollection != null
                && comparedSplitterCollection.Count > 0 && baseSplitterCollection.Count == comparedSplitterCollection.Count)
            {
                for (int i = 0; i < baseSplitterCollection.Count; i++)
                {
                    if (!CompareThresholdValues(baseSplitterCollection[i].Loss, comparedSplitterCollection[i].Loss))
                        return false;
                }
            }
            SplitterThresholdCollection baseSplitter2By3Collection = baseThreshold.TwoByNSplitterTypes;
            SplitterThresholdCollection comparedSplitter2By3Collection = comparingThreshold.TwoByNSplitterTypes;
            if (baseSplitter2By3Collection != null && baseSplitter2By3Collection.Count > 0
                && comparedSplitter2By3Collection != null && comparedSplitter2By3Collection.Count > 0
                && baseSplitter2By3Collection.Count == comparedSplitter2By3Collection.Count)
            {
                for (int i = 0; i < baseSplitter2By3Collection.Count; i++)
                {
                    if (!CompareThresholdValues(baseSplitter2By3Collection[i].Loss, comparedSplitter2By3Collection[i].Loss))
                        return false;
                }
            }
            // If both are present and differ, this branch fails. If exactly one is present, the
            // next branch fails. If both are null, the check passes.
            if (baseThreshold.SplitterReflectance != null && comparingThreshold.SplitterReflectance != null
                && !CompareThresholdValues(baseThreshold.SplitterReflectance, comparingThreshold.SplitterReflectance))
            {
                return false;
            }
            else if ((baseThreshold.SplitterReflectance == null && comparingThreshold.SplitterReflectance != null)
                || (baseThreshold.SplitterReflectance != null && comparingThreshold.SplitterReflectance == null))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares entries at the same index only when both lists have the same count, and only
        /// where the names at that index are equal. Differently named pairs, and lists of different
        /// length, count as matching. Example: [A, B] against [A, C] compares only the A values.
        /// </summary>
        private static bool CompareNamedThresholdValue(NamedThresholdCollection baseNamedCollection, NamedThresholdCollection comparedNamedCollection)
        {
            if (baseNamedCollection.Count == comparedNamedCollection.Count)
            {
                for (int index = 0; index < baseNamedCollection.Count; index++)
                {
                    if (baseNamedCollection[index].Name.Equals(comparedNamedCollection[index].Name) &&
                        !CompareThresholdValues(baseNamedCollection[index].Value, comparedNamedCollection[index].Value))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// When there is one element per measurement pair, the full check runs while
        /// ThresholdsAnomalyCalculated reads false, and then records whether it added the
        /// fiber-thresholds anomaly. Otherwise the anomaly is re-added from
        /// thresholdsAnomalyAvailable without walking the elements again. When the counts differ,
        /// the check runs on every call and the flags are left as they are.
        /// </summary>
        internal static void BuildThresholdsAnomaly(List<string> anomalies, ElementList elements, ITargtetMultiMeasurement multiMeasurement)
        {
            if (elements.Count == multiMeasurement.MeasurementPairs.Count)
            {
                if (!ThresholdsAnomalyCalculated)
                {
                    BuildThresholdsAnomaly(anomalies, elements);
                    ThresholdsAnomalyCalculated = true;
                    if (anomalies.Contains(Properties.Resources.FiberThresholdsAnamoly))
                    {
                        thresholdsAnomalyAvailable = true;
                    }
                }
                else if (thresholdsAnomalyAvailable)
                {
                    anomalies.Add(Properties.Resources.FiberThresholdsAnamoly);
                }
            }
            else
            {
                BuildThresholdsAnomaly(anomalies, elements);
            }
        }

        /// <summary>
        /// Needs at least two elements, and adds at most one fiber-thresholds anomaly because it
        /// returns on the first mismatch. The first element that supplies OTDR thresholds for a
        /// wavelength becomes the reference for later elements at that wavelength. Link-length
        /// limits are taken from the first element with OTDR thresholds in the same way.
        /// </summary>
        private static void BuildThresholdsAnomaly(List<string> anomalies, ElementList elements)
        {
            if (elements.Count > 1)
            {
                List<ThresholdValue> maxMinLinkLengthThresholds = new List<ThresholdValue>();
                Dictionary<double, BasicThresholdCollection> waveLengthThresholds = new Dictionary<double, BasicThresholdCollection>();
                // The first element's direction is the reference used to detect a mix of
                // single-direction and bidirectional measurements.
                MeasureDirection elementsDirection = elements[0].MeasurementPair.PrimaryMeasureDetails.Direction;
                foreach (IBaseElement element in elements)
                {
                    LinearViewData.MeasurementPair measurementPair = element.MeasurementPair;
                    Thresholds thresholds = measurementPair.PrimaryMeasureDetails.Thresholds;
                    if (thresholds != null)
                    {
                        BasicThresholdCollection basicThresholdCollection = thresholds.Otdr;
                        if (basicThresholdCollection != null && basicThresholdCollection.Count > 0)
                        {
                            double[] waveLengths;
                            // Takes the measurement itself, or the AB leg of a bidirectional
                            // measurement, as the source of OTDR parameters.
                            OlmMeasurement olmMeasurement = (measurementPair.PrimaryMeasurement is OlmMeasurement) ? (measurementPair.PrimaryMeasurement as OlmMeasurement) : (measurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement).MeasurementAB;
                            // True when a single measurement's trace type is Template, or when
                            // both the AB and BA legs of a bidirectional measurement are Template.
                            bool bidirectionalMeasurement = ((measurementPair.PrimaryMeasurement is OlmMeasurement) ? (measurementPair.PrimaryMeasurement as OlmMeasurement).OtdrTraceType == OtdrTraceType.Template :
                                ((measurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement).MeasurementAB.OtdrTraceType == OtdrTraceType.Template && (measurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement).MeasurementBA.OtdrTraceType == OtdrTraceType.Template));
                            // When the flag is true, only the first OTDR parameter's wavelength is
                            // checked. Otherwise every wavelength the measurement builder reports
                            // is checked.
                            if (bidirectionalMeasurement)
                            {
                                List<double> waveLengthList = new List<double>();
                                waveLengthList.Add(olmMeasurement.OtdrParameters[0].Wavelength);
                                waveLengths = waveLengthList.ToArray();
                            }
                            else
                            {
                                waveLengths = measurementPair.PrimaryMeasurementBuilder.WavelengthsUsed(measurementPair.PrimaryMeasurement);
                            }
                            foreach (double waveLength in waveLengths)
                            {
                                BasicThresholdCollection waveLengthThresholdCollection = new BasicThresholdCollection();
                                // Wavelengths are compared after rounding to 9 decimals, so
                                // 1310.0000000001 and 1310.0 select the same thresholds.
                                foreach (OtdrThreshold otdrThreshold in thresholds.Otdr.Where(otdrThreshold => Math.Round(waveLength, 9) == Math.Round(((OtdrThreshold)otdrThreshold).Wavelength, 9)))
                                {
                                    waveLengthThresholdCollection.Add((BasicThreshold)otdrThreshold);
                                }
                                // The first collection found for a wavelength is stored as the
                                // reference and is not compared. An empty collection never becomes
                                // the reference and is skipped below.
                                if (!waveLengthThresholds.ContainsKey(waveLength) && waveLengthThresholdCollection.Count > 0)
                                {
                                    waveLengthThresholds.Add(waveLength, waveLengthThresholdCollection);
                                    continue;
                                }
                                if (waveLengthThresholdCollection.Count > 0)
                                {
                                    // True when the reference direction is AB or BA and this
                                    // element is Bidir, or the other way round; AB against BA
                                    // leaves it false.
                                    bool elementshasCombinationWithBdr = false;
                                    MeasureDirection measureDirection = element.MeasurementPair.PrimaryMeasureDetails.Direction;
                                    if ((elementsDirection == MeasureDirection.AB ||
                                        elementsDirection == MeasureDirection.BA) && measureDirection == MeasureDirection.Bidir)
                                    {
                                        elementshasCombinationWithBdr = true;
                                    }
                                    else if (elementsDirection == MeasureDirection.Bidir &&
                                        (measureDirection == MeasureDirection.AB || measureDirection == MeasureDirection.BA))
                                    {
                                        elementshasCombinationWithBdr = true;
                                    }
                                    // The first mismatch adds the anomaly and ends the whole
                                    // check, skipping any remaining wavelengths and elements.
                                    if (!ThresholdsMatched(waveLengthThresholds[waveLength], waveLengthThresholdCollection, elementshasCombinationWithBdr))
                                    {
                                        anomalies.Add(Properties.Resources.FiberThresholdsAnamoly);
                                        return;
                                    }
                                }
                                else
                                    continue;
                            }

                            // Stores the maximum at position 0 and the minimum at position 1 from
                            // the first element that has OTDR thresholds. Later elements must
                            // match both, and the maximum is checked first.
                            if (maxMinLinkLengthThresholds.Count == 0)
                            {
                                maxMinLinkLengthThresholds.Add(thresholds.MaximumLinkLength);
                                maxMinLinkLengthThresholds.Add(thresholds.MinimumLinkLength);
                            }
                            else
                            {
                                if (!CompareThresholdValues(maxMinLinkLengthThresholds[0], thresholds.MaximumLinkLength))
                                {
                                    anomalies.Add(Properties.Resources.FiberThresholdsAnamoly);
                                    return;
                                }
                                else if (!CompareThresholdValues(maxMinLinkLengthThresholds[1], thresholds.MinimumLinkLength))
                                {
                                    anomalies.Add(Properties.Resources.FiberThresholdsAnamoly);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies only when the elements include a cable span end, or a span start and end. A
        /// count mismatch between measurement pairs and elements is reported directly. Otherwise
        /// every element must carry the PositionB flag, and a single element without it adds the
        /// anomaly once.
        /// </summary>
        internal static void BuildSpanBAnomaly(List<string> anomaliesList, ElementList elements, ITargtetMultiMeasurement multiMeasurement)
        {
            if (elements.HasCableSpanEnd || elements.HasCableSpanStartSpanEnd)
            {
                if (multiMeasurement.MeasurementPairs.Count != elements.Count)
                {
                    anomaliesList.Add(Properties.Resources.SpanBAamoly);
                }
                else
                {
                    bool elementsHaveSpanInfo = true;
                    foreach (IBaseElement element in elements)
                    {
                        // A bitwise test, since SpanInfo may hold several flags and only the
                        // PositionB bit matters here.
                        if ((element.SpanInfo & SpanInfo.PositionB) != SpanInfo.PositionB)
                        {
                            elementsHaveSpanInfo = false;
                            break;
                        }
                    }
                    if (!elementsHaveSpanInfo)
                    {
                        anomaliesList.Add(Properties.Resources.SpanBAamoly);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one string: the status anomaly text, a space, then "label: count, " for each
        /// nonzero count in the order pass, fail, warning, unknown. Example: 3 pass and 1 fail
        /// gives "&lt;status text&gt; &lt;pass label&gt;: 3, &lt;fail label&gt;: 1".
        /// </summary>
        internal static void BuildStatusAnomaly(List<string> anomaliesList, ElementList elements)
        {
            if (!elements.IsElementsSameStatus)
            {
                StringBuilder statusString = new StringBuilder();
                statusString.Append(Properties.Resources.StatusAnamoly);
                statusString.Append(" ");
                string status;
                if (elements.PassCount > 0)
                {
                    status = Properties.Resources.Pass_Str + ": " + elements.PassCount + ", ";
                    statusString.Append(status);
                }
                if (elements.FailCount > 0)
                {
                    status = Properties.Resources.Fail_Str + ": " + elements.FailCount + ", ";
                    statusString.Append(status);
                }
                if (elements.WarningCount > 0)
                {
                    status = Properties.Resources.Warning_Str + ": " + elements.WarningCount + ", ";
                    statusString.Append(status);
                }
                if (elements.UnKnownCount > 0)
                {
                    status = Properties.Resources.Unknown_Str + ": " + elements.UnKnownCount + ", ";
                    statusString.Append(status);
                }
                // The two decrements drop the trailing ", " left after the last count.
                statusString.Length--;
                statusString.Length--;
                anomaliesList.Add(statusString.ToString());
            }
        }

        /// <summary>
        /// Adds the anomaly when the list reports that its elements are not all of one type.
        /// </summary>
        internal static void BuildSameTypeAnomaly(List<string> anomaliesList, ElementList elements)
        {
            if (!elements.IsElementsSameType)
            {
                anomaliesList.Add(Properties.Resources.SameTypeAnamoly);
            }
        }

        /// <summary>
        /// Reports when the number of measurement pairs differs from the number of elements.
        /// </summary>
        internal static void BuildOccurrenceAnomaly(List<string> anomaliesList, ITargtetMultiMeasurement multiMeasurement, ElementList elements)
        {
            if (multiMeasurement.MeasurementPairs.Count != elements.Count)
            {
                anomaliesList.Add(Properties.Resources.OccurenceAnamoly);
            }
        }
    }
}
