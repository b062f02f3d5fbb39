/*
 * Builds the OPM power result table. For each wavelength it adds a summary row holding the worst
 * power, the tone and the verdict, followed by detail rows for that wavelength's fibers. Summary
 * rows carry "+" in Expand and the MPO_Flag "C"; detail rows carry "F" and reuse the summary row's
 * MeasurementID. BuildOpmMfPowerTable fixes the columns, FillOpmResultTable runs the
 * per-wavelength loop, and FillFiberDetails adds the fiber rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;

using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Olts.OPM;

using Ppms = Ralsanex.FastReporter.Common.Properties.Resources;
using ResultUtilities = Ralsanex.FastReporter.Olts.OPM.OpmFileProcessing;
using Resource = Ralsanex.FastReporter.PPMPlug350.Properties.Resource;
using Verdict = Com.Dorlerex.Models.Core.Verdict;

namespace Ralsanex.FastReporter.PPMPlug350.OPM
{
    internal static class OpmPowerResultInformation
    {
        internal static ResultDataTable BuildOpmMfPowerTable(IMeasurement measurement)
        {
            ResultDataTable resultDataTable = new ResultDataTable("OPMTablePage")
            {
                    Columns =
                        {
                            new ResultDataColumn("Expand", typeof(string), 0),
                            new ResultDataColumn(Resource.IDENTIFIERS, typeof(string), 2),
                            new ResultDataColumn(Resource.Wavelength, typeof(string), 3),
                            new ResultDataColumn(Ppms.FiberId, typeof(string), 0),
                            new ResultDataColumn(Resource.Power, typeof(string), 2),
                            new ResultDataColumn(Resource.Tone, typeof(string), 2),
                            new ResultDataColumn("PowerStatus", typeof(int), 0),
                            new ResultDataColumn("MPO_Flag", typeof(string), 0),
                            new ResultDataColumn("MeasurementID", typeof(string), 0),
                            new ResultDataColumn("UniqueFiberID", typeof(string), 0)
                        }
            };

            FillOpmResultTable(resultDataTable, measurement);

            return resultDataTable;
        }

        private static void FillOpmResultTable(ResultDataTable resultDataTable, IMeasurement measurement)
        {
            OpmResultData resultData = ((((measurement.MeasurementReaderObject as OpticalMeasurement)?.Measurement) as OpmResult))?.OpmResultData;
            // A measurement that is not an OPM result yields a table with columns and no rows.
            if (resultData == null)
                return;
            Dictionary<string, Reading> worstPowers = OpmFileProcessing.GetWorstPowerReading(measurement.MeasurementReaderObject as OpticalMeasurement);

            foreach (string item in worstPowers.Keys)
            {
                DataRow dataRow = resultDataTable.NewRow();
                dataRow["Expand"] = "+";
                // Every summary row gets the same identifiers, taken from the window's Identifiers
                // field.
                string id = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                dataRow[Resource.IDENTIFIERS] = id;
                                // Strips "nm" and surrounding spaces and then applies the
                                // culture's decimal point, so a key of "1310 nm" becomes "1310".
                                string wavelength = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(item.Replace("nm", string.Empty).Trim());
                dataRow[Resource.Wavelength] = wavelength;
                                             
                dataRow[Resource.Power] = OpmPowerFileProcessing.GetPowerValue(worstPowers[item]);
                string toneValue = OpmFileProcessing.GetToneValue(resultData);
                dataRow[Resource.Tone] = toneValue;
                dataRow[Ppms.FiberId] = Ppms.Cable_Values;
                
                dataRow["PowerStatus"] = OpmFileProcessing.GetVerdict(worstPowers[item].Status);
                dataRow["MPO_Flag"] = "C";
                // The id joins file name, measurement id and wavelength; for file "a.sor", id 3
                // and wavelength "1550" it reads "a.sor<3_1550".
                string measurementID = string.Format("{0}<{1}_{2}", measurement.TestFile.FileName, measurement.MeasurementWindowInfo.MeasurementId.Value, wavelength);
                dataRow["MeasurementID"] = measurementID;
                resultDataTable.Rows.Add(dataRow);

                // Receives the raw wavelength key rather than the stripped text, together with the
                // shared MeasurementID.
                FillFiberDetails(resultDataTable, resultData, item, measurementID, OpmFileProcessing.IsDuplexMeasurement(measurement));
            }
        }

        private static void FillFiberDetails(ResultDataTable resultDataTable, OpmResultData opmResultData, string wavelength, string measurementId, bool isDuplex)
        {
            IEnumerable<OpmMeasurement> wavelengthMeasurements = opmResultData.Measurements.Where((m) => m.Wavelength.Formatted.Length.Equals((wavelength)));
            List<int> fibersToSkip = OpmFileProcessing.FibersToSkip(opmResultData.Connectors.ExpectedConnectors.Connectors[0].RowLayouts[0]);
            var fiberNumber = 0;
            var duplex = 0;
            // Fiber names are refreshed before the loop reads wavelengthMeasurement.Name for the
            // FiberId column.
            OpmFileProcessing.UpdateFiberNameForMeasurements(opmResultData);
            foreach (OpmMeasurement wavelengthMeasurement in wavelengthMeasurements)
            {
                // Fiber positions cycle from 1 to 12. The duplex counter restarts as well, so
                // letters and UniqueFiberID begin again for each group of twelve.
                if (fiberNumber >= 12)
                {
                    duplex = 0;
                    fiberNumber = 0;
                }
                fiberNumber++;
                // Only the Live reading is shown. A fiber without one adds no row but still
                // advances the position.
                Reading measuredPower = wavelengthMeasurement.Readings.FirstOrDefault((r) => r.Kind == ReadingKind.Live);
                if (measuredPower != null)
                {
                    // Without duplex every fiber with a live reading gets a row. With duplex only
                    // positions 4 and 12 do, labelled "A" and "B" with UniqueFiberID 1 and 2.
                    if (!(isDuplex) || fiberNumber == 4 || fiberNumber == 12)
                    {
                        DataRow row = resultDataTable.NewRow();
                        row["Expand"] = string.Empty;
                        row[Resource.IDENTIFIERS] = string.Empty;
                        row[Resource.Wavelength] = string.Empty;
                        row[Resource.Tone] = string.Empty;
                        row[Ppms.FiberId] = isDuplex ? ((char)(duplex + 65)).ToString() : wavelengthMeasurement.Name;
                        row[Resource.Power] = OpmPowerFileProcessing.GetPowerValue(measuredPower);
                        // A skipped fiber still shows its power, but its status is Verdict.None
                        // instead of the reading's verdict.
                        if (fibersToSkip.Contains(fiberNumber))
                            row["PowerStatus"] = Verdict.None;
                        else
                            row["PowerStatus"] = OpmFileProcessing.GetVerdict(measuredPower.Status);
                       
                        row["MPO_Flag"] = "F";
                        row["MeasurementID"] = measurementId;
                        // Counts added rows from 1 within the current group of twelve, in both
                        // duplex and non-duplex mode.
                        row["UniqueFiberID"] = duplex + 1;
                        resultDataTable.Rows.Add(row);
                        duplex++;
                    }
                }
            }
        }
    }
}
