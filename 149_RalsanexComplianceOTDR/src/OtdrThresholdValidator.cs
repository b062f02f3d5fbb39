/*
 * Compares the OTDR threshold settings held in a compliance template with the thresholds carried
 * by a single-pulse or bidirectional trace, and collects each disagreement as a ValidatorResults
 * entry. Validate picks the trace-side threshold set and walks the template's wavelengths. For
 * each wavelength that matches the trace, it first calls ValidateInformation for a parameter's
 * applied state and then, only when that agrees, for its Fail and Warning values. It also checks
 * span start and end inclusion and hands dynamic span loss to DynamicSpanLossThresholdValidator.
 * ValidateInformation builds a template-side expected text and a trace-side actual text, and
 * returns a result only when the actual text was set. Two static flags are shared across calls
 * and, once set, stop the span start and end checks from running again.
 */
namespace Ralsanex.Compliance.OTDR
{
    using Ralsanex.Compliance.Common;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Threshold;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Both methods are static and the only state is the two public static flags below, so every
    /// caller in the process shares those flags.
    /// </summary>
    internal static class OtdrThresholdValidator
    {
        /// <summary>
        /// Validate sets this to true the first time it reports a span start inclusion
        /// disagreement. While it is true, that check is skipped for later wavelengths and for
        /// later calls. Nothing in this class sets it back to false, so a caller that wants the
        /// check repeated for another file has to clear it first.
        /// </summary>
        public static bool ValidateIncludeSpanStart = false;
        /// <summary>
        /// Plays the same role as ValidateIncludeSpanStart, for span end inclusion. It becomes true
        /// after the first reported disagreement and then suppresses that check until it is cleared
        /// from outside this class.
        /// </summary>
        public static bool ValidateIncludeSpanEnd = false;

        /// <summary>
        /// Returns the non-compliant items in the order they are found. For each matched wavelength
        /// the order is splice, connector, splitter, reflectance, fiber section, span loss, span
        /// length and span ORL, then span start, span end and dynamic span loss. An empty list
        /// means nothing disagreed, or no template wavelength matched the trace. distanceUnit only
        /// affects how span length values are converted and labelled.
        /// </summary>
        public static List<ValidatorResults> Validate(OtdrComplianceTemplate template, Measure measure, string fileName, string fileType, Unit distanceUnit)
        {
            // Each parameter has one Fail holder and one Warning holder. Each pair is reset to
            // null before its parameter is checked at a wavelength, so a value left over from an
            // earlier wavelength cannot be appended to the list a second time.
            ValidatorResults result_spliceloss = null;
            ValidatorResults result_connectorloss = null;
            ValidatorResults result_splitterloss = null;
            ValidatorResults result_reflectance = null;
            ValidatorResults result_fibersection = null;
            ValidatorResults result_spanloss = null;
            ValidatorResults result_spanlength = null;
            ValidatorResults result_spanorl = null;
            // The Warning holders pair with the Fail holders above; a Warning result is only
            // computed in the same step as its Fail result.
            ValidatorResults result_spliceloss_warning = null;
            ValidatorResults result_connectorloss_warning = null;
            ValidatorResults result_splitterloss_warning = null;
            ValidatorResults result_reflectance_warning = null;
            ValidatorResults result_fibersection_warning = null;
            ValidatorResults result_spanloss_warning = null;
            ValidatorResults result_spanlength_warning = null;
            ValidatorResults result_spanorl_warning = null;

            // Accumulates every ValidatorResults produced below and is the list returned. Entries
            // are only appended, never removed.
            List<ValidatorResults> wpw_notcomplied = new List<ValidatorResults>();
            // tct supplies the span start and end inclusion settings. These apply to the whole
            // template rather than to one wavelength, so they are passed in place of a
            // wavelength's Apply flag.
            ThresholdsTemplate tct = template.ThresholdsTemplate;
            // Each entry holds the template's per-wavelength threshold settings; only entries that
            // match the trace's wavelength are checked.
            var Wavelengths = template.ThresholdsTemplate.Wavelengths;
            // Used only to read the wavelength for matching; thresholds and inclusion flags come
            // from tt and measure.
            SinglePulseTrace trace = null;
            // tt is the trace-side threshold set that every per-parameter check compares against.
            // If it stays null, the per-parameter block is skipped, but the span inclusion and
            // dynamic span loss checks still run.
            BasicThreshold tt = null;
            // Gates the splitter loss checks. It is cleared for multimode single-pulse traces and
            // for all bidirectional traces.
            bool primaryTest = true;
            // Only single-pulse and bidirectional measures are handled; for any other kind of
            // measure, trace and tt stay null.
            if (measure is SinglePulseTrace)
            {
                trace = (SinglePulseTrace)measure;
                if (trace != null)
                {
                    tt = trace.Thresholds;
                }

                // Multimode fiber clears primaryTest, which turns off splitter loss comparison for
                // this trace. The fiber type is read from the first physical fiber characteristics
                // entry only.
                primaryTest = !PhysicalFiberCharacteristics.IsMultiModeFiber(trace.FirstPhysicalFiberCharacteristics.FiberCode);
            }
            else if (measure is BidirectionalTrace)
            {
                // The A-to-B trace is used only for its wavelength during matching; the thresholds
                // and the span inclusion flags are read from the bidirectional measure itself.
                trace = (SinglePulseTrace)((BidirectionalTrace)measure).TraceAB;
                BidirectionalTrace btrace = (BidirectionalTrace)measure;
                if (btrace != null)
                {
                    // Bidirectional thresholds are taken from the pair object, not from either
                    // direction.
                    tt = btrace.Thresholds;
                }
                // Bidirectional measures never get splitter loss checks.
                primaryTest = false;
            }
            // The trace has one Wavelength value, so each template entry that matches it is
            // checked. Duplicate entries in the template produce duplicate results.
            foreach (ThresholdWavelength wavelength in Wavelengths)
            {
                // A template entry matches in three ways. The raw value can equal the template
                // value. The value times 10^9, rounded to a whole number, can equal it; for
                // example, 1.55E-06 becomes 1550. For a tunable trace, ExactWavelength times 10^9,
                // rounded to two decimals, can equal it; for example, 1.5501234E-06 becomes
                // 1550.12, which matches a template value of 1550.12.
                if (trace.Wavelength == wavelength.WavelengthValue
                    || Math.Round((trace.Wavelength * Math.Pow(10, 9)), 0) == wavelength.WavelengthValue
                    || (trace.TunableWavelength && (Math.Round(trace.ExactWavelength * Math.Pow(10, 9), 2) == wavelength.WavelengthValue)))
                {
                    // Without a trace threshold set there is nothing to compare the per-parameter
                    // settings with, so all eight parameter blocks are skipped.
                    if (tt != null)
                    {
                        // A parameter that the template leaves null is not checked at all. Its
                        // Apply flag is passed as fieldValidate, so the first call compares
                        // applied states, and the Fail and Warning calls return null at once when
                        // the template does not apply the parameter.
                        if (wavelength.SpliceLoss != null)
                        {
                            // A non-null result here means the template and the trace disagree on
                            // whether splice loss is applied. It is also non-null when the trace
                            // has no splice loss threshold while the template applies one.
                            ValidatorResults uppwr_spliceloss = ValidateInformation(OtdrThresholdParam.SpliceLoss, wavelength, wavelength.SpliceLoss.Apply, tt, fileName, fileType, distanceUnit);

                            // When the applied state differs, the Fail and Warning variables are
                            // cleared and not recomputed for this wavelength.
                            result_spliceloss = result_spliceloss_warning = null;
                            // Fail and Warning values are compared only when the applied states
                            // agree. A disagreement is therefore reported once, as the
                            // applied-state item, and not also as value differences.
                            if (uppwr_spliceloss == null)
                            {
                                // Fail is computed before Warning, which fixes their order in the
                                // returned list.
                                result_spliceloss = ValidateInformation(OtdrThresholdParam.SpliceLossFail, wavelength, wavelength.SpliceLoss.Apply, tt, fileName, fileType, distanceUnit);
                                result_spliceloss_warning = ValidateInformation(OtdrThresholdParam.SpliceLossWarning, wavelength, wavelength.SpliceLoss.Apply, tt, fileName, fileType, distanceUnit);
                            }

                            // At most one of the applied-state result and the Fail/Warning pair is
                            // non-null, so a parameter contributes either one applied-state item
                            // or up to two value items.
                            if (uppwr_spliceloss != null)
                            {
                                wpw_notcomplied.Add(uppwr_spliceloss);
                            }
                            if (result_spliceloss != null)
                            {
                                wpw_notcomplied.Add(result_spliceloss);
                            }
                            if (result_spliceloss_warning != null)
                            {
                                wpw_notcomplied.Add(result_spliceloss_warning);
                            }
                        }
                        // Connector loss, reflectance, fiber section, span loss, span length and
                        // span ORL all follow the same three-call pattern as splice loss.
                        if (wavelength.ConnectorLoss != null)
                        {
                            ValidatorResults uppwr_connectorloss = ValidateInformation(OtdrThresholdParam.ConnectorLoss, wavelength, wavelength.ConnectorLoss.Apply, tt, fileName, fileType, distanceUnit);
                            result_connectorloss = result_connectorloss_warning = null;
                            if (uppwr_connectorloss == null)
                            {
                                result_connectorloss = ValidateInformation(OtdrThresholdParam.ConnectorLossFail, wavelength, wavelength.ConnectorLoss.Apply, tt, fileName, fileType, distanceUnit);
                                result_connectorloss_warning = ValidateInformation(OtdrThresholdParam.ConnectorLossWarning, wavelength, wavelength.ConnectorLoss.Apply, tt, fileName, fileType, distanceUnit);
                            }
                            if (uppwr_connectorloss != null)
                            {
                                wpw_notcomplied.Add(uppwr_connectorloss);
                            }
                            if (result_connectorloss != null)
                            {
                                wpw_notcomplied.Add(result_connectorloss);
                            }
                            if (result_connectorloss_warning != null)
                            {
                                wpw_notcomplied.Add(result_connectorloss_warning);
                            }
                        }
                        // Splitter loss is skipped when primaryTest is false, even if the template
                        // applies it. Multimode and bidirectional measures therefore produce no
                        // splitter results.
                        if (wavelength.SplitterLoss != null && primaryTest)
                        {
                            // Compared only against the trace's splitter entry for ratio 2; see
                            // the SplitterLoss cases in ValidateInformation.
                            ValidatorResults uppwr_splitterloss = ValidateInformation(OtdrThresholdParam.SplitterLoss, wavelength, wavelength.SplitterLoss.Apply, tt, fileName, fileType, distanceUnit);
                            result_splitterloss = result_splitterloss_warning = null;
                            if (uppwr_splitterloss == null)
                            {
                                result_splitterloss = ValidateInformation(OtdrThresholdParam.SplitterLossFail, wavelength, wavelength.SplitterLoss.Apply, tt, fileName, fileType, distanceUnit);
                                result_splitterloss_warning = ValidateInformation(OtdrThresholdParam.SplitterLossWarning, wavelength, wavelength.SplitterLoss.Apply, tt, fileName, fileType, distanceUnit);
                            }
                            if (uppwr_splitterloss != null)
                            {
                                wpw_notcomplied.Add(uppwr_splitterloss);
                            }
                            if (result_splitterloss != null)
                            {
                                wpw_notcomplied.Add(result_splitterloss);
                            }
                            if (result_splitterloss_warning != null)
                            {
                                wpw_notcomplied.Add(result_splitterloss_warning);
                            }
                        }
                        if (wavelength.Reflectance != null)
                        {
                            ValidatorResults uppwr_reflectance = ValidateInformation(OtdrThresholdParam.Reflectance, wavelength, wavelength.Reflectance.Apply, tt, fileName, fileType, distanceUnit);
                            result_reflectance = result_reflectance_warning = null;
                            if (uppwr_reflectance == null)
                            {
                                result_reflectance = ValidateInformation(OtdrThresholdParam.ReflectanceFail, wavelength, wavelength.Reflectance.Apply, tt, fileName, fileType, distanceUnit);
                                result_reflectance_warning = ValidateInformation(OtdrThresholdParam.ReflectanceWarning, wavelength, wavelength.Reflectance.Apply, tt, fileName, fileType, distanceUnit);
                            }
                            if (uppwr_reflectance != null)
                            {
                                wpw_notcomplied.Add(uppwr_reflectance);
                            }
                            if (result_reflectance != null)
                            {
                                wpw_notcomplied.Add(result_reflectance);
                            }
                            if (result_reflectance_warning != null)
                            {
                                wpw_notcomplied.Add(result_reflectance_warning);
                            }
                        }
                        // The template's fiber section values are read as dB/km;
                        // ValidateInformation multiplies the trace's value by 1000 before
                        // comparing.
                        if (wavelength.FiberSectionAttenuation != null)
                        {
                            ValidatorResults uppwr_fibersection = ValidateInformation(OtdrThresholdParam.FiberSection, wavelength, wavelength.FiberSectionAttenuation.Apply, tt, fileName, fileType, distanceUnit);
                            result_fibersection = result_fibersection_warning = null;
                            if (uppwr_fibersection == null)
                            {
                                result_fibersection = ValidateInformation(OtdrThresholdParam.FiberSectionFail, wavelength, wavelength.FiberSectionAttenuation.Apply, tt, fileName, fileType, distanceUnit);
                                result_fibersection_warning = ValidateInformation(OtdrThresholdParam.FiberSectionWarning, wavelength, wavelength.FiberSectionAttenuation.Apply, tt, fileName, fileType, distanceUnit);
                            }
                            if (uppwr_fibersection != null)
                            {
                                wpw_notcomplied.Add(uppwr_fibersection);
                            }
                            if (result_fibersection != null)
                            {
                                wpw_notcomplied.Add(result_fibersection);
                            }
                            if (result_fibersection_warning != null)
                            {
                                wpw_notcomplied.Add(result_fibersection_warning);
                            }
                        }
                        if (wavelength.SpanLoss != null)
                        {
                            ValidatorResults uppwr_spanloss = ValidateInformation(OtdrThresholdParam.SpanLoss, wavelength, wavelength.SpanLoss.Apply, tt, fileName, fileType, distanceUnit);
                            result_spanloss = result_spanloss_warning = null;
                            if (uppwr_spanloss == null)
                            {
                                result_spanloss = ValidateInformation(OtdrThresholdParam.SpanLossFail, wavelength, wavelength.SpanLoss.Apply, tt, fileName, fileType, distanceUnit);
                                result_spanloss_warning = ValidateInformation(OtdrThresholdParam.SpanLossWarning, wavelength, wavelength.SpanLoss.Apply, tt, fileName, fileType, distanceUnit);
                            }
                            if (uppwr_spanloss != null)
                            {
                                wpw_notcomplied.Add(uppwr_spanloss);
                            }
                            if (result_spanloss != null)
                            {
                                wpw_notcomplied.Add(result_spanloss);
                            }
                            if (result_spanloss_warning != null)
                            {
                                wpw_notcomplied.Add(result_spanloss_warning);
                            }
                        }
                        // Span length values on both sides are converted into distanceUnit before
                        // they are compared.
                        if (wavelength.SpanLength != null)
                        {
                            ValidatorResults uppwr_spanlength = ValidateInformation(OtdrThresholdParam.SpanLength, wavelength, wavelength.SpanLength.Apply, tt, fileName, fileType, distanceUnit);
                            result_spanlength = result_spanlength_warning = null;
                            if (uppwr_spanlength == null)
                            {
                                result_spanlength = ValidateInformation(OtdrThresholdParam.SpanLengthFail, wavelength, wavelength.SpanLength.Apply, tt, fileName, fileType, distanceUnit);
                                result_spanlength_warning = ValidateInformation(OtdrThresholdParam.SpanLengthWarning, wavelength, wavelength.SpanLength.Apply, tt, fileName, fileType, distanceUnit);
                            }
                            if (uppwr_spanlength != null)
                            {
                                wpw_notcomplied.Add(uppwr_spanlength);
                            }
                            if (result_spanlength != null)
                            {
                                wpw_notcomplied.Add(result_spanlength);
                            }
                            if (result_spanlength_warning != null)
                            {
                                wpw_notcomplied.Add(result_spanlength_warning);
                            }
                        }
                        if (wavelength.SpanOrl != null)
                        {
                            ValidatorResults uppwr_spanorl = ValidateInformation(OtdrThresholdParam.SpanOrl, wavelength, wavelength.SpanOrl.Apply, tt, fileName, fileType, distanceUnit);
                            result_spanorl = result_spanorl_warning = null;
                            if (uppwr_spanorl == null)
                            {
                                result_spanorl = ValidateInformation(OtdrThresholdParam.SpanOrlFail, wavelength, wavelength.SpanOrl.Apply, tt, fileName, fileType, distanceUnit);
                                result_spanorl_warning = ValidateInformation(OtdrThresholdParam.SpanOrlWarning, wavelength, wavelength.SpanOrl.Apply, tt, fileName, fileType, distanceUnit);
                            }
                            if (uppwr_spanorl != null)
                            {
                                wpw_notcomplied.Add(uppwr_spanorl);
                            }
                            if (result_spanorl != null)
                            {
                                wpw_notcomplied.Add(result_spanorl);
                            }
                            if (result_spanorl_warning != null)
                            {
                                wpw_notcomplied.Add(result_spanorl_warning);
                            }
                        }
                    }
                    // This check runs only until the first disagreement is found. After that the
                    // flag blocks it for every remaining wavelength and every later call, so the
                    // span start item is reported at most once until the flag is cleared.
                    if (!ValidateIncludeSpanStart)
                    {
                        // Passes the template-wide IncludeSpanStart as fieldValidate, together
                        // with the original measure. The inclusion flag is read from whichever
                        // measure type was given, not from the A-to-B trace.
                        ValidatorResults uppwr_incspanstart = ValidateInformation(OtdrThresholdParam.IncludeSpanStart, wavelength, tct.IncludeSpanStart, tt, fileName, fileType, distanceUnit, measure);
                        if (uppwr_incspanstart != null)
                        {
                            // Setting the flag here is what stops the item from being repeated for
                            // the next matching wavelength.
                            ValidateIncludeSpanStart = true;
                            wpw_notcomplied.Add(uppwr_incspanstart);
                        }
                    }
                    // Same once-only behaviour as the span start check, tracked by its own flag.
                    if (!ValidateIncludeSpanEnd)
                    {
                        ValidatorResults uppwr_ncspanend = ValidateInformation(OtdrThresholdParam.IncludeSpanEnd, wavelength, tct.IncludeSpanEnd, tt, fileName, fileType, distanceUnit, measure);
                        if (uppwr_ncspanend != null)
                        {
                            ValidateIncludeSpanEnd = true;
                            wpw_notcomplied.Add(uppwr_ncspanend);
                        }
                    }
                    // Dynamic span loss is checked per matched wavelength by a separate validator
                    // that receives the wavelength value, so it can add one item for each matching
                    // wavelength.
                    if (template.ThresholdsTemplate.DynamicSpanLossThresholdTemplate.ToValidate)
                    {
                        // Receives the template's dynamic span loss settings and the whole measure
                        // rather than tt, so it runs even when the trace has no threshold set.
                        ValidatorResults result_dynamicspanloss = DynamicSpanLossThresholdValidator.Validate(template.ThresholdsTemplate.DynamicSpanLossThresholdTemplate, measure, fileName, wavelength.WavelengthValue);
                        if (result_dynamicspanloss != null)
                        {
                            wpw_notcomplied.Add(result_dynamicspanloss);
                        }
                    }

                }
            }
            // The returned list may be empty but is never null.
            return wpw_notcomplied;
        }
        /// <summary>
        /// Validates BasicThreshold items specified in Compliance Template against the Thresholds settings
        /// within OTDR Traces.  Any non-compliant information is placed within a ValidatorResults object
        /// and returned.  
        /// </summary>
        /// <param name="parameterenum">The OtdrThresholdParam used to identify what threshold item to validate.
        /// Available parameters include:
        /// SpliceLoss, SpliceLossFail, SpliceLossWarning
        /// ConnectorLoss, ConnectorLossFail, ConnectorLossWarning, 
        /// SplitterLoss, SplitterLossFail, SplitterLossWarning,
        /// Reflectance, ReflectanceFail, ReflectanceWarning, 
        /// FiberSection, FiberSectionFail, FiberSectionWarning, 
        /// SpanLoss, SpanLossFail, SpanLossWarning, 
        /// SpanLength, SpanLengthFail, SpanLengthWarning, 
        /// SpanOrl, SpanOrlFail, SpanOrlWarning, 
        /// IncludeSpanStart, IncludeSpanEnd</param>
        private static ValidatorResults ValidateInformation(OtdrThresholdParam parameterenum, ThresholdWavelength wavelength, bool fieldValidate, BasicThreshold thresholds, string fileName, string fileType, Unit distanceUnit, Measure trace = null)
        {
            // Returns a result only when cv_value ends up non-null. Each case leaves it null when
            // the trace agrees with the template, so null means compliant. An empty cv_value still
            // produces a result; it means the trace has no value to show where the template
            // expects one.
            ValidatorResults result = null;
            // Trace-side, or actual, text; null means no disagreement was found.
            string cv_value = null;
            // Template-side, or expected, text; it is filled even when the values agree.
            string uv_value = null;
            // Parameter label, with the wavelength in nm. It stays empty in Fail and Warning cases
            // when fieldValidate is false, but those cases return null anyway.
            string info = String.Empty;

            // Each parameter repeats three case shapes: an applied-state case, a Fail case and a
            // Warning case. IncludeSpanStart and IncludeSpanEnd form a fourth shape that reads the
            // measure passed as trace. Any other value reaches default and yields null.
            switch (parameterenum)
            {
                // Applied-state check; uv_value shows the template's Apply flag. A disagreement is
                // recorded when the trace's Applicable differs from fieldValidate, or when the
                // trace has no splice loss entry but the template applies one. Example: the
                // template applies it and the trace is not applicable, so the expected text is
                // Applied and the actual text is NotApplied.
                case OtdrThresholdParam.SpliceLoss:
                    info = Properties.Resources.SpliceLoss + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                    if (wavelength.SpliceLoss != null)
                    {
                        uv_value = (wavelength.SpliceLoss.Apply ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                    }
                    if (thresholds.SpliceLoss != null)
                    {
                        if (thresholds.SpliceLoss.Applicable != fieldValidate)
                        {
                            cv_value = (thresholds.SpliceLoss.Applicable ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                        }
                    }
                    else if (fieldValidate)
                    {
                        cv_value = Properties.Resources.NotApplied;
                    }

                    break;
                // Fail check, skipped entirely unless the template applies splice loss. Values are
                // rounded to three decimals before comparing. Template 0.300 and trace 0.3004 both
                // round to 0.300 and pass; trace 0.3006 rounds to 0.301 and is reported as 0.301
                // dB.
                case OtdrThresholdParam.SpliceLossFail:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.SpliceLoss + " - " + Properties.Resources.Fail + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        // The expected value is formatted with three decimals, matching the
                        // rounding used in the comparison below.
                        uv_value = (string.IsNullOrEmpty(wavelength.SpliceLoss.Fail.ToString()) ? string.Empty : wavelength.SpliceLoss.Fail.ToString("F3"));
                        if (thresholds.SpliceLoss != null)
                        {
                            // A NaN trace Fail value means the trace has no Fail threshold. That
                            // case is reported with an empty actual value whenever the template
                            // applies the parameter.
                            if (double.IsNaN(thresholds.SpliceLoss.Fail) == false)
                            {
                                if (Math.Round(wavelength.SpliceLoss.Fail, 3) != Math.Round(thresholds.SpliceLoss.Fail, 3))
                                {
                                    cv_value = thresholds.SpliceLoss.Fail.ToString("F3") + " dB";
                                }
                            }
                            else
                            {
                                cv_value = string.Empty;
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }

                        // The unit is appended last; an empty or '---' expected value is shown as
                        // empty text with no unit.
                        if (string.IsNullOrEmpty(uv_value) || uv_value == "---")
                        {
                            uv_value = string.Empty;
                        }
                        else
                        {
                            uv_value += " dB";
                        }
                    }
                    break;
                // Warning check. Unlike Fail, a missing trace value counts as a disagreement only
                // when the template's own Warning is a finite number. If both sides lack a
                // warning, nothing is reported.
                case OtdrThresholdParam.SpliceLossWarning:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.SpliceLoss + " - " + Properties.Resources.Warning + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        uv_value = (string.IsNullOrEmpty(wavelength.SpliceLoss.Warning.ToString()) ? string.Empty : wavelength.SpliceLoss.Warning.ToString("F3"));
                        if (thresholds.SpliceLoss != null)
                        {
                            // Splice loss is the only Warning case that also treats an infinite
                            // trace value as missing. The other Warning cases test only for NaN,
                            // so an infinite trace value there goes through the rounded
                            // comparison.
                            if (double.IsNaN(thresholds.SpliceLoss.Warning) == false && double.IsInfinity(thresholds.SpliceLoss.Warning) == false)
                            {
                                if (Math.Round(wavelength.SpliceLoss.Warning, 3) != Math.Round(thresholds.SpliceLoss.Warning, 3))
                                {
                                    cv_value = thresholds.SpliceLoss.Warning.ToString("F3") + " dB";
                                }
                            }
                            else
                            {
                                if (double.IsNaN(wavelength.SpliceLoss.Warning) == false && double.IsInfinity(wavelength.SpliceLoss.Warning) == false)
                                {
                                    cv_value = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }

                        if (string.IsNullOrEmpty(uv_value) || uv_value == "---")
                        {
                            uv_value = string.Empty;
                        }
                        else
                        {
                            uv_value += " dB";
                        }
                    }
                    break;
                // Applied-state check for connector loss, following the same rules as the splice
                // loss case.
                case OtdrThresholdParam.ConnectorLoss:
                    info = Properties.Resources.ConnectorLoss + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                    if (wavelength.ConnectorLoss != null)
                    {
                        uv_value = (wavelength.ConnectorLoss.Apply ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                    }
                    if (thresholds.ConnectorLoss != null)
                    {
                        if (thresholds.ConnectorLoss.Applicable != fieldValidate)
                        {
                            cv_value = (thresholds.ConnectorLoss.Applicable ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                        }
                    }
                    else if (fieldValidate)
                    {
                        cv_value = Properties.Resources.NotApplied;
                    }

                    break;
                // Connector loss Fail is rounded to three decimals, like splice loss. The unit is
                // appended without the empty or '---' test used in the Warning cases, so uv_value
                // always ends in ' dB'.
                case OtdrThresholdParam.ConnectorLossFail:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.ConnectorLoss + " - " + Properties.Resources.Fail + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        uv_value = (string.IsNullOrEmpty(wavelength.ConnectorLoss.Fail.ToString()) ? string.Empty : wavelength.ConnectorLoss.Fail.ToString("F3"));
                        if (thresholds.ConnectorLoss != null)
                        {
                            if (double.IsNaN(thresholds.ConnectorLoss.Fail) == false)
                            {
                                if (Math.Round(wavelength.ConnectorLoss.Fail, 3) != Math.Round(thresholds.ConnectorLoss.Fail, 3))
                                {
                                    cv_value = thresholds.ConnectorLoss.Fail.ToString("F3") + " dB";
                                }
                            }
                            else
                            {
                                cv_value = string.Empty;
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }

                        uv_value += " dB";
                    }
                    break;
                // Connector loss Warning uses the same missing-warning rule as splice loss, but
                // only NaN on the trace side counts as missing.
                case OtdrThresholdParam.ConnectorLossWarning:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.ConnectorLoss + " - " + Properties.Resources.Warning + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        uv_value = (string.IsNullOrEmpty(wavelength.ConnectorLoss.Warning.ToString()) ? string.Empty : wavelength.ConnectorLoss.Warning.ToString("F3"));
                        if (thresholds.ConnectorLoss != null)
                        {
                            if (double.IsNaN(thresholds.ConnectorLoss.Warning) == false)
                            {
                                if (Math.Round(wavelength.ConnectorLoss.Warning, 3) != Math.Round(thresholds.ConnectorLoss.Warning, 3))
                                {
                                    cv_value = thresholds.ConnectorLoss.Warning.ToString("F3") + " dB";
                                }
                            }
                            else
                            {
                                if (double.IsNaN(wavelength.ConnectorLoss.Warning) == false && double.IsInfinity(wavelength.ConnectorLoss.Warning) == false)
                                {
                                    cv_value = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }

                        if (string.IsNullOrEmpty(uv_value) || uv_value == "---")
                        {
                            uv_value = string.Empty;
                        }
                        else
                        {
                            uv_value += " dB";
                        }
                    }
                    break;
                // The splitter entry is looked up by ratio 2 each time it is used. A null lookup,
                // or a null Loss, is treated the same as a missing trace threshold, so with
                // fieldValidate true it is reported as NotApplied.
                case OtdrThresholdParam.SplitterLoss:
                    info = Properties.Resources.SplitterLoss + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                    if (wavelength.SplitterLoss != null)
                    {
                        uv_value = (wavelength.SplitterLoss.Apply ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                    }
                    if (thresholds.SplitterTypes.FindByRatio(2)?.Loss != null)
                    {
                        if (thresholds.SplitterTypes.FindByRatio(2).Loss.Applicable != fieldValidate)
                        {
                            cv_value = (thresholds.SplitterTypes.FindByRatio(2).Loss.Applicable ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                        }
                    }
                    else if (fieldValidate)
                    {
                        cv_value = Properties.Resources.NotApplied;
                    }

                    break;
                // Splitter loss Fail is compared at three decimals against the Fail value of the
                // ratio 2 entry; a NaN there is reported with an empty actual value.
                case OtdrThresholdParam.SplitterLossFail:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.SplitterLoss + " - " + Properties.Resources.Fail + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        uv_value = (string.IsNullOrEmpty(wavelength.SplitterLoss.Fail.ToString()) ? string.Empty : wavelength.SplitterLoss.Fail.ToString("F3"));
                        if (thresholds.SplitterTypes.FindByRatio(2)?.Loss != null)
                        {
                            if (double.IsNaN(thresholds.SplitterTypes.FindByRatio(2).Loss.Fail) == false)
                            {
                                if (Math.Round(wavelength.SplitterLoss.Fail, 3) != Math.Round(thresholds.SplitterTypes.FindByRatio(2).Loss.Fail, 3))
                                {
                                    cv_value = thresholds.SplitterTypes.FindByRatio(2).Loss.Fail.ToString("F3") + " dB";
                                }
                            }
                            else
                            {
                                cv_value = string.Empty;
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }

                        uv_value += " dB";
                    }
                    break;
                // Splitter loss Warning follows the Warning rules, again compared against the
                // ratio 2 entry.
                case OtdrThresholdParam.SplitterLossWarning:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.SplitterLoss + " - " + Properties.Resources.Warning + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        uv_value = (string.IsNullOrEmpty(wavelength.SplitterLoss.Warning.ToString()) ? string.Empty : wavelength.SplitterLoss.Warning.ToString("F3"));
                        if (thresholds.SplitterTypes.FindByRatio(2)?.Loss != null)
                        {
                            if (double.IsNaN(thresholds.SplitterTypes.FindByRatio(2).Loss.Warning) == false)
                            {
                                if (Math.Round(wavelength.SplitterLoss.Warning, 3) != Math.Round(thresholds.SplitterTypes.FindByRatio(2).Loss.Warning, 3))
                                {
                                    cv_value = thresholds.SplitterTypes.FindByRatio(2).Loss.Warning.ToString("F3") + " dB";
                                }
                            }
                            else
                            {
                                if (double.IsNaN(wavelength.SplitterLoss.Warning) == false && double.IsInfinity(wavelength.SplitterLoss.Warning) == false)
                                {
                                    cv_value = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }

                        if (string.IsNullOrEmpty(uv_value) || uv_value == "---")
                        {
                            uv_value = string.Empty;
                        }
                        else
                        {
                            uv_value += " dB";
                        }
                    }
                    break;
                // Reflectance applied-state check, following the same rules as splice loss.
                case OtdrThresholdParam.Reflectance:
                    info = Properties.Resources.Reflectance + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                    if (wavelength.Reflectance != null)
                    {
                        uv_value = (wavelength.Reflectance.Apply ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                    }
                    if (thresholds.Reflectance != null)
                    {
                        if (thresholds.Reflectance.Applicable != fieldValidate)
                        {
                            cv_value = (thresholds.Reflectance.Applicable ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                        }
                    }
                    else if (fieldValidate)
                    {
                        cv_value = Properties.Resources.NotApplied;
                    }

                    break;
                // Reflectance values are compared and shown at one decimal. Template -45.0 and
                // trace -45.04 both round to -45.0 and pass; trace -45.06 rounds to -45.1 and is
                // reported as -45.1 dB.
                case OtdrThresholdParam.ReflectanceFail:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.Reflectance + " - " + Properties.Resources.Fail + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        uv_value = (string.IsNullOrEmpty(wavelength.Reflectance.Fail.ToString()) ? string.Empty : wavelength.Reflectance.Fail.ToString("F1"));
                        if (thresholds.Reflectance != null)
                        {
                            if (double.IsNaN(thresholds.Reflectance.Fail) == false)
                            {
                                if (Math.Round(wavelength.Reflectance.Fail, 1) != Math.Round(thresholds.Reflectance.Fail, 1))
                                {
                                    cv_value = thresholds.Reflectance.Fail.ToString("F1") + " dB";
                                }
                            }
                            else
                            {
                                cv_value = string.Empty;
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }

                        uv_value += " dB";
                    }
                    break;
                // Reflectance Warning is compared at one decimal, with the usual Warning rule when
                // the trace value is NaN.
                case OtdrThresholdParam.ReflectanceWarning:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.Reflectance + " - " + Properties.Resources.Warning + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        uv_value = (string.IsNullOrEmpty(wavelength.Reflectance.Warning.ToString()) ? string.Empty : wavelength.Reflectance.Warning.ToString("F1"));
                        if (thresholds.Reflectance != null)
                        {
                            if (double.IsNaN(thresholds.Reflectance.Warning) == false)
                            {
                                if (Math.Round(wavelength.Reflectance.Warning, 1) != Math.Round(thresholds.Reflectance.Warning, 1))
                                {
                                    cv_value = thresholds.Reflectance.Warning.ToString("F1") + " dB";
                                }
                            }
                            else
                            {
                                if (double.IsNaN(wavelength.Reflectance.Warning) == false && double.IsInfinity(wavelength.Reflectance.Warning) == false)
                                {
                                    cv_value = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }

                        if (string.IsNullOrEmpty(uv_value) || uv_value == "---")
                        {
                            uv_value = string.Empty;
                        }
                        else
                        {
                            uv_value += " dB";
                        }
                    }
                    break;
                // Fiber section applied-state check against FiberSectionAttenuation, following the
                // same rules as splice loss.
                case OtdrThresholdParam.FiberSection:
                    info = Properties.Resources.FiberSection + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                    if (wavelength.FiberSectionAttenuation != null)
                    {
                        uv_value = (wavelength.FiberSectionAttenuation.Apply ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                    }
                    if (thresholds.FiberSectionAttenuation != null)
                    {
                        if (thresholds.FiberSectionAttenuation.Applicable != fieldValidate)
                        {
                            cv_value = (thresholds.FiberSectionAttenuation.Applicable ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                        }
                    }
                    else if (fieldValidate)
                    {
                        cv_value = Properties.Resources.NotApplied;
                    }

                    break;
                // Fail check in dB/km. The trace value is multiplied by 1000 before rounding and
                // display, while the template value is used as it is. A trace value of 0.00035
                // becomes 0.350 and matches a template value of 0.35.
                case OtdrThresholdParam.FiberSectionFail:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.FiberSection + " - " + Properties.Resources.Fail + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        if (thresholds.FiberSectionAttenuation != null)
                        {
                            if (double.IsNaN(thresholds.FiberSectionAttenuation.Fail) == false)
                            {
                                if (Math.Round(wavelength.FiberSectionAttenuation.Fail, 3) != Math.Round((thresholds.FiberSectionAttenuation.Fail * 1000), 3))
                                {
                                    cv_value = (thresholds.FiberSectionAttenuation.Fail * 1000).ToString("F3") + " dB/km";
                                }
                            }
                            else
                            {
                                cv_value = string.Empty;
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }
                        // uv_value is filled after the comparison and always carries the dB/km
                        // unit, with no empty-value test.
                        uv_value = wavelength.FiberSectionAttenuation.Fail.ToString("F3") + " dB/km";
                    }
                    break;
                // Warning check in dB/km, with the trace value scaled by 1000 as in the Fail case.
                case OtdrThresholdParam.FiberSectionWarning:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.FiberSection + " - " + Properties.Resources.Warning + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        if (thresholds.FiberSectionAttenuation != null)
                        {
                            if (double.IsNaN(thresholds.FiberSectionAttenuation.Warning) == false)
                            {
                                if (Math.Round(wavelength.FiberSectionAttenuation.Warning, 3) != Math.Round((thresholds.FiberSectionAttenuation.Warning * 1000), 3))
                                {
                                    cv_value = (thresholds.FiberSectionAttenuation.Warning * 1000).ToString("F3") + " dB/km";
                                }
                            }
                            else
                            {
                                if (double.IsNaN(wavelength.FiberSectionAttenuation.Warning) == false && double.IsInfinity(wavelength.FiberSectionAttenuation.Warning) == false)
                                {
                                    cv_value = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }
                        // A NaN or infinite template warning is shown as empty text instead of a
                        // number.
                        if (double.IsNaN(wavelength.FiberSectionAttenuation.Warning) || double.IsInfinity(wavelength.FiberSectionAttenuation.Warning))
                        {
                            uv_value = string.Empty;
                        }
                        else
                        {
                            uv_value = wavelength.FiberSectionAttenuation.Warning.ToString("F3") + " dB/km";
                        }
                    }
                    break;
                // Span loss applied-state check, following the same rules as splice loss.
                case OtdrThresholdParam.SpanLoss:
                    info = Properties.Resources.SpanLoss + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                    if (wavelength.SpanLoss != null)
                    {
                        uv_value = (wavelength.SpanLoss.Apply ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                    }
                    if (thresholds.SpanLoss != null)
                    {
                        if (thresholds.SpanLoss.Applicable != fieldValidate)
                        {
                            cv_value = (thresholds.SpanLoss.Applicable ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                        }
                    }
                    else if (fieldValidate)
                    {
                        cv_value = Properties.Resources.NotApplied;
                    }

                    break;
                // Span loss Fail uses a three-decimal comparison in dB; a NaN trace value is
                // reported with an empty actual value.
                case OtdrThresholdParam.SpanLossFail:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.SpanLoss + " - " + Properties.Resources.Fail + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        uv_value = (string.IsNullOrEmpty(wavelength.SpanLoss.Fail.ToString()) ? string.Empty : wavelength.SpanLoss.Fail.ToString("F3"));
                        if (thresholds.SpanLoss != null)
                        {
                            if (double.IsNaN(thresholds.SpanLoss.Fail) == false)
                            {
                                if (Math.Round(wavelength.SpanLoss.Fail, 3) != Math.Round(thresholds.SpanLoss.Fail, 3))
                                {
                                    cv_value = thresholds.SpanLoss.Fail.ToString("F3") + " dB";
                                }
                            }
                            else
                            {
                                cv_value = string.Empty;
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }
                        uv_value += " dB";
                    }
                    break;
                // Span loss Warning uses three decimals, with the Warning rule for a NaN trace
                // value.
                case OtdrThresholdParam.SpanLossWarning:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.SpanLoss + " - " + Properties.Resources.Warning + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        uv_value = (string.IsNullOrEmpty(wavelength.SpanLoss.Warning.ToString()) ? string.Empty : wavelength.SpanLoss.Warning.ToString("F3"));
                        if (thresholds.SpanLoss != null)
                        {
                            if (double.IsNaN(thresholds.SpanLoss.Warning) == false)
                            {
                                if (Math.Round(wavelength.SpanLoss.Warning, 3) != Math.Round(thresholds.SpanLoss.Warning, 3))
                                {
                                    cv_value = thresholds.SpanLoss.Warning.ToString("F3") + " dB";
                                }
                            }
                            else
                            {
                                if (double.IsNaN(wavelength.SpanLoss.Warning) == false && double.IsInfinity(wavelength.SpanLoss.Warning) == false)
                                {
                                    cv_value = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }

                        if (string.IsNullOrEmpty(uv_value) || uv_value == "---")
                        {
                            uv_value = string.Empty;
                        }
                        else
                        {
                            uv_value += " dB";
                        }
                    }
                    break;
                // Span length applied-state check, following the same rules as splice loss.
                case OtdrThresholdParam.SpanLength:
                    info = Properties.Resources.SpanLength + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                    if (wavelength.SpanLength != null)
                    {
                        uv_value = (wavelength.SpanLength.Apply ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                    }

                    if (thresholds.SpanLength != null)
                    {
                        if (thresholds.SpanLength.Applicable != fieldValidate)
                        {
                            cv_value = (thresholds.SpanLength.Applicable ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                        }
                    }
                    else if (fieldValidate)
                    {
                        cv_value = Properties.Resources.NotApplied;
                    }

                    break;
                // Span length Fail passes both sides through the same Convert.ToUnit call into
                // distanceUnit. They are then compared and shown at four decimals and labelled
                // with the unit's name, so the expected and actual texts are always in the same
                // unit.
                case OtdrThresholdParam.SpanLengthFail:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.SpanLength + " - " + Properties.Resources.Fail + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        // Both sides are converted the same way before rounding to four decimals,
                        // so the chosen unit also sets how fine the comparison is.
                        double uvThreshold = Ralsanex.Kernos.Convert.ToUnit(wavelength.SpanLength.Fail, 10000, (int)distanceUnit);

                        uv_value = uvThreshold.ToString("F4") + " " + distanceUnit.ToString();
                        if (thresholds.SpanLength != null)
                        {
                            if (double.IsNaN(thresholds.SpanLength.Fail) == false)
                            {
                                double cvThreshold = Ralsanex.Kernos.Convert.ToUnit(thresholds.SpanLength.Fail, 10000, (int)distanceUnit);

                                if (Math.Round(cvThreshold, 4) != Math.Round(uvThreshold, 4))
                                {
                                    cv_value = cvThreshold.ToString("F4") + " " + distanceUnit.ToString();

                                }
                            }
                            else
                            {
                                cv_value = string.Empty;
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }
                    }
                    break;
                // In span length Warning, a NaN or infinite converted template value is shown as
                // empty. A NaN trace value is reported only when the template warning is finite.
                case OtdrThresholdParam.SpanLengthWarning:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.SpanLength + " - " + Properties.Resources.Warning + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        double uvThreshold = Ralsanex.Kernos.Convert.ToUnit(wavelength.SpanLength.Warning, 10000, (int)distanceUnit);

                        if (double.IsNaN(uvThreshold) || double.IsInfinity(uvThreshold))
                        {
                            uv_value = string.Empty;
                        }
                        else
                        {
                            uv_value = uvThreshold.ToString("F4") + " " + distanceUnit.ToString();
                        }
                        if (thresholds.SpanLength != null)
                        {
                            if (double.IsNaN(thresholds.SpanLength.Warning) == false)
                            {
                                double cvThreshold = Ralsanex.Kernos.Convert.ToUnit(thresholds.SpanLength.Warning, 10000, (int)distanceUnit);

                                // Compares the converted values, so the comparison depends only on
                                // distanceUnit and not on how the raw values are stored.
                                if (Math.Round(uvThreshold, 4) != Math.Round(cvThreshold, 4))
                                {
                                    cv_value = cvThreshold.ToString("F4") + " " + distanceUnit.ToString();
                                }
                            }
                            else
                            {
                                if (double.IsNaN(wavelength.SpanLength.Warning) == false && double.IsInfinity(wavelength.SpanLength.Warning) == false)
                                {
                                    cv_value = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }
                    }
                    break;
                // Span ORL applied-state check, following the same rules as splice loss.
                case OtdrThresholdParam.SpanOrl:
                    info = Properties.Resources.SpanORL + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                    if (wavelength.SpanOrl != null)
                    {
                        uv_value = (wavelength.SpanOrl.Apply ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                    }

                    if (thresholds.SpanOrl != null)
                    {
                        if (thresholds.SpanOrl.Applicable != fieldValidate)
                        {
                            cv_value = (thresholds.SpanOrl.Applicable ? Properties.Resources.Applied : Properties.Resources.NotApplied);
                        }
                    }
                    else if (fieldValidate)
                    {
                        cv_value = Properties.Resources.NotApplied;
                    }

                    break;
                // Span ORL Fail is compared and shown at two decimals. Template 35.00 and trace
                // 35.004 pass; trace 35.006 is reported as 35.01 dB.
                case OtdrThresholdParam.SpanOrlFail:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.SpanORL + " - " + Properties.Resources.Fail + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        uv_value = (string.IsNullOrEmpty(wavelength.SpanOrl.Fail.ToString()) ? string.Empty : wavelength.SpanOrl.Fail.ToString("F2"));
                        if (thresholds.SpanOrl != null)
                        {
                            if (double.IsNaN(thresholds.SpanOrl.Fail) == false)
                            {
                                if (Math.Round(wavelength.SpanOrl.Fail, 2) != Math.Round(thresholds.SpanOrl.Fail, 2))
                                {
                                    cv_value = thresholds.SpanOrl.Fail.ToString("F2") + " dB";
                                }
                            }
                            else
                            {
                                cv_value = string.Empty;
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }

                        uv_value += " dB";
                    }
                    break;
                // Span ORL Warning uses two decimals, with the Warning rule for a NaN trace value.
                case OtdrThresholdParam.SpanOrlWarning:
                    if (fieldValidate)
                    {
                        info = Properties.Resources.SpanORL + " - " + Properties.Resources.Warning + " (" + wavelength.WavelengthValue.ToString() + " nm)";
                        uv_value = (string.IsNullOrEmpty(wavelength.SpanOrl.Warning.ToString()) ? string.Empty : wavelength.SpanOrl.Warning.ToString("F2"));
                        if (thresholds.SpanOrl != null)
                        {
                            if (double.IsNaN(thresholds.SpanOrl.Warning) == false)
                            {
                                if (Math.Round(wavelength.SpanOrl.Warning, 2) != Math.Round(thresholds.SpanOrl.Warning, 2))
                                {
                                    cv_value = thresholds.SpanOrl.Warning.ToString("F2") + " dB";
                                }
                            }
                            else
                            {
                                if (double.IsNaN(wavelength.SpanOrl.Warning) == false && double.IsInfinity(wavelength.SpanOrl.Warning) == false)
                                {
                                    cv_value = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            cv_value = string.Empty;
                        }

                        if (string.IsNullOrEmpty(uv_value) || uv_value == "---")
                        {
                            uv_value = string.Empty;
                        }
                        else
                        {
                            uv_value += " dB";
                        }
                    }
                    break;
                // Span start inclusion: the expected text is Included or Excluded, from the
                // template flag. The actual flag is read from the measure passed as trace. For any
                // other or a null measure, cv_isc stays false, so a template that includes span
                // start is then reported as Excluded.
                case OtdrThresholdParam.IncludeSpanStart:
                    info = Properties.Resources.IncludeSpanStart;
                    uv_value = (fieldValidate ? Properties.Resources.Included : Properties.Resources.Excluded);
                    bool cv_isc = false;
                    if (trace is SinglePulseTrace) { cv_isc = ((SinglePulseTrace)trace).IncludeSpanStart; }
                    else if (trace is BidirectionalTrace) { cv_isc = ((BidirectionalTrace)trace).IncludeSpanStart; }
                    if (cv_isc != fieldValidate)
                    {
                        cv_value = (cv_isc ? Properties.Resources.Included : Properties.Resources.Excluded);
                    }
                    break;
                // Span end inclusion works like the span start case, reading IncludeSpanEnd from
                // the measure.
                case OtdrThresholdParam.IncludeSpanEnd:
                    info = Properties.Resources.IncludeSpanEnd;
                    uv_value = (fieldValidate ? Properties.Resources.Included : Properties.Resources.Excluded);
                    bool cv_iec = false;
                    if (trace is SinglePulseTrace) { cv_iec = ((SinglePulseTrace)trace).IncludeSpanEnd; }
                    else if (trace is BidirectionalTrace) { cv_iec = ((BidirectionalTrace)trace).IncludeSpanEnd; }
                    if (cv_iec != fieldValidate)
                    {
                        cv_value = (cv_iec ? Properties.Resources.Included : Properties.Resources.Excluded);
                    }
                    break;
                default:
                    break;
            }
            // cv_value is null when the trace agreed, when the case was skipped because
            // fieldValidate was false, or when parameterenum was not handled; all of these yield
            // null.
            if (cv_value != null)
            {
                // Problem holds only the file name without its directory. ExpectedValue is the
                // template-side text and ActualValue the trace-side text, and each item is marked
                // as correctable.
                result = new ValidatorResults
                {
                    Problem = Path.GetFileName(fileName),
                    Type = Properties.Resources.OTDR,
                    FailedTopic = Properties.Resources.Thresholds,
                    Parameter = info,
                    ExpectedValue = uv_value,
                    ActualValue = cv_value,
                    AutoCorrectStatus = Common.Properties.Resources.Correctable
                };

            }
            // Validate relies on this null-or-result contract to decide what to add to its list.
            return result;
        }

    }
}
