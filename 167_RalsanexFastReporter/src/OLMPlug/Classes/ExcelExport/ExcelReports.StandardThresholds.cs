/*
 * Fills a threshold DataTable for the Excel export with a standard's pass/fail limits, one row per
 * wavelength used by an OLM measurement. Two entry methods walk the measurement's wavelengths,
 * find or create the row for each wavelength, and pass it to a matching fill method. The
 * wavelength-dependent path writes loss, attenuation and reflectance limits. The
 * wavelength-independent path writes ORL and link length limits from thresholds whose wavelength
 * is IsAny. Every write goes through AssignOrUpdateDataRowContent with an isUpdateRow flag that is
 * true unless thresholds are displayed in SNR mode, and all number formatting reads shared
 * settings from OtdrFormatter.CurrentFormatter.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.OTDR;
using Ralsanex.FastReporter.HTMLGenerator;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.Ioc.Common;
using Ralsanex.FastReporter.LinkViewData.OlmReport;
using Ralsanex.FastReporter.LinkViewData.OtdrReport;
using Ralsanex.FastReporter.OLMPlug;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.PdfExport;
using Ralsanex.FastReporter.OLMPlug.Helpers;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.ProductManagement.Common;
using Ralsanex.FastReporter.Ranging.Common;
using Ralsanex.FastReporter.ReportManager.Handlers;
using Ralsanex.FastReporter.ReportManager.ReportRepository;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold.Standard;
using Ralsanex.Otdr.Threshold.Standard.Olm;
using Microsoft.Win32;
using PuppeteerSharp;
using PuppeteerSharp.Media;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport
{
    public partial class ExcelReports
    {
        #region Threshold Table
        /// <summary>
        /// Writes the wavelength-dependent limits of one standard for one measurement, reusing an
        /// existing table row per wavelength when the select finds one. The row is created only
        /// when at least one threshold matches the measurement's fiber types, so wavelengths with
        /// no applicable threshold leave the table untouched.
        /// </summary>
        private void AddWavelengthDependentStandardsThresholds(IMeasurement measurement, OlmMeasurement olmMeasure, Dictionary<string, string> fieldMapping,
            DataTable dt, string uniqueId, string item, Standard standard, ThresholdValueCollection standardValues)
        {
            foreach (double l in olmMeasure.WavelengthsUsed)
            {
                // A threshold applies when its FiberTypes flags contain every flag of the
                // measurement. For example, with measurement flags 0b01, a threshold with 0b11
                // gives 0b11 & 0b01 = 0b01 and matches, while one with 0b10 gives 0 and is
                // dropped.
                var applicableThresholds = standardValues.Where(r =>
                    (r.FiberTypes & olmMeasure.FiberTypes) == olmMeasure.FiberTypes).ToList();

                if (applicableThresholds.Count > 0)
                {
                    DataRow[] dr;
                    // In SNR mode rows are keyed by UniqueID as well, so each measurement gets its
                    // own row per wavelength. In other modes one row per wavelength, and per
                    // standard when that column exists, is shared by all measurements. Single
                    // quotes in the standard name are doubled because DataTable.Select string
                    // literals escape a quote as two quotes.
                    if (BaseServiceRepository.ReportConfigurations.DisplayThresholds == DisplayThresholdType.SNR)
                    {
                        if (dt.Columns.Contains("ThresholdsStandardName"))
                        {
                            // The wavelength is matched as formatted text, so this format must
                            // equal the one the fill method writes into the Wavelength column, or
                            // every call would add a new row.
                            dr = dt.Select(
                            $"UniqueID='{Utilities.ReplaceEscapeChars(uniqueId)}' and wavelength = '{OtdrFormatter.CurrentFormatter.FormatWavelength(l)}' and ThresholdsStandardName ='{standard.Name?.Replace("'", "''")}'");
                        }
                        else
                        {
                            dr = dt.Select(
                            $"UniqueID='{Utilities.ReplaceEscapeChars(uniqueId)}' and wavelength = '{OtdrFormatter.CurrentFormatter.FormatWavelength(l)}' ");
                        }
                    }
                    else
                    {
                        if (dt.Columns.Contains("ThresholdsStandardName"))
                        {
                            dr = dt.Select(
                            $"Wavelength= '{OtdrFormatter.CurrentFormatter.FormatWavelength(l)}' and ThresholdsStandardName ='{standard.Name?.Replace("'", "''")}'");
                        }
                        else
                        {
                            dr = dt.Select(
                            $"Wavelength= '{OtdrFormatter.CurrentFormatter.FormatWavelength(l)}' ");
                        }
                    }
                    DataRow drCurrentAuxiliaryThresholds;
                    // Only the first matching row is used. A new row is added to the table before
                    // it is filled, so later selects in the same loop can find it.
                    if (dr.Length > 0)
                    {
                        drCurrentAuxiliaryThresholds = dr[0];
                    }
                    else
                    {
                        drCurrentAuxiliaryThresholds = dt.NewRow();
                        dt.Rows.Add(drCurrentAuxiliaryThresholds);
                    }
                    // Rows that may already hold another measurement's values are written in
                    // update mode. SNR rows belong to a single measurement and are plainly
                    // assigned.
                    bool isUpdateRow = BaseServiceRepository.ReportConfigurations.DisplayThresholds != DisplayThresholdType.SNR;
                    AddStandardWavelengthDependentDataInThresholdsTable(fieldMapping, drCurrentAuxiliaryThresholds, uniqueId, applicableThresholds, l, isUpdateRow);
                    // Only per-measurement rows get a match id and the UniqueID that the SNR
                    // select above relies on.
                    if (!isUpdateRow)
                    {
                        FillMatchId(dt, measurement, drCurrentAuxiliaryThresholds);
                        drCurrentAuxiliaryThresholds["UniqueID"] = uniqueId;
                    }
                    // An empty or "CUSTOM" item is shown with the custom pass/fail label instead
                    // of the standard's own name.
                    if (fieldMapping.Keys.Contains("ThresholdsStandardName"))
                    {
                        AssignOrUpdateDataRowContent(drCurrentAuxiliaryThresholds, "ThresholdsStandardName",
                            item == string.Empty || item == "CUSTOM" ? Resources.CustomPassFailThresholds : standard.Name, isUpdateRow);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the wavelength-independent limits (ORL, link length) of one standard per
        /// wavelength. Unlike the dependent variant, the row is looked up or created before
        /// filtering, so every used wavelength gets a row even when no threshold applies, and its
        /// cells then show "---".
        /// </summary>
        private void AddWavelengthIndependentStandardsThresholds(IMeasurement measurement, OlmMeasurement olmMeasure, Dictionary<string, string> fieldMapping,
           DataTable dt, string uniqueId, string item, Standard standard, ThresholdValueCollection standardValues)
        {
            foreach (double l in olmMeasure.WavelengthsUsed)
            {
                // Every branch below assigns dr, so the null start value is never read by the
                // Length check.
                DataRow[] dr = null;
                if (BaseServiceRepository.ReportConfigurations.DisplayThresholds == DisplayThresholdType.SNR)
                {
                    if (dt.Columns.Contains("ThresholdsStandardName"))
                    {
                        dr = dt.Select(
                                $"UniqueID='{Utilities.ReplaceEscapeChars(uniqueId)}' and wavelength = '{OtdrFormatter.CurrentFormatter.FormatWavelength(l)}' and ThresholdsStandardName ='{standard.Name?.Replace("'", "''")}'");
                    }
                    else
                    {
                        dr = dt.Select(
                            $"UniqueID='{Utilities.ReplaceEscapeChars(uniqueId)}' and wavelength = '{OtdrFormatter.CurrentFormatter.FormatWavelength(l)}' ");
                    }
                }
                else
                {
                    if (dt.Columns.Contains("ThresholdsStandardName"))
                    {
                        dr = dt.Select(
                       $"Wavelength= '{OtdrFormatter.CurrentFormatter.FormatWavelength(l)}' and ThresholdsStandardName ='{standard.Name?.Replace("'", "''")}'");
                    }
                    else
                    {
                        dr = dt.Select(
                           $"Wavelength= '{OtdrFormatter.CurrentFormatter.FormatWavelength(l)}' ");
                    }
                }
                DataRow drCurrentAuxiliaryThresholds;
                if (dr.Length > 0)
                {
                    drCurrentAuxiliaryThresholds = dr[0];
                }
                else
                {
                    drCurrentAuxiliaryThresholds = dt.NewRow();
                    dt.Rows.Add(drCurrentAuxiliaryThresholds);
                }
                // Besides the fiber type flag test used by the dependent path, only thresholds
                // whose Wavelength is IsAny are kept here.
                var applicableThresholds = standardValues.Where(r =>
                    (r.FiberTypes & olmMeasure.FiberTypes) == olmMeasure.FiberTypes && r.Wavelength.IsAny).ToList();
                // Same SNR versus shared-row rule as in the dependent method.
                bool isUpdateRow = BaseServiceRepository.ReportConfigurations.DisplayThresholds != DisplayThresholdType.SNR;
                AddStandardWavelengthInDependentDataInThresholdsTable(fieldMapping, drCurrentAuxiliaryThresholds, uniqueId, applicableThresholds, l, isUpdateRow);
                if (!isUpdateRow)
                {
                    FillMatchId(dt, measurement, drCurrentAuxiliaryThresholds);
                    drCurrentAuxiliaryThresholds["UniqueID"] = uniqueId;
                }
                if (fieldMapping.Keys.Contains("ThresholdsStandardName"))
                {
                    AssignOrUpdateDataRowContent(drCurrentAuxiliaryThresholds, "ThresholdsStandardName", item == string.Empty || item == "CUSTOM" ? Resources.CustomPassFailThresholds : standard.Name, isUpdateRow);
                }
            }
        }


        /// <summary>
        /// Walks the field mapping and fills each recognised column key of the row. Keys it does
        /// not recognise are skipped, and the mapping's values play no part in what is written.
        /// </summary>
        private void AddStandardWavelengthDependentDataInThresholdsTable(Dictionary<string, string> fieldMapping, DataRow dr, string uniqueId, 
            IEnumerable<ThresholdValue> applicableThresholds,  double wavelength, bool isUpdateRow)
        {
            // Decimal places come from the current formatter's loss, reflectance and attenuation
            // settings and are used as "F<n>" format strings. For example, 2 digits turns 0.5 into
            // "0.50".
            ushort lossSignificantValue = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            ushort orlSignificantValue = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Orl);
            ushort reflectanceSignificantValue = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
            ushort attenuationSignificantValue = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Attenuation);

            foreach (var temp in fieldMapping)
            {
                string[] parameters = temp.Value.Split(".".ToCharArray());
                if (temp.Key == "Wavelength")
                {
                    AssignOrUpdateDataRowContent(dr, temp.Key, OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength), isUpdateRow);
                }
                else if (temp.Key == "MaxLinkLossFail")
                {
                    // FirstOrDefault takes the first threshold of this kind. If that one is
                    // disabled, the cell shows "---" even when a later threshold of the same kind
                    // is enabled.
                    var threshold = applicableThresholds.FirstOrDefault(c => c.Kind == ValueKind.LinkLoss);
                    if (threshold != null && threshold.IsEnabled)
                    {
                        AssignOrUpdateDataRowContent(dr, temp.Key, threshold.Fail.ToString("F" + lossSignificantValue), isUpdateRow);
                    }
                    else
                        AssignOrUpdateDataRowContent(dr, temp.Key, "---", isUpdateRow);
                }
                else if (temp.Key == "MinLinkLossFail")
                {
                    var threshold = applicableThresholds.FirstOrDefault(c => c.Kind == ValueKind.MinLinkLoss);
                    if (threshold != null && threshold.IsEnabled)
                    {
                        AssignOrUpdateDataRowContent(dr, temp.Key, threshold.Fail.ToString("F" + lossSignificantValue), isUpdateRow);
                    }
                    else
                        AssignOrUpdateDataRowContent(dr, temp.Key, "---", isUpdateRow);
                }
                else if (temp.Key == "MaxAttenuationFail")
                {
                    var threshold = applicableThresholds.FirstOrDefault(c => c.Kind == ValueKind.Attenuation);
                    if (threshold != null && threshold.IsEnabled)
                    {
                        // The attenuation limit is scaled by 1000 before formatting. For example,
                        // a Fail of 0.00035 with 2 digits becomes "0.35".
                        AssignOrUpdateDataRowContent(dr, temp.Key, (threshold.Fail * 1000).ToString("F" + attenuationSignificantValue), isUpdateRow);
                    }
                    else
                        AssignOrUpdateDataRowContent(dr, temp.Key, "---", isUpdateRow);
                }
                else if (temp.Key == "MaxSpliceLossFail")
                {
                    var threshold = applicableThresholds.FirstOrDefault(c => c.Kind == ValueKind.SpliceLoss);
                    if (threshold != null && threshold.IsEnabled)
                    {
                        AssignOrUpdateDataRowContent(dr, temp.Key, threshold.Fail.ToString("F" + lossSignificantValue), isUpdateRow);
                    }
                    else
                        AssignOrUpdateDataRowContent(dr, temp.Key, "---", isUpdateRow);
                }
                else if (temp.Key == "MaxConnectorLossFail")
                {
                    var threshold = applicableThresholds.FirstOrDefault(c => c.Kind == ValueKind.ConnectorLoss);
                    if (threshold != null && threshold.IsEnabled)
                    {
                        AssignOrUpdateDataRowContent(dr, temp.Key, threshold.Fail.ToString("F" + lossSignificantValue), isUpdateRow);
                    }
                    else
                        AssignOrUpdateDataRowContent(dr, temp.Key, "---", isUpdateRow);
                }
                else if (temp.Key == "MaxFirstConnectorLossFail" || temp.Key == "MaxLastConnectorLossFail" ||
                    temp.Key == "MaxFirstConnectorReflectanceFail" || temp.Key == "MaxLastConnectorReflectanceFail" || temp.Key == "MinLinkLengthFail")
                {
                    // These columns are never filled from the standard on this path. They are set
                    // directly rather than through AssignOrUpdateDataRowContent, so the
                    // isUpdateRow flag has no effect on them.
                    dr[temp.Key] = "---";
                }
                else if (temp.Key == "ReflectanceFail")
                {
                    // The reflectance column uses the ConnectorReflectance threshold and the
                    // reflectance precision, not the loss precision.
                    var threshold = applicableThresholds.FirstOrDefault(c => c.Kind == ValueKind.ConnectorReflectance);
                    if (threshold != null && threshold.IsEnabled)
                    {
                        AssignOrUpdateDataRowContent(dr, temp.Key, threshold.Fail.ToString("F" + reflectanceSignificantValue), isUpdateRow);
                    }
                    else
                        AssignOrUpdateDataRowContent(dr, temp.Key, "---", isUpdateRow);
                }
                else if (temp.Key == "FiberSectionAttenuationFail")
                {
                    // Like the connector and length columns above, this one is always written as
                    // "---" directly.
                    dr[temp.Key] = "---";
                }
            }
        }

        /// <summary>
        /// Fills the ORL and link length columns, plus the Wavelength key column, from thresholds
        /// that apply at any wavelength. Keys handled by the dependent fill method are ignored
        /// here.
        /// </summary>
        private void AddStandardWavelengthInDependentDataInThresholdsTable(Dictionary<string, string> fieldMapping, DataRow dr, string uniqueId, 
            IEnumerable<ThresholdValue> applicableThresholds,  double wavelength, bool isUpdateRow)
        {
            ushort lossSignificantValue = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            ushort orlSignificantValue = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Orl);
            ushort reflectanceSignificantValue = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
            foreach (var temp in fieldMapping)
            {
                string[] parameters = temp.Value.Split(".".ToCharArray());
                if (temp.Key == "Wavelength")
                {
                    AssignOrUpdateDataRowContent(dr, temp.Key, OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength), isUpdateRow);
                }
                else if (temp.Key == "MaxLinkORLFail")
                {
                    // The ORL limit is formatted with the formatter's ORL precision.
                    var threshold = applicableThresholds.FirstOrDefault(c => c.Kind == ValueKind.LinkOrl);
                    if (threshold != null && threshold.IsEnabled)
                    {
                        AssignOrUpdateDataRowContent(dr, temp.Key, threshold.Fail.ToString("F" + orlSignificantValue), isUpdateRow);
                    }
                    else
                        AssignOrUpdateDataRowContent(dr, temp.Key, "---", isUpdateRow);
                }
                else if (temp.Key == "MaxLinkLengthFail")
                {
                    // The link length limit is written as a bare number. FormatDistance returns
                    // text that is split on spaces here, and only the part before the first space
                    // is stored.
                    var threshold = applicableThresholds.FirstOrDefault(c => c.Kind == ValueKind.LinkLength);
                    if (threshold != null && threshold.IsEnabled)
                    {
                        // AutoFormatDistance is saved and switched off so the distance is
                        // formatted in one fixed unit rather than a unit chosen from the value's
                        // size. It is then put back, because the formatter is shared with the rest
                        // of the report.
                        bool autoFormatUsed = OtdrFormatter.CurrentFormatter.AutoFormatDistance;
                        Console.WriteLine("Current AutoFormatDistance:{0}", autoFormatUsed);
                        OtdrFormatter.CurrentFormatter.AutoFormatDistance = false;
                        string resultStr = OtdrFormatter.CurrentFormatter.FormatDistance(threshold.Fail, true);
                        OtdrFormatter.CurrentFormatter.AutoFormatDistance = autoFormatUsed;
                        // Keeping only the first space-separated token drops any unit suffix. For
                        // example, "12.345 xx" stores "12.345".
                        var arr = resultStr.Split(new char[] { ' ' });
                        AssignOrUpdateDataRowContent(dr, temp.Key, arr[0], isUpdateRow);
                    }
                    else
                        AssignOrUpdateDataRowContent(dr, temp.Key, "---", isUpdateRow);
                }
            }
        }
        #endregion
    }
}
