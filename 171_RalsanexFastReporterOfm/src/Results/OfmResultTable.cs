/*
 * Turns one OLM measurement into OFM result output in two forms: a FieldCollection for the
 * measurement window, and a one-row ResultDataTable for reports. BuildMeasurementWindowFields adds
 * a loss field and an ORL field for each link wavelength, then link length, then OPM power. It
 * also records each caption in filterInfo["OFM"]. BuildOfmTable first creates every column, lets
 * OpmResultDetails append the power columns, and then fills a single row by column name. Every
 * value column has a paired verdict column keyed by the formatted wavelength, so column creation
 * and row filling must format wavelengths in the same way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Ofm.ExtensionMethods;
using Ralsanex.FastReporter.Ofm.FileProcessing;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.PowerValue;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;
using ThresholdsValidator = Ralsanex.Olm.ThresholdsValidator;
using OfmResources = Ralsanex.FastReporter.Ofm.Properties.Resources;
using PowerState = Ralsanex.Kernos.MeasureState;

namespace Ralsanex.FastReporter.Ofm.Results
{
    /// <summary>
    /// Holds no state; every member is static, and each call works only on the measurement and
    /// collections passed in.
    /// </summary>
    internal class OfmResultTable
    {
        /// <summary>
        /// Formats the loss with "U1" when a unit is wanted and "G1" otherwise, so table cells
        /// carry no unit. The verdict also receives UnderEstimatedLoss, so an under-estimated
        /// reading is judged with that flag.
        /// </summary>
        private static Field BuildLinkLoss(LinkResult measurement, ThresholdsValidator thresholdsValidator, string wavelength, bool includeUnit)
        {
            Loss loss = new Loss(measurement.Loss, measurement.LossAccuracy);
            string strLoss = includeUnit ? loss.ToString("U1") : loss.ToString("G1");

            Field linkLoss = new Field(
                $"{OfmResources.LossCulumnTitle} ({wavelength})",
                $"{OfmServiceRepository.CommonResourceManager.GetString("LinkLoss")} ({wavelength})",
                strLoss
                );
            linkLoss.SetVerdict(OfmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkLoss(measurement.Loss, measurement.UnderEstimatedLoss)));
            linkLoss.ShowVerditInMeasurementWindow = true;

            return linkLoss;
        }

        /// <summary>
        /// Indexes filterInfo["OFM"] directly, so that key must already exist or a
        /// KeyNotFoundException is thrown. A caption already in the list is skipped. A new caption
        /// goes just before the test date/time entry, which keeps that entry last: [Id,
        /// TestDateTime] plus "Loss" gives [Id, Loss, TestDateTime].
        /// </summary>
        private static void AddFieldInMeasurementWindow(Dictionary<string, List<string>> filterInfo, string columnName)
        {
            if (!filterInfo["OFM"].Contains(columnName))
            {
                if (filterInfo["OFM"].Contains(Resources.TestDateTime))
                {
                    int index = filterInfo["OFM"].IndexOf(Resources.TestDateTime);
                    filterInfo["OFM"].Insert(index, columnName);
                }
                else
                {
                    filterInfo["OFM"].Add(columnName);
                }
            }
        }

        /// <summary>
        /// Works like BuildLinkLoss, but the verdict is checked against the ORL value alone, with
        /// no accuracy flag.
        /// </summary>
        private static Field BuildLinkOrl(LinkResult measurement, ThresholdsValidator thresholdsValidator, string wavelength, bool includeUnit)
        {
            Orl orl = new Orl(measurement.Orl, measurement.OrlAccuracy);
            string strLinkOrl = includeUnit ? orl.ToString("U1") : orl.ToString("G1");

            Field linkOrl = new Field(
                $"{OfmResources.ReflVOrlCulumnTitle} ({wavelength})",
                $"{OfmServiceRepository.CommonResourceManager.GetString("LinkOrl")} ({wavelength})",
                strLinkOrl
                );

            linkOrl.SetVerdict(OfmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkOrl(measurement.Orl)));
            linkOrl.ShowVerditInMeasurementWindow = true;
            return linkOrl;
        }

        /// <summary>
        /// Returns null when LinkLength is NaN. Callers must check for null, which both
        /// BuildMeasurementWindowFields and FillOfmTable do.
        /// </summary>
        private static Field GetLinkLength(OlmMeasurement olmMeasurement)
        {
            Field linkLength = null;

            if(!double.IsNaN(olmMeasurement.LinkLength))
            {
                linkLength = new Field(
                    "LinkLength",
                    Resources.LinkLength,
                    GetLinkLengthValue(olmMeasurement, OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.LinkLength, true))
                    );
            }

            ThresholdsValidator thresholdsValidator = ThresholdsValidator.Create(olmMeasurement);
            if (linkLength != null)
            {
                linkLength.SetVerdict(OfmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkLength(olmMeasurement.LinkLength)));
                linkLength.ShowVerditInMeasurementWindow = true;
            }

            return linkLength;
        }

        /// <summary>
        /// Prefixes "&gt;" for an under-estimated length and "&lt;" for an over-estimated one, so
        /// "12.5 km" under-estimated becomes "&gt;12.5 km". Any other accuracy returns the text
        /// unchanged.
        /// </summary>
        private static string GetLinkLengthValue(OlmMeasurement olmMeasurement, string linkLengthValue)
        {

            switch (olmMeasurement.LinkLengthAccuracy)
            {
                case ValueAccuracy.UnderEstimated: return ">" + linkLengthValue;
                case ValueAccuracy.OverEstimated: return "<" + linkLengthValue;

                default: return linkLengthValue;
            }
        }

        /// <summary>
        /// Mutates filterInfo as it goes. The field order is loss and ORL for each link in
        /// LinkResults order, then length when it is present, then one field for each OPM result.
        /// </summary>
        public static FieldCollection BuildMeasurementWindowFields(OlmMeasurement olmMeasurement, Dictionary<string, List<string>> filterInfo)
        {
            const bool unit = true;

            FieldCollection fields = new FieldCollection();

            foreach (LinkResult link in olmMeasurement.LinkResults)
            {
                // Builds a fresh validator for each link so that thresholds are looked up for that
                // link's wavelength.
                ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, link.Wavelength, olmMeasurement);
                string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(link.Wavelength);

                Field linkLoss = BuildLinkLoss(link, thresholdsValidator, wavelength, unit);
                fields.Add(linkLoss);
                AddFieldInMeasurementWindow(filterInfo, linkLoss.Caption);


                Field linkOrl = BuildLinkOrl(link, thresholdsValidator, wavelength, unit);
                fields.Add(linkOrl);
                AddFieldInMeasurementWindow(filterInfo, linkOrl.Caption);
            }

            Field linkLength = GetLinkLength(olmMeasurement);
            if (linkLength != null)
            {
                fields.Add(linkLength);
                AddFieldInMeasurementWindow(filterInfo, linkLength.Caption);
            }

            GetPowerValue(olmMeasurement, fields, filterInfo);

            return fields;
        }

        /// <summary>
        /// Adds one field for each OPM result. The name uses a fixed "power" prefix, while the
        /// caption uses the localized Power text. A PON standard, when present, is appended in
        /// parentheses to both. A verdict is set only when the dBm value is finite; for NaN or
        /// infinity none is set, although the verdict display flag is still turned on.
        /// </summary>
        private static void GetPowerValue(OlmMeasurement olmMeasurement, FieldCollection fields, Dictionary<string, List<string>> filterInfo)
        {
            foreach(OpmResult power in olmMeasurement.OpmResults)
            {
                string powerValue = OfmDataConversion.GetPowerValue(power, true);
                string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(power.Wavelength);
                string ponStandard = power.GetPonStandard();
                string colName = string.IsNullOrEmpty(ponStandard) ? $"power {wavelength}" : $"power {wavelength} ({ponStandard})";
                string colCaption = string.IsNullOrEmpty(ponStandard) ? $"{Resources.Power} {wavelength}" : $"{Resources.Power} {wavelength} ({ponStandard})";
                Field opmPower = new Field(colName, colCaption, powerValue);

                if (!double.IsNaN(power.Power.DbmValue))
                {
                    if (!double.IsInfinity(power.Power.DbmValue))
                    {
                        PowerMeterThresholdsValidator opmThreshold =
                            new PowerMeterThresholdsValidator(olmMeasurement.Thresholds.Opm);

                        // Passes the power as current-culture text, together with the result's
                        // wavelength.
                        PowerState verdict =
                            opmThreshold.ValidatePower(power.Power.ToString(CultureInfo.CurrentCulture), 0, new Wavelength(power.Wavelength));

                        opmPower.SetVerdict(OfmStatusCalculation.GetVerdictFromMeasureState(verdict));
                    }
                }

                opmPower.ShowVerditInMeasurementWindow = true;
                AddFieldInMeasurementWindow(filterInfo, opmPower.Caption);
                fields.Add(opmPower);
            }
        }

        /// <summary>
        /// Casts MeasurementReaderObject to OlmMeasurement, so any other reader object throws an
        /// InvalidCastException. All columns must exist before FillOfmTable runs, because it writes
        /// cells by column name.
        /// </summary>
        public static ResultDataTable BuildOfmTable(OfmMeasurement ofmMeasurement)
        {
            OlmMeasurement olmMeasurement = (OlmMeasurement)ofmMeasurement.MeasurementReaderObject;
            ResultDataTable ofmResultTable = CreateOfmResultTable(olmMeasurement.WavelengthsUsed, olmMeasurement);

            // Appends the power columns after the status, length, loss, ORL and optional
            // demarcation columns.
            OpmResultDetails.BuildOpmSpecificColumns(olmMeasurement, ofmResultTable);

            FillOfmTable(ofmResultTable, ofmMeasurement);

            return ofmResultTable;
        }
        
        /// <summary>
        /// Builds the columns from WavelengthsUsed. Rows are later filled from LinkResults, so
        /// every link wavelength must format to one of these, or the DataRow indexer throws.
        /// </summary>
        private static ResultDataTable CreateOfmResultTable(double[] wavelengths, OlmMeasurement olmMeasurement)
        {
            ResultDataTable ofmResultTable =
                new ResultDataTable(nameof(OfmResultTable));

            ofmResultTable.Columns.Add(new ResultDataColumn(Resources.Status, typeof(string), 0, string.Empty));
            ofmResultTable.Columns.Add(new ResultDataColumn(Resources.Identifiers, typeof(string), 2));
            ofmResultTable.Columns.Add(new ResultDataColumn(Resources.Length, typeof(string), 3, string.Empty));
            // Pairs the Length text column with an int verdict column.
            ofmResultTable.Columns.Add(new ResultDataColumn("VerdictLength", typeof(int), 3, string.Empty));

            AddLossColumns(wavelengths, ofmResultTable);
            AddOrlColumns(wavelengths, ofmResultTable);

            // FillOfmTable runs the same check, so demarcation cells are written only when these
            // columns exist.
            if(CheckIfDemarcationPresent(olmMeasurement))
            {
                AddDemarcationColumns(wavelengths, ofmResultTable);
            }
                   
            return ofmResultTable;
        }

        /// <summary>
        /// Only the first OTDR threshold set is checked. A null measurement, null thresholds or an
        /// empty collection, or a set without a demarcation loss, all count as not present.
        /// </summary>
        private static bool CheckIfDemarcationPresent(OlmMeasurement olmMeasurement)
        {
            BasicThresholdCollection basicThresholdCollection = olmMeasurement?.Thresholds?.Otdr;

            if (basicThresholdCollection != null &&
                basicThresholdCollection.Count > 0 &&
                basicThresholdCollection[0].CumulatedLoss?.Applicable == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a text column and an int verdict column for each wavelength. The text column name
        /// has a space before the wavelength; the verdict name does not. One demarcation length
        /// column shared by all wavelengths comes last.
        /// </summary>
        private static void AddDemarcationColumns(double[] wavelengths, ResultDataTable ofmResultTable)
        {
            IEnumerable<string> formattedWavelengths = wavelengths.Select(d => OtdrFormatter.CurrentFormatter.FormatWavelength(d));

            foreach (var wavelength in formattedWavelengths)
            {
                ofmResultTable.Columns.Add(
                    new ResultDataColumn(
                        Resources.DemarcationLossTable + " " + wavelength, 
                        typeof(string),
                        (ushort)1));
                ofmResultTable.Columns.Add(
                    new ResultDataColumn(
                        "VerdictDemarcation" + wavelength, 
                        typeof(int)));
            }

            ofmResultTable.Columns.Add(
                new ResultDataColumn(
                    Resources.DemarcationLength, 
                    typeof(string), 
                    (ushort)3, 
                    string.Empty,
                    null));
        }

        /// <summary>
        /// Uses the same naming as the loss columns. AddLossOrlValues must build exactly these
        /// names to find the cells.
        /// </summary>
        private static void AddOrlColumns(double[] wavelengths, ResultDataTable ofmResultTable)
        {
            IEnumerable<string> formattedWavelengths = wavelengths.Select(d => OtdrFormatter.CurrentFormatter.FormatWavelength(d));

            foreach (var wavelength in formattedWavelengths)
            {
                ofmResultTable.Columns.Add(
                    new ResultDataColumn(
                        Resources.ORL + " " + wavelength, 
                        typeof(string), 
                        (ushort)1));          
                
                ofmResultTable.Columns.Add(
                    new ResultDataColumn(
                        "VerdictORL" + wavelength, 
                        typeof(int)));
            }
        }

        /// <summary>
        /// For example, a wavelength formatted as "1310 nm" gives a "Loss 1310 nm" style value
        /// column and a "VerdictLoss1310 nm" verdict column.
        /// </summary>
        private static void AddLossColumns(double[] wavelengths, ResultDataTable ofmResultTable)
        {
            IEnumerable<string> formattedWavelengths = wavelengths.Select(d => OtdrFormatter.CurrentFormatter.FormatWavelength(d));

            foreach (var wavelength in formattedWavelengths)
            {
                ofmResultTable.Columns.Add(
                    new ResultDataColumn(
                        Resources.Loss + " " + wavelength, 
                        typeof(string),
                        (ushort)1));    
                
                ofmResultTable.Columns.Add(
                    new ResultDataColumn(
                        "VerdictLoss" + wavelength, 
                        typeof(int)));
            }
        }

        /// <summary>
        /// Fills and adds exactly one row. When the status is Advisor, the cell holds the advisor
        /// rating as invariant-culture text; otherwise it holds the status text.
        /// </summary>
        private static void FillOfmTable(ResultDataTable ofmResultTable, IMeasurement measurement)
        {
            OlmMeasurement olmMeasurement = (OlmMeasurement)measurement.MeasurementReaderObject;
            DataRow dataRowResultTable = ofmResultTable.NewRow();

            dataRowResultTable[Resources.Status] = measurement.Status != Verdict.Advisor
                                                ? OfmStatusCalculation.GetStatus(measurement.Status)
                                                : OfmStatusCalculation.GetAdvisorRatingValue(olmMeasurement).ToString(CultureInfo.InvariantCulture);

            // Throws if the measurement's ID fields have no "Identifiers" entry.
            dataRowResultTable[Resources.Identifiers] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;

            Field length = GetLinkLength(olmMeasurement);
            if (length != null)
            {
                // Keeps only the text before the first space, which drops the unit but keeps any
                // marker: ">12.5 km" becomes ">12.5". When the length is NaN, both length cells
                // are left unwritten.
                dataRowResultTable[Resources.Length] = length.Value.ToString().Split(' ')[0];
                dataRowResultTable["VerdictLength"] = length.Verdict;
            }

            // Loss and ORL cells come from the same builders as the measurement window, so table
            // and window show the same values and verdicts.
            AddLossOrlValues(olmMeasurement, dataRowResultTable);

            if (CheckIfDemarcationPresent(olmMeasurement))
            {
                AddDemarcationValues(olmMeasurement, dataRowResultTable);
            }
        
            OpmResultDetails.FillOpmSpecificColumns(olmMeasurement, dataRowResultTable);

            // The row is added only after every cell is set, and the table ends up holding this
            // single row.
            ofmResultTable.Rows.Add(dataRowResultTable);
        }

        /// <summary>
        /// Writes each link's cumulated loss in "G1" format, with no unit, and its verdict from
        /// ValidateCumulatedLoss. After the loop, it writes the demarcation distance once, without
        /// a unit.
        /// </summary>
        private static void AddDemarcationValues(OlmMeasurement olmMeasurement, DataRow dataRowResultTable)
        {
            foreach (var link in olmMeasurement.LinkResults)
            {
                // Takes the validator for this link's wavelength from a validator built on that
                // same wavelength.
                ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, link.Wavelength, olmMeasurement).GetValidator(link.Wavelength);
                string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(link.Wavelength);

                dataRowResultTable[Resources.DemarcationLossTable + " " + wavelength] = new Loss(link.CumulatedLoss, link.CumulatedLossAccuracy).ToString("G1");
                dataRowResultTable["VerdictDemarcation" + wavelength] = OfmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateCumulatedLoss((Loss)link.CumulatedLoss));                
            }

            dataRowResultTable[Resources.DemarcationLength] = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.CumulatedLossDistance, false);
        }

        /// <summary>
        /// Calls BuildLinkLoss and BuildLinkOrl with includeUnit false, then copies each field's
        /// value text and verdict into the matching value and verdict columns.
        /// </summary>
        private static void AddLossOrlValues(OlmMeasurement olmMeasurement, DataRow dataRowResultTable)
        {
            foreach (var link in olmMeasurement.LinkResults)
            {
                ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, link.Wavelength, olmMeasurement);

                string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(link.Wavelength);
                Field linkLoss = BuildLinkLoss(link, thresholdsValidator, wavelength, false);
                Field orlLoss = BuildLinkOrl(link, thresholdsValidator, wavelength, false);

                dataRowResultTable[Resources.Loss + " " + wavelength] = linkLoss.Value.ToString();
                dataRowResultTable["VerdictLoss" + wavelength] = linkLoss.Verdict;

                dataRowResultTable[Resources.ORL + " " + wavelength] = orlLoss.Value.ToString();
                dataRowResultTable["VerdictORL" + wavelength] = orlLoss.Verdict;
            }
        }       
    }
}
