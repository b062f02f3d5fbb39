/*
 * Turns threshold objects and per-measurement threshold items into cells of the Excel report's
 * threshold tables. The two threshold-table methods walk a field mapping of column keys, choose a
 * source value for each key, format it with the shared OtdrFormatter.CurrentFormatter precision,
 * and write it into one DataRow through AssignOrUpdateDataRowContent, which either fills a new row
 * or updates an existing one depending on isUpdateRow. A missing or non-applicable limit is
 * written as "---". The element-threshold path runs over each selected measurement, gathers the
 * ThresholdItems that match the kinds of link elements found in that measurement into one list,
 * and passes that list to FillElementThresholdsBasedOnType to fill the element table.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport
{
    /// <summary>
    /// This class will generate the excel report
    /// </summary>
    public partial class ExcelReports
    {
        #region "  THRESHOLDS TABLE VALUES  "

        /// <summary>
        /// Fills the wavelength-specific columns of one thresholds row. Any key in fieldMapping
        /// that no branch recognises leaves its cell untouched. The loss, splice, connector and
        /// reflectance keys read basicThreshold. The AtoB/BtoA keys read unidirThreshold instead.
        /// For a given key, only the first matching branch runs.
        /// </summary>
        private void AddWavelengthDependentDataInThresholdsTable(
            Dictionary<string, string> fieldMapping,
            DataRow dr,
            BasicThreshold basicThreshold,
            BasicThreshold unidirThreshold,
            bool isUpdateRow,
            bool isDynamicApplied)
        {
            // The decimal counts are read once per call from the current formatter and turned into
            // .NET fixed-point format strings. For example, a loss precision of 3 gives "F3", so a
            // fail value of 0.5 is written as "0.500".
            ushort decimalPlacesForLoss = (ushort)OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            ushort decimalPlacesForReflectance = (ushort)OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
            ushort decimalPlacesForAttenuation = (ushort)OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Attenuation);
            // Only the keys of the mapping drive the branches; the mapped values are not read in
            // this method.
            foreach (KeyValuePair<string, string> keyValue in fieldMapping)
            {
                if (keyValue.Key == "Wavelength")
                {
                    // The cast requires basicThreshold to be an OtdrThreshold; a different
                    // BasicThreshold subtype throws InvalidCastException here.
                    AssignOrUpdateDataRowContent(dr, keyValue.Key, OtdrFormatter.CurrentFormatter.FormatWavelength(((OtdrThreshold)basicThreshold).Wavelength), isUpdateRow);
                }
                else if (keyValue.Key == "MaxLinkLossFail")
                {
                    // When isDynamicApplied is true, the text " Dynamic*" is appended, so a fail
                    // of 12.3 with two decimals becomes "12.30 Dynamic*". The cell then holds text
                    // rather than a plain number.
                    if (basicThreshold.MaximumSpanLoss != null && basicThreshold.MaximumSpanLoss.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, basicThreshold.MaximumSpanLoss.Fail.ToString("F" + decimalPlacesForLoss) + (isDynamicApplied ? " Dynamic*" : ""), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "MinLinkLossFail")
                {
                    if (basicThreshold.MinimumSpanLoss != null && basicThreshold.MinimumSpanLoss.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, basicThreshold.MinimumSpanLoss.Fail.ToString("F" + decimalPlacesForLoss), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "MaxAttenuationFail")
                {
                    // The attenuation column is filled only when the dynamic-budget attenuation is
                    // a number and is flagged for inclusion in the dynamic loss budget. A NaN
                    // value or a false flag falls through to "---".
                    if (!double.IsNaN(basicThreshold.FiberAttenuationDynamicLossBudget))
                    {
                        if (basicThreshold.IncludeFiberAttenuationInDynamicLossBudget)
                        {
                            // The value is scaled by 1000 before formatting. For example, 0.00035
                            // with three decimals becomes "0.350". The continue skips the "---"
                            // write below it, which would otherwise overwrite this value.
                            AssignOrUpdateDataRowContent(dr, keyValue.Key, ((basicThreshold.FiberAttenuationDynamicLossBudget) * 1000).ToString("F" + decimalPlacesForAttenuation), isUpdateRow);
                            continue;
                        }
                    }
                    AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "FiberSectionAttenuationFail")
                {
                    if (basicThreshold.FiberSectionAttenuation != null && basicThreshold.FiberSectionAttenuation.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, ((basicThreshold.FiberSectionAttenuation.Fail) * 1000).ToString("F" + decimalPlacesForAttenuation), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "ThresholdsStandardName")
                {
                    string ithresholdStandardName = string.Empty;
                    // The local is set to string.Empty just above, so the condition is true and
                    // this column always receives Resources.CustomPassFailThresholds.
                    AssignOrUpdateDataRowContent(
                        dr,
                        keyValue.Key,
                        (ithresholdStandardName == string.Empty || ithresholdStandardName == "CUSTOM") ? Resources.CustomPassFailThresholds : ithresholdStandardName,
                        isUpdateRow);
                }
                else if (keyValue.Key == "MaxSpliceLossFail")
                {
                    if (basicThreshold.SpliceLoss != null && basicThreshold.SpliceLoss.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, basicThreshold.SpliceLoss.Fail.ToString("F" + decimalPlacesForLoss), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "MaxSpliceLossAtoBFail" || keyValue.Key == "MaxSpliceLossBtoAFail")
                {
                    // The null-conditional makes a null unidirThreshold produce "---" instead of
                    // throwing. Both the A-to-B and B-to-A keys read the same unidirThreshold
                    // object passed to this call.
                    if (unidirThreshold?.SpliceLoss != null && unidirThreshold.SpliceLoss.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, unidirThreshold.SpliceLoss.Fail.ToString("F" + decimalPlacesForLoss), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "MaxConnectorLossFail")
                {
                    if (basicThreshold.ConnectorLoss != null && basicThreshold.ConnectorLoss.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, basicThreshold.ConnectorLoss.Fail.ToString("F" + decimalPlacesForLoss), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "MaxConnectorLossAtoBFail" || keyValue.Key == "MaxConnectorLossBtoAFail")
                {
                    if (unidirThreshold?.ConnectorLoss != null && unidirThreshold.ConnectorLoss.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, unidirThreshold.ConnectorLoss.Fail.ToString("F" + decimalPlacesForLoss), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "MaxFirstConnectorLossFail")
                {
                    if (basicThreshold.FirstConnectorLoss != null && basicThreshold.FirstConnectorLoss.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, basicThreshold.FirstConnectorLoss.Fail.ToString("F" + decimalPlacesForLoss), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "MaxFirstConnectorLossAtoBFail" || keyValue.Key == "MaxFirstConnectorLossBtoAFail")
                {
                    if (unidirThreshold?.FirstConnectorLoss != null && unidirThreshold.FirstConnectorLoss.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, unidirThreshold.FirstConnectorLoss.Fail.ToString("F" + decimalPlacesForLoss), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "MaxLastConnectorLossFail")
                {
                    if (basicThreshold.LastConnectorLoss != null && basicThreshold.LastConnectorLoss.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, basicThreshold.LastConnectorLoss.Fail.ToString("F" + decimalPlacesForLoss), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "MaxLastConnectorLossAtoBFail" || keyValue.Key == "MaxLastConnectorLossBtoAFail")
                {
                    if (unidirThreshold?.LastConnectorLoss != null && unidirThreshold.LastConnectorLoss.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, unidirThreshold.LastConnectorLoss.Fail.ToString("F" + decimalPlacesForLoss), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "ReflectanceFail")
                {
                    // Reflectance columns use the reflectance precision rather than the loss
                    // precision, so the two can show different numbers of decimals.
                    if (basicThreshold.Reflectance != null && basicThreshold.Reflectance.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, basicThreshold.Reflectance.Fail.ToString("F" + decimalPlacesForReflectance), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "MaxFirstConnectorReflectanceFail")
                {
                    if (basicThreshold.FirstConnectorReflectance != null && basicThreshold.FirstConnectorReflectance.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, basicThreshold.FirstConnectorReflectance.Fail.ToString("F" + decimalPlacesForReflectance), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "MaxLastConnectorReflectanceFail")
                {
                    if (basicThreshold.LastConnectorReflectance != null && basicThreshold.LastConnectorReflectance.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, basicThreshold.LastConnectorReflectance.Fail.ToString("F" + decimalPlacesForReflectance), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (basicThreshold != null)
                {
                    #region "MaximumSplitterLoss"

                    // Each SplitterN key is matched against the splitter entry whose Ratio equals
                    // N; for example, "Splitter1By32" is paired only with Ratio 32. Every splitter
                    // branch ends in break, so only the first matching entry is used. If no entry
                    // has the ratio, the cell is left unassigned.
                    foreach (SplitterThreshold splitterThreshold in basicThreshold.SplitterTypes)
                    {
                        if (keyValue.Key == "Splitter1By2" && splitterThreshold.Ratio == 2)
                        {
                            if (splitterThreshold.Loss.Applicable)
                            {
                                // A NaN fail value on an applicable splitter breaks out of the
                                // loop without writing anything. The cell therefore keeps whatever
                                // it already held rather than showing "---".
                                if (double.IsNaN(splitterThreshold.Loss.Fail))
                                    break;
                                // FormatLoss is called with its flag set to true, and only the
                                // text before the first space is kept. This means the splitter
                                // column precision comes from FormatLoss, not from the "F" format
                                // strings used by the other columns.
                                string[] splitterValue = OtdrFormatter.CurrentFormatter.FormatLoss(splitterThreshold.Loss.Fail, true).Split(' ');
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, splitterValue[0], isUpdateRow);
                            }
                            else
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                            // This break also stops the search for the same key after a
                            // non-applicable match, which writes "---".
                            break;
                        }
                        if (keyValue.Key == "Splitter1By4" && splitterThreshold.Ratio == 4)
                        {
                            if (splitterThreshold.Loss.Applicable)
                            {
                                if (double.IsNaN(splitterThreshold.Loss.Fail))
                                    break;
                                string[] splitterValue = OtdrFormatter.CurrentFormatter.FormatLoss(splitterThreshold.Loss.Fail, true).Split(' ');
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, splitterValue[0], isUpdateRow);
                            }
                            else
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                            break;
                        }
                        if (keyValue.Key == "Splitter1By8" && splitterThreshold.Ratio == 8)
                        {
                            if (splitterThreshold.Loss.Applicable)
                            {
                                if (double.IsNaN(splitterThreshold.Loss.Fail))
                                    break;
                                string[] splitterValue = OtdrFormatter.CurrentFormatter.FormatLoss(splitterThreshold.Loss.Fail, true).Split(' ');
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, splitterValue[0], isUpdateRow);
                            }
                            else
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                            break;
                        }
                        if (keyValue.Key == "Splitter1By16" && splitterThreshold.Ratio == 16)
                        {
                            if (splitterThreshold.Loss.Applicable)
                            {
                                if (double.IsNaN(splitterThreshold.Loss.Fail))
                                    break;
                                string[] splitterValue = OtdrFormatter.CurrentFormatter.FormatLoss(splitterThreshold.Loss.Fail, true).Split(' ');
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, splitterValue[0], isUpdateRow);
                            }
                            else
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                            break;
                        }
                        if (keyValue.Key == "Splitter1By32" && splitterThreshold.Ratio == 32)
                        {
                            if (splitterThreshold.Loss.Applicable)
                            {
                                if (double.IsNaN(splitterThreshold.Loss.Fail))
                                    break;
                                string[] splitterValue = OtdrFormatter.CurrentFormatter.FormatLoss(splitterThreshold.Loss.Fail, true).Split(' ');
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, splitterValue[0], isUpdateRow);
                            }
                            else
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                            break;
                        }
                        if (keyValue.Key == "Splitter1By64" && splitterThreshold.Ratio == 64)
                        {
                            if (splitterThreshold.Loss.Applicable)
                            {
                                if (double.IsNaN(splitterThreshold.Loss.Fail))
                                    break;
                                string[] splitterValue = OtdrFormatter.CurrentFormatter.FormatLoss(splitterThreshold.Loss.Fail, true).Split(' ');
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, splitterValue[0], isUpdateRow);
                            }
                            else
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                            break;
                        }
                        if (keyValue.Key == "Splitter1By128" && splitterThreshold.Ratio == 128)
                        {
                            if (splitterThreshold.Loss.Applicable)
                            {
                                if (double.IsNaN(splitterThreshold.Loss.Fail))
                                    break;
                                string[] splitterValue = OtdrFormatter.CurrentFormatter.FormatLoss(splitterThreshold.Loss.Fail, true).Split(' ');
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, splitterValue[0], isUpdateRow);
                            }
                            else
                                AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                            break;
                        }
                    }
                    #endregion

                    // This key is checked after the splitter loop for every key that reaches this
                    // branch. It does not depend on any SplitterTypes entry.
                    if (keyValue.Key == "MaximumSplitterReflectance")
                    {
                        if (basicThreshold.SplitterReflectance != null)
                            AssignOrUpdateDataRowContent(dr, keyValue.Key, basicThreshold.SplitterReflectance.Fail.ToString("F" + decimalPlacesForReflectance), isUpdateRow);
                        else
                        {
                            // When the threshold has no splitter reflectance, a freshly built
                            // DefaultValues supplies DefaultSplitterReflectance. That value is
                            // formatted with the same reflectance precision, so the column is
                            // never written as "---".
                            DefaultValues defVals = new DefaultValues();
                            AssignOrUpdateDataRowContent(dr, keyValue.Key, defVals.DefaultSplitterReflectance.ToString("F" + decimalPlacesForReflectance), isUpdateRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the columns that do not depend on wavelength: link ORL, link length limits,
        /// configuration names and the standard name. Length limits prefer the measurement-level
        /// Thresholds and use the BasicThreshold span limits only when those are missing or not
        /// applicable.
        /// </summary>
        private void AddWavelengthInDependentDataInThresholdsTable(
            Dictionary<string, string> fieldMapping,
            DataRow dr,
            string uniqueId,
            Thresholds measureThreshold,
            BasicThreshold basicThreshold,
            LinkElementCollection linkElements,
            MeasurementDirection direction,
            bool isUpdateRow)
        {
            // The decimal counts are computed once per call from the shared formatter and used in
            // fixed-point format strings, for example "F2" for two decimals.
            ushort decimalPlacesForLoss = (ushort)OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            ushort decimalPlacesForOrl = (ushort)OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Orl);
            ushort decimalPlacesForReflectance = (ushort)OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
            foreach (KeyValuePair<string, string> keyValue in fieldMapping)
            {
                string[] dataSetName = keyValue.Value.Split(".".ToCharArray());
                if (keyValue.Key == "MaxLinkORLFail")
                {
                    if (basicThreshold.SpanOrl != null && basicThreshold.SpanOrl.Applicable)
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, basicThreshold.SpanOrl.Fail.ToString("F" + decimalPlacesForOrl), isUpdateRow);
                    else
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                }
                else if (keyValue.Key == "MaxLinkLengthFail")
                {
                    // The measurement's MaximumLinkLength takes precedence.
                    // basicThreshold.MaximumSpanLength is used only if that limit is null or not
                    // applicable, and "---" is written only when both are unavailable.
                    Ralsanex.Kernos.Threshold.ThresholdValue maximumLinkLength = measureThreshold.MaximumLinkLength;
                    if (maximumLinkLength != null && maximumLinkLength.Applicable)
                    {
                        // This changes the shared CurrentFormatter's distance unit to the report
                        // setting, and the change persists after the call. It is made only in this
                        // branch. The span-length fallback and the MinLinkLengthFail branch format
                        // with whatever unit the formatter already holds.
                        OtdrFormatter.CurrentFormatter.DistanceUnit = iOLM.Classes.BaseServiceRepository.ReportSettings.DistanceUnit;
                        string[] maxLinkFail = OtdrFormatter.CurrentFormatter.FormatDistance(measureThreshold.MaximumLinkLength.Fail, true).Split(' ');
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, maxLinkFail[0], isUpdateRow);
                    }
                    else if ((basicThreshold.MaximumSpanLength != null) && basicThreshold.MaximumSpanLength.Applicable)
                    {
                        // As with the other distance cells, only the text before the first space
                        // of the formatted distance is kept.
                        string[] maxLinkFail = OtdrFormatter.CurrentFormatter.FormatDistance(basicThreshold.MaximumSpanLength.Fail, true).Split(' ');
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, maxLinkFail[0], isUpdateRow);
                    }
                    else
                    {
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                    }

                }
                else if (keyValue.Key == "MinLinkLengthFail")
                {
                    // The same precedence applies as for the maximum: MinimumLinkLength from the
                    // measurement first, then the span minimum, then "---".
                    if (measureThreshold.MinimumLinkLength != null && measureThreshold.MinimumLinkLength.Applicable)
                    {
                        string[] minLinkFail = OtdrFormatter.CurrentFormatter.FormatDistance(measureThreshold.MinimumLinkLength.Fail, true).Split(' ');
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, minLinkFail[0], isUpdateRow);
                    }
                    else if ((basicThreshold.MinimumSpanLength != null) && basicThreshold.MinimumSpanLength.Applicable)
                    {
                        string[] minLinkFail = OtdrFormatter.CurrentFormatter.FormatDistance(basicThreshold.MinimumSpanLength.Fail, true).Split(' ');
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, minLinkFail[0], isUpdateRow);
                    }
                    else
                    {
                        AssignOrUpdateDataRowContent(dr, keyValue.Key, "---", isUpdateRow);
                    }
                }
                else if (keyValue.Key == "CertificationConfigurationName")
                {
                    string configurationNames = string.Empty;
                    // Each name is followed by a semicolon, so the names "A" and "B" produce
                    // "A;B;". An empty Names collection writes an empty string.
                    foreach (string configurationName in measureThreshold.Names)
                    {
                        configurationNames += configurationName + ";";
                    }
                    AssignOrUpdateDataRowContent(dr, keyValue.Key, configurationNames, isUpdateRow);
                }
                else if (keyValue.Key == "ThresholdsStandardName")
                {
                    string ithresholdStandardName = string.Empty;
                    // The local is empty when tested, so the cell always gets
                    // Resources.CustomPassFailThresholds, matching the wavelength-dependent
                    // method.
                    AssignOrUpdateDataRowContent(
                        dr,
                        keyValue.Key,
                        (ithresholdStandardName == string.Empty || ithresholdStandardName == "CUSTOM") ? Resources.CustomPassFailThresholds : ithresholdStandardName,
                        isUpdateRow);
                }
            }
        }

        #endregion

        #region "  ELEMENT THRESHOLDS TABLE VALUES  "

        /// <summary>
        /// Fill the element pass fail thresholds table in the report excel
        /// </summary>
        /// <param name="fieldMapping">Contains FieldsMapping</param>
        /// <param name="dt">Contains the dataset table</param>
        private void FillElementThreshold(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Handles one measurement at a time. A fresh usedThresholdItems list is built for each
            // measurement, so items never carry over from one measurement to the next. The order
            // of the sections below is the order in which items reach
            // FillElementThresholdsBasedOnType.
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                // The as-cast yields null when the reader object is not a Kernos.Optical.Measure.
                // That null is then passed to every element lookup below.
                Kernos.Optical.Measure olmMeasurement = measurement.MeasurementReaderObject as Kernos.Optical.Measure;
                string uniqueId = GetUniqueId(measurement);
                // Collects every threshold item relevant to the elements present in this
                // measurement. The helpers below append to this list and do not remove duplicates,
                // so an item matched by two criteria appears twice.
                List<ThresholdItem> usedThresholdItems = new List<ThresholdItem>();

                #region "  SpliceLoss  "

                // Splice thresholds are collected only if the measurement contains at least one
                // splice element, so measurements without splices contribute no splice rows.
                if (OlmBaseFileProcessing.GetElementByType(olmMeasurement, LinkElementType.Splice).Count > 0)
                {
                    string spliceLossName = Resources.MAXIMUM_SPLICE_LOSS;
                    // Bidirectional measurements look up thresholds under the bidirectional
                    // splice-loss resource name. Exact equality on t.Name means an item stored
                    // under the other name is not picked up.
                    if (olmMeasurement is OlmBidirectionalMeasurement)
                        spliceLossName = Resources.MAXIMUM_BIDIR_SPLICE_LOSS;
                    List<ThresholdItem> spliceLossThresholdItem = measurement.MeasurementThresholds.ToList().FindAll(delegate (ThresholdItem t)
                        {
                            return t.Name == spliceLossName;
                        });
                    usedThresholdItems.AddRange(spliceLossThresholdItem);
                }

                #endregion

                #region "  Connector Loss  "

                // Connector loss and connector reflectance are both gated on the presence of
                // connector elements. Only the loss name switches for bidirectional measurements.
                if (OlmBaseFileProcessing.GetElementByType(olmMeasurement, LinkElementType.Connector).Count > 0)
                {
                    string connectorLossName = Resources.MAXIMUM_CONNECTOR_LOSS;
                    if (olmMeasurement is OlmBidirectionalMeasurement)
                        connectorLossName = Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS;
                    List<ThresholdItem> connectorLossThresholdItem = measurement.MeasurementThresholds.ToList().FindAll(delegate (ThresholdItem t)
                    {
                        return t.Name == connectorLossName;
                    });
                    usedThresholdItems.AddRange(connectorLossThresholdItem);

                    // The reflectance item name is the same for unidirectional and bidirectional
                    // measurements.
                    List<ThresholdItem> connectorReflThresholdItem = measurement.MeasurementThresholds.ToList().FindAll(delegate (ThresholdItem t)
                        {
                            return t.Name == Resources.MAXIMUM_CONNECTOR_REFLECTANCE;
                        });
                    usedThresholdItems.AddRange(connectorReflThresholdItem);

                }
                #endregion

                #region "  Couplers  "

                // Coupler loss and reflectance items are added only when at least one coupler
                // element exists. Both are matched by exact name.
                if (OlmBaseFileProcessing.GetElementByType(olmMeasurement, LinkElementType.Coupler).Count > 0)
                {
                    List<ThresholdItem> couplerLossThresholdItem = measurement.MeasurementThresholds.ToList().FindAll(delegate (ThresholdItem t)
                        {
                            return t.Name == Resources.MAXIMUM_COUPLER_LOSS;
                        });
                    usedThresholdItems.AddRange(couplerLossThresholdItem);

                    List<ThresholdItem> couplerReflThresholdItem = measurement.MeasurementThresholds.ToList().FindAll(delegate (ThresholdItem t)
                        {
                            return t.Name == Resources.MAXIMUM_COUPLER_REFLECTANCE;
                        });
                    usedThresholdItems.AddRange(couplerReflThresholdItem);

                }

                #endregion

                // Custom elements, unbalanced splitters and balanced splitters are appended in
                // this order after the fixed element types. Each helper uses the same measurement
                // and the same list.
                FillCustomElementThresholds(olmMeasurement, measurement, usedThresholdItems);

                FillUnbalancedSplitter(olmMeasurement, measurement, usedThresholdItems);

                #region "  Splitters  "

                FillSplitterThresholds(olmMeasurement, measurement, usedThresholdItems);

                #endregion

                // Writes the collected items as rows of dt, tagged with this measurement's unique
                // id.
                FillElementThresholdsBasedOnType(dt, usedThresholdItems, uniqueId);
            }
        }

        /// <summary>
        /// Adds the loss items for each balanced splitter found in the measurement, then adds the
        /// splitter reflectance items once. Nothing is added when the measurement has no splitter
        /// elements.
        /// </summary>
        private void FillSplitterThresholds(Kernos.Optical.Measure olmMeasurement, IMeasurement measurement, List<ThresholdItem> usedThresholdItems)
        {
            List<BaseLinkElement> splitters = OlmBaseFileProcessing.GetElementByType(olmMeasurement, LinkElementType.Splitter);
            if (splitters.Count > 0)
            {
                foreach (BaseLinkElement splitter in splitters)
                {
                    // Builds a key such as "1:32" for a one-input splitter with SplitterRatio 32,
                    // or "2:32" for a two-input splitter. This key is compared against
                    // PredefinedThresholdName.
                    string prefix = splitter.TwoByNSplitter ? "2:" : "1:";
                    string predefinedName = prefix + splitter.SplitterRatio;
                    List<ThresholdItem> splitterThreshold = measurement.MeasurementThresholds.ToList().FindAll(delegate (ThresholdItem t)
                        {
                            // The name test uses Contains, not equality, so any item whose name
                            // includes the splitter-loss resource text qualifies if its predefined
                            // name matches the ratio key. Two splitters with the same ratio add
                            // the same items twice.
                            return (t.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS) && t.PredefinedThresholdName == predefinedName);
                        });
                    usedThresholdItems.AddRange(splitterThreshold);
                }

                // Reflectance items are added once, after the loop, regardless of how many
                // splitters exist.
                List<ThresholdItem> splitterReflThresholdItem = measurement.MeasurementThresholds.ToList().FindAll(delegate (ThresholdItem t)
                    {
                        return t.Name == Resources.MAXIMUM_SPLITTER_REFLECTANCE;
                    });
                usedThresholdItems.AddRange(splitterReflThresholdItem);
            }
        }

        /// <summary>
        /// Adds, for each custom element from GetCustomElements, every threshold item whose display
        /// name matches that element's custom name.
        /// </summary>
        private void FillCustomElementThresholds(Kernos.Optical.Measure olmMeasurement, IMeasurement measurement, List<ThresholdItem> usedThresholdItems)
        {
            List<BaseLinkElement> customElements = GetCustomElements(olmMeasurement);

            if (customElements.Count > 0)
            {
                foreach (BaseLinkElement element in customElements)
                {
                    List<ThresholdItem> customElementThreshold = measurement.MeasurementThresholds.ToList().FindAll(delegate (ThresholdItem t)
                    {
                        // Only the item's display name is trimmed before the exact comparison; the
                        // element's CustomElementName is compared as it is. Two elements with the
                        // same name add the matching items twice.
                        return t.DisplayName.Trim() == element.CustomElementName;
                    });
                    usedThresholdItems.AddRange(customElementThreshold);
                }
            }
        }

        /// <summary>
        /// For each unbalanced splitter, looks up two families of items keyed by its SplitterRatio
        /// and Ratio, then appends the unbalanced-splitter reflectance items once.
        /// </summary>
        private void FillUnbalancedSplitter(Kernos.Optical.Measure olmMeasurement, IMeasurement measurement, List<ThresholdItem> usedThresholdItems)
        {
            List<BaseLinkElement> unbalancedSplitters = OlmBaseFileProcessing.GetElementByType(olmMeasurement, LinkElementType.UnbalancedSplitter);
            if (unbalancedSplitters.Count > 0)
            {
                foreach (BaseLinkElement unbalancedSplitter in unbalancedSplitters)
                {
                    // The key is built by interpolation. For example, SplitterRatio 2 and Ratio 30
                    // give "Splitter|2|30". Matching is exact on PredefinedThresholdName only,
                    // with no name check.
                    string predefinedName = $"Splitter|{unbalancedSplitter.SplitterRatio}|{unbalancedSplitter.Ratio}";
                    List<ThresholdItem> unbalancedSplitterThreshold = measurement.MeasurementThresholds.ToList().FindAll(delegate (ThresholdItem t)
                    {
                        return t.PredefinedThresholdName == predefinedName;
                    });
                    usedThresholdItems.AddRange(unbalancedSplitterThreshold);

                    // Reuses the same variables for the port-level key. For the same element this
                    // would be "Port|2|30", and its matches are appended after the splitter-level
                    // ones.
                    predefinedName = $"Port|{unbalancedSplitter.SplitterRatio}|{unbalancedSplitter.Ratio}";
                    unbalancedSplitterThreshold = measurement.MeasurementThresholds.ToList().FindAll(delegate (ThresholdItem t)
                    {
                        return t.PredefinedThresholdName == predefinedName;
                    });
                    usedThresholdItems.AddRange(unbalancedSplitterThreshold);
                }


                // Runs only when at least one unbalanced splitter exists. Matches by exact name
                // against Resources.UnbalancedThresholdReflectance.
                List<ThresholdItem> unbalancedSplitterReflThresholdItem = measurement.MeasurementThresholds.ToList().FindAll(delegate (ThresholdItem t)
                {
                    return t.Name == Resources.UnbalancedThresholdReflectance;
                });
                usedThresholdItems.AddRange(unbalancedSplitterReflThresholdItem);
            }
        }

        #endregion
    }
}
