/*
 * Builds the one-way loss result table for an OPM measurement and fills it with one row per
 * wavelength for the cable and one row per fiber. BuildOltsDirectionalTable defines the columns
 * and hands the empty table to FillOltsDirectionalResultTable. That method groups the live
 * readings by wavelength through OpmFileProcessing. For each group it calls FillCableData and then
 * FillFiberData, so every cable row is directly followed by its fiber rows. Fiber positions cycle
 * from 1 to 12 across the measurement list, and the connector row layout uses those positions to
 * mark fibers to skip.
 */
using System;
using System.Data;
using System.Linq;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.OltsPlug.OPM;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;
using SeverityEnum = Ralsanex.FastReporter.ContractLayer.Enums.Severity;
using Ralsanex.FastReporter.Contracts.Enums;
using ReadingKind = Com.Dorlerex.Models.Opm.ReadingKind;
using ResultStatus = Com.Dorlerex.Models.Core.Verdict;

namespace Ralsanex.FastReporter.OltsPlug
{
    /// <summary>
    /// This class contains the static methods which create the Opm Loss Measurement result table based on the parameters
    /// </summary>
    internal static partial class OpmLossResultInformation
    {
        /// <summary>
        /// Returns a new table whose columns are created here and whose rows are added by
        /// FillOltsDirectionalResultTable.
        /// </summary>
        internal static ResultDataTable BuildOltsDirectionalTable(OpmLossMeasurement measurement)
        {
           // The fill methods address cells by these same column names, either the literal strings
           // or the same resource expressions. A renamed column here must be renamed there too, or
           // the row indexers will not find it. The loss column name is built with the same "{0}
           // ({1})" format in both places. "lossab", "LengthStatus" and "PolarityVerdict" are
           // Int32 columns because they receive the values returned by GetVerdict.
           ResultDataTable oltsDirectionalResultTable = new ResultDataTable("OltsSingdiTablePage")
            {
                Columns =
                            {
                                (new ResultDataColumn
                                     ("Expand",typeof(string),0, string.Empty))
                                ,
                                 (new ResultDataColumn

                                    ("MpoFlag",typeof(string), 0, string.Empty))
                                ,
                                (new ResultDataColumn
                                    (Ralsanex.FastReporter.OltsPlug.Properties.Resource .Identifiers, typeof (string),2, null))
                                ,
                                 (new ResultDataColumn
                                    (Properties.Resource.FiberID,typeof(string), 3, null))
                                ,
                                 (new ResultDataColumn
                                    (Properties.Resource.RT_WaveLength, typeof(string), 3, null))
                                 , 
                                 (new ResultDataColumn
                                    (string.Format("{0} ({1})", Properties.Resource.Loss, Properties.Resource.Loss_PowerUnit),typeof(string), 2, "dB"))
                                 ,
                                 (new ResultDataColumn
                                    (Common.Properties.Resources.ReferencePower,typeof(string), 2, "dBm"))
                                 ,
                                 (new ResultDataColumn
                                    ("lossab",typeof(Int32), 0, string.Empty))
                                  ,
                                  (new ResultDataColumn
                                    (Common.Properties.Resources.Length,typeof(string),3, string.Empty))
                                  ,
                                   (new ResultDataColumn
                                    ("LengthStatus",typeof(Int32), 0, string.Empty))
                                  ,
                                (new ResultDataColumn
                                    (Properties.Resource.Polarity, typeof (string), 3, string.Empty))
                                ,
                                (new ResultDataColumn
                                    ("PolarityVerdict", typeof (Int32), 0, string.Empty))
                                ,
                                 (new ResultDataColumn
                                    (Properties.Resource.RT_ReferenceMethod, typeof(string), 3, string.Empty))
                                ,
                                 (new ResultDataColumn
                                    (Properties.Resource.TestCord, typeof(string),3, string.Empty))
                                ,
                                 (new ResultDataColumn
                                    (Common.Properties.Resources.Thresholds, typeof(string), 3, string.Empty))
                                ,
                                 (new ResultDataColumn
                                    (Properties.Resource.ReferenceDateTime, typeof(string), 3, string.Empty))
                                ,
                                  (new ResultDataColumn
                                    (Properties.Resource.Measurement_ID, typeof(string), 3, string.Empty))
                                  ,
                                   (new ResultDataColumn
                                    (Properties.Resource.Fiber_Type,typeof(string), 3, string.Empty))
                                  ,
                                  (new ResultDataColumn
                                    ("UniqueFiberID",typeof(int),0, string.Empty))}
            };

            // The measurement is passed on as the IMeasurement that the fill method expects.
            FillOltsDirectionalResultTable(oltsDirectionalResultTable, measurement);        
            return oltsDirectionalResultTable;
        }

        /// <summary>
        /// Fill Fibers data into DataTable.
        /// </summary>
        /// <param name="oltsDirectionalResultTable">oltsDirectionalResultTable</param>
        /// <param name="opticalMeasurement">opticalMeasurement</param>
        /// <param name="key">key</param>
        /// <param name="fileName">fileName</param>
        private static void FillFiberData(ResultDataTable oltsDirectionalResultTable, OpticalMeasurement opticalMeasurement, String key, String fileName, bool isDuplex)
        {
            // Counts only the rows written for this wavelength. FillFiberTableData derives the
            // unique ID and the fiber label from it, so the first fiber row gets ID 1.
            int fiberDataIterator = 0;
            OpmResult opticalMeasurementData = (OpmResult)opticalMeasurement.Measurement;

            // Recomputed from the first row layout of the first expected connector, the same
            // source FillOltsDirectionalResultTable uses, so both methods agree on which positions
            // are skipped.
            var fibersToSkip = OpmFileProcessing.FibersToSkip(opticalMeasurementData.OpmResultData.Connectors.ExpectedConnectors?.Connectors[0].RowLayouts[0]);
            int connectorCount = 0;


            // Fiber names are updated before the loop, so the rows below read the updated names.
            OpmFileProcessing.UpdateFiberNameForMeasurements(opticalMeasurementData.OpmResultData);

            foreach (OpmMeasurement measurement in (opticalMeasurementData).OpmResultData.Measurements)
            {
                // Keeps the position in the range 1 to 12. The 13th measurement resets to 0 and is
                // incremented to position 1, the same cycle FillOltsDirectionalResultTable uses.
                if (connectorCount >= 12)
                {
                    connectorCount = 0;
                }
                // The counter advances for every measurement, including other wavelengths. A
                // position therefore reflects the index in the full list, not in the filtered
                // list.
                connectorCount++;
                // Only measurements whose formatted wavelength text equals the cable row's key get
                // fiber rows here.
                if (measurement.Wavelength.Formatted.Length.Equals(key))
                {
                    foreach (Com.Dorlerex.Models.Opm.Reading opmReading in measurement.Readings)
                    {
                        // Only live readings become rows, and a reading formatted exactly as
                        // ">-90.00 dB" gets none. This filter compares text, so it depends on the
                        // reading's formatting.
                        if (opmReading.Kind == ReadingKind.Live && opmReading.Formatted.Log != ">-90.00 dB")
                        {
                            String nanometerValue = measurement.Wavelength.Formatted.Length;
                            String loss = opmReading.Formatted.Log;
                            ResultStatus resultStatus;
                            // Unlike the cable grouping, a skipped position still produces a fiber
                            // row, but with verdict None instead of the reading's own status.
                            if (fibersToSkip.Contains(connectorCount))
                            {
                                // Skip the fiber
                                resultStatus = ResultStatus.None;
                            }
                            else
                            {
                                resultStatus = opmReading.Status;
                            }


                            // Every fiber row gets flag "F", marking it as a child of the "C"
                            // cable row written just before.
                            FillFiberTableData(oltsDirectionalResultTable, loss, "F", opticalMeasurementData, resultStatus, nanometerValue, measurement.Reference, fiberDataIterator, opticalMeasurement, fileName, isDuplex);

                            // Incremented only after a row is written, so filtered readings leave
                            // no gaps in the IDs or labels.
                            fiberDataIterator++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the fiber test result data from the measurement data to the Quick result table.
        /// </summary>
        /// <param name="oltsDirectionalResultTable">Result datatable to be binded to the Quick result Grid.</param>
        /// <param name="value">data from the file</param>
        /// <param name="flag">MPO flag</param>
        /// <param name="opticalMeasurementData">Measurement data object</param>
        /// <param name="status">The status value</param>
        /// <param name="wavelengthValue">Wavelength of the measurement</param>
        /// <param name="reference">Reference object</param>
        /// <param name="fiberDataIterator">The fiber data count</param>
        private static void FillFiberTableData(ResultDataTable oltsDirectionalResultTable, String value, String flag, OpmResult opticalMeasurementData, ResultStatus status, String wavelengthValue, Reference reference, int fiberDataIterator, OpticalMeasurement opticalMeasurement, String fileName, bool isDuplex)
        {
            // The wavelength text has "nm" stripped, so "1310 nm" becomes "1310". This key ends
            // the Measurement_ID.
            string wavelengthKey = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(wavelengthValue);

            wavelengthKey = wavelengthKey.Replace("nm", string.Empty).Trim();

            DataRow newRow = oltsDirectionalResultTable.NewRow();
            // One-based, so the row written when the iterator is 0 gets ID 1.
            newRow["UniqueFiberID"] = fiberDataIterator + 1;

            // Reference power is shown only when the reference exists and its value is a finite
            // number. Otherwise the cell shows "---".
            if (reference != null && reference.Value.HasValue && !double.IsNaN(reference.Value.Value) && !double.IsInfinity(reference.Value.Value))
            {
                newRow[Common.Properties.Resources.ReferencePower] = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(reference.Formatted.Log).Replace("dBm", string.Empty).Trim();
            }
            else
            {
                newRow[Common.Properties.Resources.ReferencePower] = "---";
            }

            // The loss text is stored without its "dB" unit, because the column heading already
            // carries the unit.
            newRow[string.Format("{0} ({1})", Properties.Resource.Loss, Properties.Resource.Loss_PowerUnit)] = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(value).Replace("dB", string.Empty).Trim();
            // The status is stored as the integer verdict from GetVerdict, not as text.
            newRow["lossab"] = OpmFileProcessing.GetVerdict(status);

            // Duplex results are labelled by letter: iterator 0 gives "A" and 1 gives "B". Other
            // results use the one-based number, "1", "2" and so on.
            newRow[Properties.Resource.FiberID] = isDuplex ? ((char)('A' + fiberDataIterator)).ToString() : (fiberDataIterator + 1).ToString();
            // Uses the same fileName<id>wavelength format as the cable row, so a cable row and its
            // fiber rows share one Measurement_ID.
            newRow[Properties.Resource.Measurement_ID] = fileName + "<" + opticalMeasurement.MeasurementId + ">" + wavelengthKey;

            // The wavelength, identifier and reference detail columns stay empty on fiber rows,
            // because only the cable row fills them.
            newRow["MpoFlag"] = flag;
            oltsDirectionalResultTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Fills the cable test result data from the measurement data to the Quick result table.
        /// </summary>
        /// <param name="oltsDirectionalResultTable">Result datatable to be binded to the Quick result Grid.</param>
        /// <param name="wavelengthValue">Wavelength of the measurement</param>
        /// <param name="opmMeasurement">OPM measurement Data object</param>
        /// <param name="opticalMeasurementData">Measurement data object</param>
        /// <param name="flag">MPO Flag</param>
        /// <param name="measurement">Current measurement object</param>
        /// <param name="status">The test result status value</param>
        /// <param name="fileName">File name with extension</param>
        private static void FillCableData(ResultDataTable oltsDirectionalResultTable, String wavelengthValue, OpmMeasurement opmMeasurement, OpmResult opticalMeasurementData, String flag, IMeasurement measurement, ResultStatus status, String fileName)
        {
            // No row is written when the reader object is not an OpticalMeasurement. In that case
            // FillFiberData still runs for the same key.
            var opticalMeasurement = measurement.MeasurementReaderObject as OpticalMeasurement;
            if (opticalMeasurement == null) return;

            string wavelengthKey = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(wavelengthValue);

            wavelengthKey = wavelengthKey.Replace("nm", string.Empty).Trim();
            // A wavelength that is empty after "nm" is stripped also produces no cable row.
            if (string.IsNullOrEmpty(wavelengthKey)) return;

            DataRow newRow = oltsDirectionalResultTable.NewRow();

            newRow[Properties.Resource.RT_WaveLength] = wavelengthKey;
            // Takes the display value of the "Identifiers" field from the measurement's ID fields.
            newRow[Properties.Resource.Identifiers] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;


            // The cable loss is the first live reading of the representative measurement chosen by
            // MpoTable, with the "dB" unit stripped.
            newRow[string.Format("{0} ({1})", Properties.Resource.Loss, Properties.Resource.Loss_PowerUnit)] = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(opmMeasurement.Readings.FirstOrDefault(r => r.Kind == ReadingKind.Live)?.Formatted.Log).Replace("dB", string.Empty).Trim();

            Reference reference = opmMeasurement.Reference;
            // The test cord, thresholds, reference time, method, polarity and polarity verdict are
            // filled only for a finite reference value. Otherwise only the "---" power is written.
            if (reference != null && reference.Value.HasValue && !double.IsNaN(reference.Value.Value) && !double.IsInfinity(reference.Value.Value))
            {
                newRow[Common.Properties.Resources.ReferencePower] = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(reference.Formatted.Log).Replace("dBm", string.Empty).Trim(); ;
                newRow[Properties.Resource.TestCord] = OpmFileProcessing.GetNbTestCords(reference.ReferenceCordType);
                newRow[Common.Properties.Resources.Thresholds] = OpmFileProcessing.GetThresholdTypeWithName(measurement);
                newRow[Properties.Resource.ReferenceDateTime] = Common.Utilities.GetTime(reference.Timestamp, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);
                newRow[Properties.Resource.RT_ReferenceMethod] = OpmFileProcessing.GetReferenceMethodStringForResultTable(reference.Method);

                // Polarity and fiber type come from the actual connectors. Without them, polarity
                // is empty and the fiber type cell is left unset.
                if (opticalMeasurementData.OpmResultData.Connectors.ActualConnectors != null)
                {
                    newRow[Properties.Resource.Polarity] = OpmFileProcessing.ConvertPolarityToString(opticalMeasurementData.OpmResultData.Connectors.ActualConnectors.PolarityType);
                    FiberType? fiberType = OpmLossThresholdInformation.GetFiberType(opticalMeasurementData);
                    newRow[Properties.Resource.Fiber_Type] = fiberType.ToString();
                }
                else
                {
                    newRow[Properties.Resource.Polarity] = string.Empty;
                }

                // The polarity verdict is written whenever the reference is valid, even when no
                // actual connectors are present.
                newRow["PolarityVerdict"] = OpmFileProcessing.GetVerdict(opticalMeasurementData.OpmResultData.Connectors.PolarityStatus);
            }
            else
            {
                newRow[Common.Properties.Resources.ReferencePower] = "---";
            }

            // This verdict is the status chosen by the caller, which is Unknown when no live
            // reading exists.
            newRow["lossab"] = OpmFileProcessing.GetVerdict(status);
            newRow["MpoFlag"] = flag;
            var settings = ServiceRepository.ApplicationSetting;
            // Only the text before the first space is kept, so a value formatted as "125.3 m" is
            // stored as "125.3".
            newRow[Common.Properties.Resources.Length] = OpmFileProcessing.GetFiberLengthValue(opmMeasurement, settings).Split(' ')[0];
            // The length verdict is set only when the measurement carries a fiber length, and it
            // is otherwise left unset.
            if (null != opmMeasurement.FiberLength)
            {
                newRow["LengthStatus"] = OpmFileProcessing.GetVerdict(opmMeasurement.FiberLength.Status);
            }

            newRow[Properties.Resource.Measurement_ID] = fileName + "<" + opticalMeasurement.MeasurementId + ">" + wavelengthKey;
            // The fiber ID cell holds the resource text that marks a cable row. "Expand" is set to
            // "+" only on cable rows.
            newRow[Properties.Resource.FiberID] = Common.Properties.Resources.Cable_Values;
            newRow["Expand"] = "+";
            oltsDirectionalResultTable.Rows.Add(newRow);
        }
    

        /// <summary>
        /// Fills the one-way table: per wavelength of the result, a cable row (the worst fiber, flag "C") followed by
        /// its fiber rows (flag "F"). Fibers the connector's row layout leaves out take no part in the cable row.
        /// </summary>
        private static void FillOltsDirectionalResultTable(ResultDataTable oltsDirectionalResultTable, IMeasurement measurement)
        {
            // Both casts yield null for an unexpected type, and the check below turns that into an
            // empty table.
            var opticalMeasurement = measurement.MeasurementReaderObject as OpticalMeasurement;
            var result = opticalMeasurement?.Measurement as OpmResult;
            if (result?.OpmResultData?.Measurements == null)
            {
                return;
            }

            string fileName = measurement.TestFile.FileName;
            // Positions listed by the expected connector row layout are left out of the grouping,
            // so skipped fibers never decide the cable row's values.
            var fibersToSkip = OpmFileProcessing.FibersToSkip(result.OpmResultData.Connectors?.ExpectedConnectors?.Connectors[0].RowLayouts[0]);
            var unknownTable = new System.Collections.Generic.Dictionary<string, OpmMeasurement>();
            var mpoTable = new System.Collections.Generic.Dictionary<string, OpmMeasurement>();
            int position = 0;
            // Position cycles 1 to 12 over every measurement in order, matching FillFiberData's
            // counter. For example, the 14th measurement is position 2.
            foreach (OpmMeasurement opmMeasurement in result.OpmResultData.Measurements)
            {
                if (position >= 12)
                {
                    position = 0;
                }
                position++;
                if (fibersToSkip.Contains(position))
                {
                    continue;
                }
                foreach (var reading in opmMeasurement.Readings.Where(r => r.Kind == ReadingKind.Live))
                {
                    // Each live reading is sorted into the unknown or MPO dictionary, which are
                    // passed by ref and filled as the loop runs.
                    OpmFileProcessing.MpoTableDictionary(opmMeasurement, reading, ref unknownTable, ref mpoTable);
                }
            }

            // Computed once and passed on, so that every fiber row of this result uses the same
            // letter or number labelling.
            bool isDuplex = OpmFileProcessing.IsDuplexMeasurement(measurement);
            // Each item pairs a wavelength key with the measurement that represents the cable at
            // that wavelength.
            foreach (var item in OpmFileProcessing.MpoTable(opticalMeasurement, unknownTable, mpoTable))
            {
                // Status falls back to Unknown when the representative measurement has no live
                // reading.
                var status = item.Value.Readings.FirstOrDefault(r => r.Kind == ReadingKind.Live)?.Status ?? ResultStatus.Unknown;
                // The cable row is added before the fiber rows of the same key, and this order
                // places the "C" row directly above its "F" rows.
                FillCableData(oltsDirectionalResultTable, item.Key, item.Value, result, "C", measurement, status, fileName);
                FillFiberData(oltsDirectionalResultTable, opticalMeasurement, item.Key, fileName, isDuplex);
            }
        }
    }
}
