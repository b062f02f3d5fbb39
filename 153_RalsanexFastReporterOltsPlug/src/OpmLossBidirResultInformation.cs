/*
 * Builds the bidirectional OPM loss result table from a measurement that holds an A-to-B and a
 * B-to-A optical result. BuildOltsDirectionalTable first defines every column, then
 * FillOltsDirectionalResultTable pairs the two directions into detail items. It groups the items
 * by wavelength, and for each group writes one cable row ("C") followed by that wavelength's fiber
 * rows ("F"). Rows are written by column name, so the columns must exist before any fill method
 * runs, and every column name used in the fill methods must match one added here. Application
 * settings from ServiceRepository control the length unit and time display.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.Olts.Olts;
using Ralsanex.FastReporter.Olts.OPM;
using Com.Dorlerex.Models;
using Ralsanex.FastReporter.Common.Factory;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contract.Concrete;
using Ralsanex.FastReporter.Contract;
using Com.Dorlerex.Models.Mpo;
using Ralsanex.FastReporter.Common.Common;
using Ralsanex.FastReporter.Common.Interface;
using Timer = System.Threading.Timer;
using Ralsanex.Optical.PX1OpmConverter;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.CharacterizedReference;
using System.Drawing.Drawing2D;
using System.Resources;
using Com.Dorlerex.Models.Opm;

namespace Ralsanex.FastReporter.OltsPlug
{
    internal partial class OpmLossBidirResultInformation
    {
        #region Directional Dual
        /// <summary>
        /// Builds the olts single direction result table.
        /// </summary>
        /// <param name="measurement">the measurement</param>
        /// <returns>the filled table with data</returns>
        internal static ResultDataTable BuildOltsDirectionalTable(OpmLossBidirMeasurement measurement)
        {
            // The table starts empty, and the columns added below are the only ones any fill
            // method may write to. Each value column is typed string so it can hold "---" when a
            // value is missing.
            ResultDataTable oltsDirectionalResultTable = new ResultDataTable
                                                             (
                                                                 "OltsSingdiTablePage"
                                                             );

            // "Expand" and "MpoFlag" are created with 0 and an empty string, like the int verdict
            // columns below. None of the methods shown writes to "Expand".
            oltsDirectionalResultTable.Columns.Add
            (new ResultDataColumn("Expand", typeof(string), 0, string.Empty));
            oltsDirectionalResultTable.Columns.Add(new ResultDataColumn
            (
                "MpoFlag",
                typeof(string),
                0,
                string.Empty)
            );

            // The localized Resource strings are both the header text and the key the fill methods
            // use to index the row, so a header and its writer always use the same resource
            // property.
            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Resource.Identifiers,
                    typeof(string),
                    2,
                    null
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Resource.FiberID,
                    typeof(string),
                    3,
                    null
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Resource.RT_WaveLength,
                    typeof(string),
                    3,
                    null
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Resource.AverageLossWithUnit,
                    typeof(string),
                    2,
                    "dB"
                )
            );

            // Each int column such as "avgloss" stores the verdict code from
            // OpmFileProcessing.GetVerdict for the string column before it, here the average loss.
            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    "avgloss",
                    typeof(int),
                    0,
                    string.Empty
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Resource.RT_LossAB,
                    typeof(string),
                    2,
                    "dB"
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    "LossAbVerdict",
                    typeof(int),
                    0,
                    string.Empty
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Resource.RT_LossBA,
                    typeof(string),
                    2,
                    "dB"
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    "LossBaVerdict",
                    typeof(int),
                    0,
                    string.Empty
                )
            );

            // Only fiber rows fill the two reference power columns, one per direction; cable rows
            // leave them empty.
            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Ralsanex.FastReporter.Common.Properties.Resources.ReferencePowerAB,
                    typeof(string),
                    2,
                    "dBm"
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Ralsanex.FastReporter.Common.Properties.Resources.ReferencePowerBA,
                    typeof(string),
                    2,
                    "dBm"
                )
            );


            // Only the cable row sets "LengthStatus" below; the fiber row writes a length but no
            // length verdict.
            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Ralsanex.FastReporter.Common.Properties.Resources.Length,
                    typeof(string),
                    3,
                    string.Empty
                )
            );
                        
            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                     "LengthStatus",
                     typeof(int),
                     0,
                     string.Empty
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Resource.Polarity,
                    typeof(string),
                    3,
                    string.Empty
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                     "PolarityVerdict",
                     typeof(int),
                     0,
                     string.Empty
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Resource.RT_ReferenceMethod,
                    typeof(string),
                    3,
                    string.Empty
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Resource.TestCord,
                    typeof(string),
                    3,
                    string.Empty
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Ralsanex.FastReporter.Common.Properties.Resources.Thresholds,
                    typeof(string),
                    3,
                    string.Empty
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Resource.ReferenceDateTime,
                    typeof(string),
                    3,
                    string.Empty
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Resource.Measurement_ID,
                    typeof(string),
                    3,
                    string.Empty
                )
            );

            oltsDirectionalResultTable.Columns.Add
            (
                new ResultDataColumn
                (
                    Resource.Fiber_Type,
                    typeof(string),
                    3,
                    string.Empty
                )
            );

            // The fiber row stores its 1-based position within its wavelength here; the cable row
            // leaves it unset.
            oltsDirectionalResultTable.Columns.Add(new ResultDataColumn
            (
                "UniqueFiberID",
                typeof(int),
                0,
                string.Empty)
            );

            // Filling comes last because every row assignment looks up a column by name and needs
            // the full column set.
            FillOltsDirectionalResultTable(oltsDirectionalResultTable, measurement);

            return oltsDirectionalResultTable;
        }

        /// <summary>
        /// Has the Data Processing logic for the Directional Dual
        /// </summary>
        /// <param name="oltsDirectionalResultTable">The directional table created</param>
        /// <param name="measurement">The Measurement file that contains and data for the MPO and Non MPO values</param>
        private static void FillOltsDirectionalResultTable(ResultDataTable oltsDirectionalResultTable, IMeasurement measurement)
        {
            // The cast throws if the measurement is not an OpmLossBidirMeasurement, even though
            // the parameter type is the wider IMeasurement.
            OpmLossBidirMeasurement lossBidirMeasurement = (OpmLossBidirMeasurement)measurement;

            // If either direction is not an OpticalMeasurement, the method returns early and the
            // caller gets a table with columns but no rows.
            var opticalMeasurementAB = lossBidirMeasurement.MeasurementReaderObject as OpticalMeasurement;
            if (opticalMeasurementAB == null)
            {
                return;
            }
            var opticalMeasurementBA = lossBidirMeasurement.MeasurementReaderObjectBA as OpticalMeasurement;
            if (opticalMeasurementBA == null)
            {
                return;
            }

            string fileName = measurement.TestFile.FileName;

            OpmResult resultAB = (OpmResult)opticalMeasurementAB.Measurement;
            OpmResult resultBA = (OpmResult)opticalMeasurementBA.Measurement;

            Dictionary<string, OpmBidirResultTableDetails> storeMpoTableAB = new Dictionary<string, OpmBidirResultTableDetails>();
            Dictionary<string, OpmBidirResultTableDetails> storeMpoTableBA = new Dictionary<string, OpmBidirResultTableDetails>();
            string rowLayoutInfo = string.Empty;
            // The row layout is read from the B-to-A result only when the A-to-B result has
            // expected connectors. Otherwise it stays empty and is still passed to FibersToSkip.
            if (resultAB.OpmResultData.Connectors.ExpectedConnectors != null)
            {
                rowLayoutInfo = resultBA.OpmResultData.Connectors.ExpectedConnectors.Connectors[0].RowLayouts[0];
            }
            // The returned positions are compared with the 1-to-12 counter below, so each one
            // refers to a fiber position within a group of twelve.
            List<int> fibersToSkip = OpmFileProcessing.FibersToSkip(rowLayoutInfo);

            // x holds the 1-based position of the current item within its group of twelve.
            int x = 0;

            // Each item pairs one A-to-B reading with its B-to-A counterpart. The same list is
            // later passed to FillFiberData, so both passes see the items in the same order.
            List<OpmBidirResultTableDetails> opmBidirResultTableDetailsList = OpmFileProcessing.GetBidirDetailsList(resultAB, resultBA, ServiceRepository.ApplicationSetting);

            foreach (OpmBidirResultTableDetails item in opmBidirResultTableDetailsList)
            {
                // Resetting before the increment makes x run 1..12 and repeat. For example, the
                // 12th item gets 12 and the 13th gets 1 again.
                if (x >= 12)
                {
                    x = 0;
                }
                x++;
                // Items at skipped positions stay out of the two MPO dictionaries, so they cannot
                // affect the cable summary. FillFiberData still writes rows for them.
                if (!fibersToSkip.Contains(x))
                {
                    OpmFileProcessing.MpoTableBidirDictionary(item, ref storeMpoTableBA, ref storeMpoTableAB);
                }
            }
            // The merged dictionary has one entry per wavelength key, and its value holds the
            // details shown on that wavelength's cable row.
            Dictionary<string, OpmBidirResultTableDetails> mpoDictionary = OpmFileProcessing.MpoBidirTable(opticalMeasurementAB, storeMpoTableAB, storeMpoTableBA);
            foreach (var item in mpoDictionary)
            {                
                // The cable row is added before its fibers, so each wavelength's rows appear in
                // the table as one "C" row followed by its "F" rows.
                FillCableData(oltsDirectionalResultTable, item.Key, item.Value, measurement, fileName, opticalMeasurementAB, opticalMeasurementBA);

                // The whole details list is passed again, and FillFiberData keeps only the items
                // whose wavelength matches item.Key.
                FillFiberData(oltsDirectionalResultTable, item.Key, fileName, opmBidirResultTableDetailsList, opticalMeasurementAB, opticalMeasurementBA);
            }
        }

        /// <summary>
        /// Used to fill the length data in the results table
        /// </summary>
        /// <param name="opmBidirResultTableDetails">The object containing Average Length Data</param>
        /// <param name="dataRowResultTable"> The Object to fill with length data </param>
        private static void FillFiberLengthInResultTable(OpmBidirResultTableDetails opmBidirResultTableDetails, DataRow dataRowResultTable)
        {
            IApplicationSetting applicationSetting = ServiceRepository.ApplicationSetting;
            // The null-conditional chains leave the comparison false when either direction has no
            // length info, so the code drops through to the A-to-B-only value at the end.
            if (opmBidirResultTableDetails.MeasurementAB.FiberLength?.LengthInfo?.Length.HasValue == true
                && opmBidirResultTableDetails.MeasurementBA.FiberLength?.LengthInfo?.Length.HasValue == true)
            {
                string lengthAB = opmBidirResultTableDetails.MeasurementAB.FiberLength.LengthInfo.Length.ToString();
                string lengthBA = opmBidirResultTableDetails.MeasurementBA.FiberLength.LengthInfo.Length.ToString();

                // Both lengths are turned into strings with the current culture and parsed back
                // with the same culture. Equal strings skip the averaging and use the A-to-B
                // value.
                if (!lengthBA.Equals(lengthAB)
                    && double.TryParse(lengthAB, out double ab)
                    && double.TryParse(lengthBA, out double ba))
                {
                    // The mean of the two directions is converted to the configured distance unit,
                    // and only the text before the first space is kept. For example, 100 and 102
                    // give 101 before conversion, and the unit suffix is dropped.
                    dataRowResultTable[Resource.Length] = OpmFileProcessing.GetDistanceUnitConversion(applicationSetting.DistanceUnit, (ab + ba) / 2).Split(' ')[0];
                    return;
                }
            }

            // This is the fallback for equal lengths, a missing direction or an unparsable value.
            // The text before the first space is kept here too, so both paths write the same
            // format.
            dataRowResultTable[Resource.Length] = OpmFileProcessing.GetFiberLengthValue(opmBidirResultTableDetails.MeasurementAB, applicationSetting).Split(' ')[0];
        }

        /// <summary>
        /// Used to fill the fiber Data for the directional results table
        /// </summary>
        /// <param name="oltsDirectionalResultTable">The Object to which fiber data to be appended into</param>
        /// <param name="key">used to retrieve values from the dataset</param>
        /// <param name="fileName">The file in which these are based of</param>
        /// <param name="opmBidirResultTableDetails">Object holding the values</param>
        /// <param name="opticalMeasurementAB">The object holding the values in forward direction</param>
        /// <param name="opticalMeasurementBA">The object holding the values in reverse direction</param>
        private static void FillFiberData(ResultDataTable oltsDirectionalResultTable, string key, string fileName, List<OpmBidirResultTableDetails> opmBidirResultTableDetails, OpticalMeasurement opticalMeasurementAB, OpticalMeasurement opticalMeasurementBA)
        {
            // The counter advances only when a row is written, so fiber numbers within one
            // wavelength have no gaps even if some items have no live reading.
            int uniqueFiberId = 0;

            bool fiberLengthStatus;

            // This reads the AB row layout, using an empty layout when there are no
            // ExpectedConnectors, as FillOltsDirectionalResultTable does.
            List<int> fibersSkipList = OpmFileProcessing.FibersToSkip(((OpmResult)opticalMeasurementAB.Measurement).OpmResultData.Connectors.ExpectedConnectors?.Connectors[0].RowLayouts[0] ?? string.Empty);

            // y cycles 1..12 over the whole list, not only over matching items, so an item's skip
            // position matches the x it had in FillOltsDirectionalResultTable.
            int y = 0;
            foreach (OpmBidirResultTableDetails opmBidirReferenceGradeResult in opmBidirResultTableDetails)
            {
                if (y >= 12)
                {
                    y = 0;
                }
                y++;
                // Formatted.Length is compared with the same string key that names the dictionary
                // entry, which picks out the items of one wavelength.
                if (opmBidirReferenceGradeResult.MeasurementAB.Wavelength.Formatted.Length.Equals(key))
                {
                    // Only an A-to-B live reading with a value produces a row. An item without one
                    // gets no row and uses up no fiber number.
                    Reading measurementValueAb = opmBidirReferenceGradeResult.MeasurementAB.Readings.FirstOrDefault(reading => (reading.Kind == ReadingKind.Live));
                    if (measurementValueAb != null && measurementValueAb.Value != null)
                    {
                        // fiberLengthStatus carries the skip flag: true means the layout leaves
                        // this position out, and the row then gets no verdicts.
                        if (fibersSkipList.Contains(y))
                        {
                            fiberLengthStatus = true;
                        }
                        else
                        {
                            fiberLengthStatus = false;
                        }

                        // The average loss status and both references are passed separately even
                        // though they come from the same item.
                        FillFiberTableData
                        (
                            oltsDirectionalResultTable,
                            opmBidirReferenceGradeResult,
                            key,
                            uniqueFiberId,
                            fileName,
                            opticalMeasurementAB,
                            fiberLengthStatus,
                            opmBidirReferenceGradeResult.AverageLossStatus,
                            opmBidirReferenceGradeResult.MeasurementAB.Reference,
                            opmBidirReferenceGradeResult.MeasurementBA.Reference
                        );
                        // The counter advances after the call, so the first row written shows
                        // fiber 1.
                        uniqueFiberId++;
                    }
                }
            }
        }
        #endregion
    

        /// <summary>
        /// Adds the cable row of a wavelength (flag "C"): the worst A-to-B and B-to-A fibers, their average loss and
        /// verdicts, the references, length, polarity, reference method, test cords and thresholds of the result.
        /// </summary>
        private static void FillCableData(ResultDataTable oltsDirectionalResultTable, string key, OpmBidirResultTableDetails details, IMeasurement measurement, string fileName, OpticalMeasurement opticalMeasurementAB, OpticalMeasurement opticalMeasurementBA)
        {
            // Decimal point adjustment, removal of "nm" and trimming turn a key such as "1310 nm"
            // into "1310"; the same cleaned text goes into the wavelength cell and the measurement
            // ID.
            string wavelengthKey = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(key).Replace("nm", string.Empty).Trim();
            // An empty key after cleaning adds no cable row. The fiber rows for that key are still
            // requested by the caller.
            if (string.IsNullOrEmpty(wavelengthKey))
            {
                return;
            }

            DataRow newRow = oltsDirectionalResultTable.NewRow();
            newRow["MpoFlag"] = "C";
            // The "Identifiers" entry is read from the measurement window's ID fields by indexer,
            // so that entry has to be present.
            newRow[Resource.Identifiers] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
            newRow[Resource.RT_WaveLength] = wavelengthKey;
            // The details passed here are the dictionary value for this wavelength, so the cable
            // row shows that entry's readings, average and verdicts.
            FillLossColumns(newRow, details);
            FillFiberLengthInResultTable(details, newRow);
            // A missing fiber length maps to the Unknown verdict instead of leaving the status
            // cell empty.
            newRow["LengthStatus"] = OpmFileProcessing.GetVerdict(details.MeasurementAB.FiberLength?.Status ?? Com.Dorlerex.Models.Core.Verdict.Unknown);

            var resultAB = (OpmResult)opticalMeasurementAB.Measurement;
            var connectors = resultAB.OpmResultData.Connectors;
            // Without expected connectors, the polarity cell and its verdict are not set on the
            // cable row.
            if (connectors?.ExpectedConnectors != null)
            {
                newRow[Resource.Polarity] = OpmFileProcessing.ConvertPolarityToString(connectors.ExpectedConnectors.PolarityType);
                newRow["PolarityVerdict"] = OpmFileProcessing.GetVerdict(connectors.PolarityStatus);
            }

            // The cable row shows only the A-to-B reference; its method, test cords and timestamp
            // are all taken from it.
            Reference reference = details.MeasurementAB.Reference;
            if (reference != null)
            {
                newRow[Resource.RT_ReferenceMethod] = OpmFileProcessing.GetReferenceMethodStringForResultTable(reference.Method);
                newRow[Resource.TestCord] = OpmFileProcessing.GetNbTestCords(reference.ReferenceCordType);
                newRow[Resource.ReferenceDateTime] = Common.Utilities.GetTime(reference.Timestamp, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);
            }
            // The thresholds text is derived from the measurement as a whole, not from the
            // wavelength details.
            newRow[Ralsanex.FastReporter.Common.Properties.Resources.Thresholds] = OpmFileProcessing.GetThresholdTypeWithName(measurement);
            newRow[Resource.Fiber_Type] = OpmFileProcessing.GetFiberType(resultAB.OpmResultData)?.ToString();
            // The ID joins file name, measurement ID and wavelength. For example, file "F", ID 2
            // and key "1310 nm" give "F<2>1310".
            newRow[Resource.Measurement_ID] = fileName + "<" + opticalMeasurementAB.MeasurementId + ">" + wavelengthKey;
            oltsDirectionalResultTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Adds the row of one fiber pair (flag "F"): its losses both ways, their average and verdicts, and the
        /// references of both directions; a fiber the row layout leaves out keeps its values without a verdict.
        /// </summary>
        private static void FillFiberTableData(ResultDataTable oltsDirectionalResultTable, OpmBidirResultTableDetails details, string key, int uniqueFiberId, string fileName, OpticalMeasurement opticalMeasurementAB, bool isSkippedFiber, Com.Dorlerex.Models.Core.Verdict averageLossStatus, Reference referenceAB, Reference referenceBA)
        {
            // The wavelength is cleaned the same way as on the cable row, so the "F" rows and
            // their "C" row carry the same wavelength text and the same measurement ID suffix.
            string wavelengthKey = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(key).Replace("nm", string.Empty).Trim();
            DataRow newRow = oltsDirectionalResultTable.NewRow();
            newRow["MpoFlag"] = "F";
            // The caller counts from 0, so both the stored ID and the fallback name are 1-based.
            newRow["UniqueFiberID"] = uniqueFiberId + 1;
            // The A-to-B fiber name is used when it is present; otherwise the 1-based number is
            // written with the current culture.
            newRow[Resource.FiberID] = string.IsNullOrEmpty(details.MeasurementAB.Name) ? (uniqueFiberId + 1).ToString(System.Globalization.CultureInfo.CurrentCulture) : details.MeasurementAB.Name;
            newRow[Resource.RT_WaveLength] = wavelengthKey;
            FillLossColumns(newRow, details);
            // This runs after FillLossColumns and overwrites the three verdicts it wrote with
            // Verdict.None. The loss values stay visible without pass or fail.
            if (isSkippedFiber)
            {
                newRow["avgloss"] = OpmFileProcessing.GetVerdict(Com.Dorlerex.Models.Core.Verdict.None);
                newRow["LossAbVerdict"] = OpmFileProcessing.GetVerdict(Com.Dorlerex.Models.Core.Verdict.None);
                newRow["LossBaVerdict"] = OpmFileProcessing.GetVerdict(Com.Dorlerex.Models.Core.Verdict.None);
            }
            else
            {
                // This rewrites "avgloss" from the status passed by the caller, which
                // FillFiberData takes from the same item's AverageLossStatus.
                newRow["avgloss"] = OpmFileProcessing.GetVerdict(averageLossStatus);
            }
            // Each direction's reference power is formatted from its own reference, so a missing
            // or non-finite one shows "---" in only that column.
            newRow[Ralsanex.FastReporter.Common.Properties.Resources.ReferencePowerAB] = FormatReference(referenceAB);
            newRow[Ralsanex.FastReporter.Common.Properties.Resources.ReferencePowerBA] = FormatReference(referenceBA);
            // The fiber row uses the same length rule as the cable row: average of two differing
            // directions, otherwise the A-to-B value.
            FillFiberLengthInResultTable(details, newRow);
            newRow[Resource.Measurement_ID] = fileName + "<" + opticalMeasurementAB.MeasurementId + ">" + wavelengthKey;
            oltsDirectionalResultTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Writes both directional losses, their verdicts, and the average loss with its verdict
        /// into a row. It is shared by cable and fiber rows, and later writes in the caller may
        /// override these verdicts.
        /// </summary>
        private static void FillLossColumns(DataRow newRow, OpmBidirResultTableDetails details)
        {
            // Null-conditional access means a missing measurement or readings list gives a null
            // reading, which FormatLoss shows as "---".
            var readingAB = details.MeasurementAB?.Readings?.FirstOrDefault(r => r.Kind == ReadingKind.Live);
            var readingBA = details.MeasurementBA?.Readings?.FirstOrDefault(r => r.Kind == ReadingKind.Live);
            newRow[Resource.RT_LossAB] = FormatLoss(readingAB);
            newRow[Resource.RT_LossBA] = FormatLoss(readingBA);
            // A missing reading gets the Unknown verdict, so the int column always receives a
            // GetVerdict result.
            newRow["LossAbVerdict"] = OpmFileProcessing.GetVerdict(readingAB?.Status ?? Com.Dorlerex.Models.Core.Verdict.Unknown);
            newRow["LossBaVerdict"] = OpmFileProcessing.GetVerdict(readingBA?.Status ?? Com.Dorlerex.Models.Core.Verdict.Unknown);
            // A NaN or infinite average shows "---". Otherwise it is rounded to two decimals in
            // the current culture, for example 1.236 gives "1.24".
            newRow[Resource.AverageLossWithUnit] = double.IsNaN(details.AverageLoss) || double.IsInfinity(details.AverageLoss)
                ? "---"
                : details.AverageLoss.ToString("0.00", System.Globalization.CultureInfo.CurrentCulture);
            newRow["avgloss"] = OpmFileProcessing.GetVerdict(details.AverageLossStatus);
        }

        /// <summary>
        /// Turns a reading's formatted log value into loss text without its unit, or "---" when
        /// there is no formatted value.
        /// </summary>
        private static string FormatLoss(Reading reading)
        {
            // "dB" is removed after the decimal point is adapted, so the cell holds only the
            // number, for example "0.45 dB" becomes "0.45".
            return reading?.Formatted?.Log == null
                ? "---"
                : OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(reading.Formatted.Log).Replace("dB", string.Empty).Trim();
        }

        /// <summary>
        /// Turns a reference's formatted power into text without its unit, or "---" when the value
        /// is missing, NaN or infinite.
        /// </summary>
        private static string FormatReference(Reference reference)
        {
            // "dBm" is removed as a whole; removing only "dB", as FormatLoss does, would leave a
            // stray "m". The check is on Value, but the text comes from Formatted.Log.
            return reference?.Value == null || double.IsNaN(reference.Value.Value) || double.IsInfinity(reference.Value.Value)
                ? "---"
                : OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(reference.Formatted.Log).Replace("dBm", string.Empty).Trim();
        }
    }
}
