/*
 * Copies threshold settings from a thresholds template into OTDR trace data so that validator
 * findings become fixed. AutoCorrect walks each ValidatorResults entry and reads its Parameter
 * text to decide which threshold it concerns and for which wavelength. It then hands the matching
 * trace, the result and the template entry to AutoCorrectThreshold, which edits the trace's
 * threshold object in place and stamps the result's AutoCorrectStatus. Span start and end
 * inclusion are not tied to a wavelength, so AutoCorrectAllMeasurements applies them to every
 * single-pulse trace and to both direction traces of every bidirectional trace. Both the trace
 * data and the results are changed in place; nothing is returned.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.OTDR.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// Stateless helper: everything it reads or changes comes in through the method parameters.
    /// </summary>
    internal static class OtdrThresholdCorrector
    {
        /// <summary>
        /// Results are handled one at a time in list order. A later result for the same threshold
        /// on the same trace overwrites what an earlier one wrote. The template is used only on the
        /// wavelength-specific path; the span start/end path ignores it.
        /// </summary>
        internal static void AutoCorrect(List<ValidatorResults> results, OtdrData otdrData, ThresholdsTemplate template)
        {
            foreach (ValidatorResults r in results)
            {
                // Span start and end are matched by exact, case-sensitive string equality, while
                // every other parameter is matched by substring. Their new value comes from the
                // result's ExpectedValue, not from the template, and it goes to all traces
                // whatever their wavelength.
                if (r.Parameter.Equals(Resources.IncludeSpanStart))
                {
                    AutoCorrectAllMeasurements(OtdrThresholdParam.IncludeSpanStart, otdrData, r, AutoCorrectThreshold);
                }
                else if (r.Parameter.Equals(Resources.IncludeSpanEnd))
                {
                    // Same handling as span start, for the span end flag.
                    AutoCorrectAllMeasurements(OtdrThresholdParam.IncludeSpanEnd, otdrData, r, AutoCorrectThreshold);
                }
                else
                {
                    // The wavelength string taken from the parameter text drives both lookups
                    // below, the trace and the template entry, so both must agree on the same
                    // string form.
                    string wavelength = OtdrComplianceUtilities.GetWavelength(r.Parameter);
                    // If no trace comes back (null), AutoCorrectThreshold does nothing for this
                    // result and its status is not set.
                    Measure trace = OtdrComplianceUtilities.GetWavelengthSpecificTrace(otdrData, wavelength);
                    // Compares WavelengthValue.ToString() with the extracted string, so the number
                    // formatting must match exactly. Single throws when no template wavelength
                    // matches or when more than one does, and that ends the loop for all remaining
                    // results. This lookup runs before the keyword checks, so even a parameter
                    // that matches none of the keywords needs a matching template wavelength.
                    ThresholdWavelength wavelengthThreshold = template.Wavelengths.Single(w => w.WavelengthValue.ToString().Equals(wavelength));

                    // Keywords are tested in this fixed order and the first one contained in the
                    // parameter wins. Within each keyword, Fail is tested before Warning, and a
                    // parameter with neither is treated as the on/off applicability setting for
                    // that threshold. A parameter containing none of the keywords is left alone
                    // and gets no status.
                    if (r.Parameter.Contains(Resources.SpliceLoss))
                    {
                        if (r.Parameter.Contains(Resources.Fail))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SpliceLossFail, trace, r, wavelengthThreshold.SpliceLoss);
                        }
                        else if (r.Parameter.Contains(Resources.Warning))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SpliceLossWarning, trace, r, wavelengthThreshold.SpliceLoss);
                        }
                        else
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SpliceLoss, trace, r, wavelengthThreshold.SpliceLoss);
                        }
                    }
                    else if (r.Parameter.Contains(Resources.ConnectorLoss))
                    {
                        // Each block below follows the same three-way split as splice loss,
                        // differing only in the enum values used and the template property passed
                        // on.
                        if (r.Parameter.Contains(Resources.Fail))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.ConnectorLossFail, trace, r, wavelengthThreshold.ConnectorLoss);
                        }
                        else if (r.Parameter.Contains(Resources.Warning))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.ConnectorLossWarning, trace, r, wavelengthThreshold.ConnectorLoss);
                        }
                        else
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.ConnectorLoss, trace, r, wavelengthThreshold.ConnectorLoss);
                        }
                    }
                    else if (r.Parameter.Contains(Resources.SplitterLoss))
                    {
                        // Routed like the other thresholds, but AutoCorrectThreshold stores
                        // splitter loss under the ratio-2 splitter entry rather than on a single
                        // field.
                        if (r.Parameter.Contains(Resources.Fail))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SplitterLossFail, trace, r, wavelengthThreshold.SplitterLoss);
                        }
                        else if (r.Parameter.Contains(Resources.Warning))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SplitterLossWarning, trace, r, wavelengthThreshold.SplitterLoss);
                        }
                        else
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SplitterLoss, trace, r, wavelengthThreshold.SplitterLoss);
                        }
                    }
                    else if (r.Parameter.Contains(Resources.Reflectance))
                    {
                        if (r.Parameter.Contains(Resources.Fail))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.ReflectanceFail, trace, r, wavelengthThreshold.Reflectance);
                        }
                        else if (r.Parameter.Contains(Resources.Warning))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.ReflectanceWarning, trace, r, wavelengthThreshold.Reflectance);
                        }
                        else
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.Reflectance, trace, r, wavelengthThreshold.Reflectance);
                        }
                    }
                    else if (r.Parameter.Contains(Resources.FiberSection))
                    {
                        // Template values are passed unchanged here; the per-kilometre to
                        // per-metre conversion happens in AutoCorrectThreshold.
                        if (r.Parameter.Contains(Resources.Fail))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.FiberSectionFail, trace, r, wavelengthThreshold.FiberSectionAttenuation);
                        }
                        else if (r.Parameter.Contains(Resources.Warning))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.FiberSectionWarning, trace, r, wavelengthThreshold.FiberSectionAttenuation);
                        }
                        else
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.FiberSection, trace, r, wavelengthThreshold.FiberSectionAttenuation);
                        }
                    }
                    else if (r.Parameter.Contains(Resources.SpanLoss))
                    {
                        if (r.Parameter.Contains(Resources.Fail))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SpanLossFail, trace, r, wavelengthThreshold.SpanLoss);
                        }
                        else if (r.Parameter.Contains(Resources.Warning))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SpanLossWarning, trace, r, wavelengthThreshold.SpanLoss);
                        }
                        else
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SpanLoss, trace, r, wavelengthThreshold.SpanLoss);
                        }
                    }
                    else if (r.Parameter.Contains(Resources.SpanLength))
                    {
                        if (r.Parameter.Contains(Resources.Fail))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SpanLengthFail, trace, r, wavelengthThreshold.SpanLength);
                        }
                        else if (r.Parameter.Contains(Resources.Warning))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SpanLengthWarning, trace, r, wavelengthThreshold.SpanLength);
                        }
                        else
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SpanLength, trace, r, wavelengthThreshold.SpanLength);
                        }
                    }
                    else if (r.Parameter.Contains(Resources.SpanORL))
                    {
                        if (r.Parameter.Contains(Resources.Fail))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SpanOrlFail, trace, r, wavelengthThreshold.SpanOrl);
                        }
                        else if (r.Parameter.Contains(Resources.Warning))
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SpanOrlWarning, trace, r, wavelengthThreshold.SpanOrl);
                        }
                        else
                        {
                            AutoCorrectThreshold(OtdrThresholdParam.SpanOrl, trace, r, wavelengthThreshold.SpanOrl);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one threshold setting onto the trace's own threshold object, then marks the
        /// result as fixed. A null measure is skipped entirely, including the status update. The
        /// threshold argument is read only by the threshold cases; the span start/end cases never
        /// touch it, so null is accepted for them.
        /// </summary>
        private static void AutoCorrectThreshold(OtdrThresholdParam parameter, Measure measure, ValidatorResults result, ThresholdWavelengthProperties threshold)
        {
            if (measure != null)
            {
                // Every threshold case below reads measureThreshold, so for those cases measure
                // must be a SinglePulseTrace or a BidirectionalTrace. The span start/end cases do
                // their own type checks and never use it.
                BasicThreshold measureThreshold = null;
                if (measure is SinglePulseTrace)
                {
                    measureThreshold = (measure as SinglePulseTrace).Thresholds;
                }
                else if (measure is BidirectionalTrace)
                {
                    measureThreshold = (measure as BidirectionalTrace).Thresholds;
                }

                // There is no default case. A parameter value not listed here changes nothing, but
                // the result still gets the fixed status below.
                switch (parameter)
                {
                    case OtdrThresholdParam.SpliceLoss:
                        // Only the base case creates the ThresholdValue when it is missing. The
                        // Fail and Warning cases read it straight away, so for a given trace it
                        // must already exist, either from the loaded data or from an earlier
                        // base-case result in the list.
                        if (measureThreshold.SpliceLoss == null)
                        {
                            measureThreshold.SpliceLoss = new Kernos.Threshold.ThresholdValue();
                        }

                        // isApplicable is declared here, but its scope is the whole switch block,
                        // so the later cases reuse it and each assigns it before reading. The
                        // comparison is ordinal, so any ExpectedValue other than the exact Applied
                        // resource text turns the threshold off.
                        bool isApplicable = result.ExpectedValue.Equals(Resources.Applied);
                        measureThreshold.SpliceLoss.Applicable = isApplicable;

                        // When the threshold is turned off, Fail and Warning keep whatever values
                        // they already had; they are not cleared.
                        if (isApplicable)
                        {
                            measureThreshold.SpliceLoss.Fail = threshold.Fail;
                            measureThreshold.SpliceLoss.Warning = threshold.Warning;
                        }
                        break;
                    case OtdrThresholdParam.SpliceLossFail:
                        // Only the fail limit changes; applicability and the warning limit stay as
                        // they are.
                        measureThreshold.SpliceLoss.Fail = threshold.Fail;
                        break;
                    case OtdrThresholdParam.SpliceLossWarning:
                        measureThreshold.SpliceLoss.Warning = threshold.Warning;
                        break;
                    case OtdrThresholdParam.ConnectorLoss:
                        if (measureThreshold.ConnectorLoss == null)
                        {
                            measureThreshold.ConnectorLoss = new Kernos.Threshold.ThresholdValue();
                        }

                        // Same applicability rule as splice loss, applied to the connector loss
                        // threshold.
                        isApplicable = result.ExpectedValue.Equals(Resources.Applied);
                        measureThreshold.ConnectorLoss.Applicable = isApplicable;

                        if (isApplicable)
                        {
                            measureThreshold.ConnectorLoss.Fail = threshold.Fail;
                            measureThreshold.ConnectorLoss.Warning = threshold.Warning;
                        }
                        break;
                    case OtdrThresholdParam.ConnectorLossFail:
                        measureThreshold.ConnectorLoss.Fail = threshold.Fail;
                        break;
                    case OtdrThresholdParam.ConnectorLossWarning:
                        measureThreshold.ConnectorLoss.Warning = threshold.Warning;
                        break;
                    case OtdrThresholdParam.SplitterLoss:
                        // Splitter loss is kept as a collection of entries keyed by split ratio.
                        // This code only ever touches the ratio-2 entry, creating the collection
                        // and that entry on first use.
                        if (measureThreshold.SplitterTypes == null)
                        {
                            measureThreshold.SplitterTypes = new SplitterThresholdCollection();
                        }

                        SplitterThreshold splitterThreshold = measureThreshold.SplitterTypes.FindByRatio(2);
                        if (splitterThreshold == null)
                        {
                            splitterThreshold = new SplitterThreshold();
                            splitterThreshold.Ratio = 2;
                            // A new entry gets its own ThresholdValue so that Loss can be written
                            // just below and by the Fail and Warning cases later.
                            splitterThreshold.Loss = new Kernos.Threshold.ThresholdValue();
                            measureThreshold.SplitterTypes.Add(splitterThreshold);
                        }

                        isApplicable = result.ExpectedValue.Equals(Resources.Applied);
                        splitterThreshold.Loss.Applicable = isApplicable;

                        if (isApplicable)
                        {
                            splitterThreshold.Loss.Fail = threshold.Fail;
                            splitterThreshold.Loss.Warning = threshold.Warning;
                        }
                        break;
                    case OtdrThresholdParam.SplitterLossFail:
                        // Looks up the ratio-2 entry again without creating it, so the collection
                        // and that entry must already exist on this trace.
                        splitterThreshold = measureThreshold.SplitterTypes.FindByRatio(2);
                        splitterThreshold.Loss.Fail = threshold.Fail;
                        break;
                    case OtdrThresholdParam.SplitterLossWarning:
                        splitterThreshold = measureThreshold.SplitterTypes.FindByRatio(2);
                        splitterThreshold.Loss.Warning = threshold.Warning;
                        break;
                    case OtdrThresholdParam.Reflectance:
                        if (measureThreshold.Reflectance == null)
                        {
                            measureThreshold.Reflectance = new Kernos.Threshold.ThresholdValue();
                        }

                        isApplicable = result.ExpectedValue.Equals(Resources.Applied);
                        measureThreshold.Reflectance.Applicable = isApplicable;

                        if (isApplicable)
                        {
                            measureThreshold.Reflectance.Fail = threshold.Fail;
                            measureThreshold.Reflectance.Warning = threshold.Warning;
                        }
                        break;
                    case OtdrThresholdParam.ReflectanceFail:
                        measureThreshold.Reflectance.Fail = threshold.Fail;
                        break;
                    case OtdrThresholdParam.ReflectanceWarning:
                        measureThreshold.Reflectance.Warning = threshold.Warning;
                        break;
                    case OtdrThresholdParam.FiberSection:
                        if (measureThreshold.FiberSectionAttenuation == null)
                        {
                            measureThreshold.FiberSectionAttenuation = new Kernos.Threshold.ThresholdValue();
                        }

                        isApplicable = result.ExpectedValue.Equals(Resources.Applied);
                        measureThreshold.FiberSectionAttenuation.Applicable = isApplicable;

                        // For example, a template fail value of 0.35 dB/km becomes 0.00035 dB/m on
                        // the trace.
                        if (isApplicable)
                        {
                            // Units in template are in dB/km for these thresholds
                            // but in the trace they are in dB/m
                            measureThreshold.FiberSectionAttenuation.Fail = threshold.Fail / 1000.0;
                            measureThreshold.FiberSectionAttenuation.Warning = threshold.Warning / 1000.0;
                        }
                        break;
                    case OtdrThresholdParam.FiberSectionFail:
                        // Units in template are in dB/km for these thresholds
                        // but in the trace they are in dB/m
                        measureThreshold.FiberSectionAttenuation.Fail = threshold.Fail / 1000.0;
                        break;
                    case OtdrThresholdParam.FiberSectionWarning:
                        // Units in template are in dB/km for these thresholds
                        // but in the trace they are in dB/m
                        measureThreshold.FiberSectionAttenuation.Warning = threshold.Warning / 1000.0;
                        break;
                    case OtdrThresholdParam.SpanLoss:
                        if (measureThreshold.SpanLoss == null)
                        {
                            measureThreshold.SpanLoss = new Kernos.Threshold.ThresholdValue();
                        }

                        isApplicable = result.ExpectedValue.Equals(Resources.Applied);
                        measureThreshold.SpanLoss.Applicable = isApplicable;

                        if (isApplicable)
                        {
                            measureThreshold.SpanLoss.Fail = threshold.Fail;
                            measureThreshold.SpanLoss.Warning = threshold.Warning;
                        }
                        break;
                    case OtdrThresholdParam.SpanLossFail:
                        measureThreshold.SpanLoss.Fail = threshold.Fail;
                        break;
                    case OtdrThresholdParam.SpanLossWarning:
                        measureThreshold.SpanLoss.Warning = threshold.Warning;
                        break;
                    case OtdrThresholdParam.SpanLength:
                        if (measureThreshold.SpanLength == null)
                        {
                            measureThreshold.SpanLength = new Kernos.Threshold.ThresholdValue();
                        }

                        isApplicable = result.ExpectedValue.Equals(Resources.Applied);
                        measureThreshold.SpanLength.Applicable = isApplicable;

                        if (isApplicable)
                        {
                            measureThreshold.SpanLength.Fail = threshold.Fail;
                            measureThreshold.SpanLength.Warning = threshold.Warning;
                        }
                        break;
                    case OtdrThresholdParam.SpanLengthFail:
                        measureThreshold.SpanLength.Fail = threshold.Fail;
                        break;
                    case OtdrThresholdParam.SpanLengthWarning:
                        measureThreshold.SpanLength.Warning = threshold.Warning;
                        break;
                    case OtdrThresholdParam.SpanOrl:
                        if (measureThreshold.SpanOrl == null)
                        {
                            measureThreshold.SpanOrl = new Kernos.Threshold.ThresholdValue();
                        }

                        isApplicable = result.ExpectedValue.Equals(Resources.Applied);
                        // Span ORL uses the same create, set applicability, then copy-limits
                        // sequence as the other base cases.
                        measureThreshold.SpanOrl.Applicable = isApplicable;

                        if (isApplicable)
                        {
                            measureThreshold.SpanOrl.Fail = threshold.Fail;
                            measureThreshold.SpanOrl.Warning = threshold.Warning;
                        }
                        break;
                    case OtdrThresholdParam.SpanOrlFail:
                        measureThreshold.SpanOrl.Fail = threshold.Fail;
                        break;
                    case OtdrThresholdParam.SpanOrlWarning:
                        measureThreshold.SpanOrl.Warning = threshold.Warning;
                        break;
                    // Span start inclusion is a property of the trace itself rather than of its
                    // thresholds, so it is set by checking the concrete trace type. It becomes
                    // true only when ExpectedValue equals the Included resource text; any other
                    // value excludes the span start. A measure of neither type is left unchanged.
                    case OtdrThresholdParam.IncludeSpanStart:
                        if (measure is SinglePulseTrace)
                        {
                            (measure as SinglePulseTrace).IncludeSpanStart = result.ExpectedValue.Equals(Resources.Included);
                        }
                        else if (measure is BidirectionalTrace)
                        {
                            (measure as BidirectionalTrace).IncludeSpanStart = result.ExpectedValue.Equals(Resources.Included);
                        }
                        break;
                    // Same rule as span start, applied to the span end flag.
                    case OtdrThresholdParam.IncludeSpanEnd:
                        if (measure is SinglePulseTrace)
                        {
                            (measure as SinglePulseTrace).IncludeSpanEnd = result.ExpectedValue.Equals(Resources.Included);
                        }
                        else if (measure is BidirectionalTrace)
                        {
                            (measure as BidirectionalTrace).IncludeSpanEnd = result.ExpectedValue.Equals(Resources.Included);
                        }
                        break;
                }

                // Set for every non-null measure, whether or not a case matched. On the span
                // start/end path the same result is stamped once per trace, and the text is the
                // same each time, so the trace count does not change the outcome.
                result.AutoCorrectStatus = Ralsanex.Compliance.Common.Properties.Resources.Correctable + " - " + Ralsanex.Compliance.Common.Properties.Resources.Fixed;
            }
        }

        /// <summary>
        /// Applies one span-wide setting to every trace in the data. The method to call is passed
        /// in as a delegate, and the template argument is always null because the span start and
        /// end cases take their value from the result instead. With no traces at all, nothing
        /// changes and the result keeps its previous status.
        /// </summary>
        private static void AutoCorrectAllMeasurements(OtdrThresholdParam parameter, OtdrData otdrData, ValidatorResults result,
            System.Action<OtdrThresholdParam, Measure, ValidatorResults, ThresholdWavelengthProperties> autoCorrectMethod)
        {
            // Single-pulse traces are updated first, then bidirectional ones. The order does not
            // affect the outcome, because every call writes the same value taken from the result.
            foreach (SinglePulseTrace trace in otdrData.SinglePulseTraces)
            {
                autoCorrectMethod.Invoke(parameter, trace, result, null);
            }

            foreach (BidirectionalTrace trace in otdrData.BidirectionalTraces)
            {
                // A bidirectional trace is handled as its two direction traces, TraceAB and
                // TraceBA, each passed as its own measure. A null direction is skipped by the null
                // check in AutoCorrectThreshold.
                autoCorrectMethod.Invoke(parameter, trace.TraceAB, result, null);
                autoCorrectMethod.Invoke(parameter, trace.TraceBA, result, null);
            }
        }
    }
}
