/*
 * Adds and fills the power-meter columns of the OFM result table, giving one value column and one
 * verdict column for each distinct pair of formatted wavelength and PON standard.
 * BuildOpmSpecificColumns must run before FillOpmSpecificColumns, which writes only into columns
 * that exist. Both methods build column names the same way, so changing the name format in one
 * method requires the same change in the other.
 */
using System.Data;
using System.Globalization;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Ofm.ExtensionMethods;
using Ralsanex.FastReporter.Ofm.FileProcessing;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
using Ralsanex.Otdr.PowerValue;

namespace Ralsanex.FastReporter.Ofm.Results
{
    internal static class OpmResultDetails
    {
        internal static void BuildOpmSpecificColumns(OlmMeasurement ofmMeasurement, ResultDataTable dataTable)
        {
            foreach (var opmResult in ofmMeasurement.OpmResults)
            {
                string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(opmResult.Wavelength);
                string ponStandard = opmResult.GetPonStandard();
                string colName = string.IsNullOrEmpty(ponStandard) ? $"{Resources.Power} {wavelength}" : $"{Resources.Power} {wavelength} ({ponStandard})";
                // Results sharing a wavelength and PON standard share one column; during filling,
                // the later result overwrites the earlier one.
                if (!dataTable.Columns.Contains(colName))
                {
                    // Creates a text column whose last constructor argument is "dBm".
                    dataTable.Columns.Add(
                        new ResultDataColumn(colName, typeof(string), (ushort)2, "dBm"));

                    if (string.IsNullOrEmpty(ponStandard))
                    {
                        // DataColumnCollection.Add(string) creates a string-typed column. The
                        // verdict name has no space before the wavelength but has a space before
                        // the parenthesized standard.
                        dataTable.Columns.Add("VerdictPower" + wavelength);
                    }
                    else
                    {
                        dataTable.Columns.Add("VerdictPower" + wavelength + " " + $"({ponStandard})");
                    }
                }
            }
        }

        internal static void FillOpmSpecificColumns(OlmMeasurement ofmMeasurement, DataRow dataRow)
        {

            // One validator, built from the OPM thresholds, serves every result.
            PowerMeterThresholdsValidator opmThreshold =
                new PowerMeterThresholdsValidator(ofmMeasurement.Thresholds.Opm);

            foreach (OpmResult opmResult in ofmMeasurement.OpmResults)
            {
                string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(opmResult.Wavelength);
                string ponStandard = opmResult.GetPonStandard();
                var colName = string.IsNullOrEmpty(ponStandard) ?
                    $"{Resources.Power} {wavelength}" 
                    : $"{Resources.Power} {wavelength} ({opmResult.GetPonStandard()})";

                if (dataRow.Table.Columns.Contains(colName))
                {
                    dataRow[colName] = OfmDataConversion.GetPowerValue(opmResult, false);
                    // Stays Undetermined when the dBm value is NaN or infinite.
                    Verdict verdict = Verdict.Undetermined;

                    if (!double.IsNaN(opmResult.Power.DbmValue))
                    {
                        if (!double.IsInfinity(opmResult.Power.DbmValue))
                        {
                            verdict = OfmStatusCalculation.GetVerdictFromMeasureState(opmThreshold.ValidatePower(opmResult.Power.ToString(CultureInfo.CurrentCulture), 0,
                                new Wavelength(opmResult.Wavelength)));
                        }
                    }

                    string powerVerdict = string.IsNullOrEmpty(ponStandard) ?
                        "VerdictPower" + wavelength :
                        "VerdictPower" + wavelength + " " + $"({opmResult.GetPonStandard()})";

                    // Stores the verdict under the same name that BuildOpmSpecificColumns created.
                    dataRow[powerVerdict] = verdict;
                }
            }
        }
    }
}
