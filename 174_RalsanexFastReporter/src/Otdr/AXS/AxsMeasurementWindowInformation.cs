/*
 * Adds one power field to the measurement window for each OPM result in an OLM measurement. A
 * field gets a pass/fail verdict only when its dBm value is finite, and it registers its caption
 * as a column in the AXS filter list. `AddFieldInMeasurementWindow` keeps the test date/time
 * column last by inserting new columns just before it.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrOlm.Results;
using Ralsanex.Otdr.Threshold;
using OtdrFormatter = Ralsanex.Otdr.OtdrFormatter;

namespace Ralsanex.FastReporter.Otdr.AXS
{
    internal static class AxsMeasurementWindowInformation
    {
        public static void AddPowerFields(Olm.OlmMeasurement olmMeasurement, FieldCollection fields, Dictionary<string, List<string>> filterInfo)
        {
            foreach (var opmResult in olmMeasurement.OpmResults)
            {
                var powerValue = OpmResultDetails.GetPowerValue(opmResult, true);
                var wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(opmResult.Wavelength, true);
                var ponStandard = opmResult.PonStandard.ToPonStandardString();

                // Key and display text share a format. It is "power " plus the formatted
                // wavelength, with " (standard)" appended only when the PON standard string is
                // non-empty.
                var powerKey = string.IsNullOrEmpty(ponStandard) ? "power " + wavelength : "power " + wavelength + " (" + ponStandard + ")";
                var powerDisplay = string.IsNullOrEmpty(ponStandard) ? FastReporter.Common.Properties.Resources.Power + " " + wavelength : FastReporter.Common.Properties.Resources.Power + " " + wavelength + " (" + ponStandard + ")";

                var powerField = new Field(powerKey, powerDisplay, powerValue);

                // NaN or infinite dBm values are left without a verdict, since the threshold check
                // is skipped for them.
                if (!double.IsNaN(opmResult.Power.DbmValue) && !double.IsInfinity(opmResult.Power.DbmValue))
                {
                    // A validator is created per result from the measurement's OPM thresholds.
                    var validator = new PowerMeterThresholdsValidator(olmMeasurement.Thresholds.Opm);
                    var powerVerdit = OpmResultDetails.GetPowerVerdict(opmResult, validator);
                    powerField.SetVerdict(powerVerdit);
                }

                powerField.ShowVerditInMeasurementWindow = true;

                AddFieldInMeasurementWindow(filterInfo, powerField.Caption);
                fields.Add(powerField);
            }
        }

        /// <summary>
        /// Indexing throws if the AxsFilter key is absent, and an existing column name is skipped.
        /// Each new column goes right before the date/time column, so several power columns keep
        /// OPM result order. For example, [LinkLength, TestDateTime] plus A then B gives
        /// [LinkLength, A, B, TestDateTime]. Without a date/time column, new columns are appended
        /// at the end.
        /// </summary>
        private static void AddFieldInMeasurementWindow(Dictionary<string, List<string>> filterInfo, string columnName)
        {
            if (!filterInfo[FastReporter.Common.Properties.Resources.AxsFilter].Contains(columnName))
            {
                if (filterInfo[FastReporter.Common.Properties.Resources.AxsFilter].Contains(FastReporter.Common.Properties.Resources.TestDateTime))
                {
                    filterInfo[FastReporter.Common.Properties.Resources.AxsFilter].Insert(filterInfo[FastReporter.Common.Properties.Resources.AxsFilter].IndexOf(FastReporter.Common.Properties.Resources.TestDateTime), columnName);
                }
                else
                {
                    filterInfo[FastReporter.Common.Properties.Resources.AxsFilter].Add(columnName);
                }
            }
        }
    }
}
