using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Results;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using L = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.OtdrOlm.Results
{
    /// <summary>
    /// Class that defines the details of OTDR and OLM to be included in OTDR-Olm Result table
    /// </summary>
    internal static class OtdrOlmResultTable
    {
        #region Public Methods

        /// <summary>
        /// Method to build ResulTable for Otdr-Olm Measurement
        /// </summary>
        /// <param name="measurement">Measurement instance.</param>
        /// <param name="reportSettings">ReportSettings.</param>
        public static void BuildOtdrOlmResultTable(IMeasurement measurement, IReportSettings reportSettings)
        {
            // Only OLM measurements produce this table. Any other reader object leaves
            // MeasurementResultData unchanged.
            if (!(measurement.MeasurementReaderObject is OlmMeasurement olmMeasurement))
            {
                return;
            }

            // Every column must exist before the single row is filled, because the fill steps
            // write by column name.
            ResultDataTable otdrOlmResultTable = CreateOtdrOlmResultTable(olmMeasurement);
            OpmResultDetails.BuildOpmSpecificColumns(olmMeasurement, otdrOlmResultTable);
            FillOtdrOlmTable(otdrOlmResultTable, measurement, reportSettings);
            measurement.MeasurementResultData.Add(otdrOlmResultTable);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Method to create an empty Otdr-Olm Result table.
        /// </summary>
        /// <param name="olmMeasurement">OlmMeasurement instance as parameter.</param>
        /// <returns>Returns the empty data table.</returns>
        private static ResultDataTable CreateOtdrOlmResultTable(OlmMeasurement olmMeasurement)
        {
            ResultDataTable otdrOlmResultTable = new ResultDataTable("OtdrOlmResultTable");
            otdrOlmResultTable.Columns.Add(new ResultDataColumn(L.Status, typeof(string)));
            otdrOlmResultTable.Columns.Add(new ResultDataColumn(L.Identifiers, typeof(string)));
            // Each numeric column's decimal places come from the formatter setting for that
            // quantity, such as distance, loss or ORL.
            ushort decimalPlaces = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
            otdrOlmResultTable.Columns.Add(new ResultDataColumn(L.Length, typeof(string), decimalPlaces));
            otdrOlmResultTable.Columns.Add(new ResultDataColumn("VerdictLength", typeof(int), 0));
            // Loss columns come before the ORL columns, and both come before the power columns.
            // This order sets the column order in the table.
            AddLossColumns(olmMeasurement.LinkResults, otdrOlmResultTable);
            AddOrlColumns(olmMeasurement.LinkResults, otdrOlmResultTable);
            return otdrOlmResultTable;
        }

        /// <summary>
        /// Method that adds loss columns to the Otdr -Olm result table
        /// </summary>
        /// <param name="linkResults"> Collection of LinkResult class as parameter.</param>
        /// <param name="otdrOlmResultTable">Otdr-Olm Result Table as parameter</param>
        private static void AddLossColumns(LinkResultCollection linkResults, ResultDataTable otdrOlmResultTable)
        {
            ushort decimalPlaces = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            // The wavelength text here must match the text used in FillLinkLossAndOrl, because it
            // is part of the column names. Two link results with the same formatted wavelength
            // would add a duplicate column name, and Columns.Add would throw.
            IEnumerable<string> waveLengthInformations =
                linkResults.Select(
                    linkResult =>
                    {
                        return OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength, true);
                    });
            foreach (string waveLengthInformation in waveLengthInformations)
            {
                
                otdrOlmResultTable.Columns.Add(
                    new ResultDataColumn(L.Loss + " " + waveLengthInformation, typeof(string), decimalPlaces));
                
                otdrOlmResultTable.Columns.Add(
                    new ResultDataColumn("VerdictLoss" + waveLengthInformation, typeof(int), 0));
            }
        }

        /// <summary>
        /// Method that adds Orl columns to the Otdr -Olm result table
        /// </summary>
        /// <param name="linkResults">Collection of LinkResult class as parameter.</param>
        /// <param name="otdrOlmResultTable">Otdr-Olm Result Table as parameter.</param>
        private static void AddOrlColumns(LinkResultCollection linkResults, ResultDataTable otdrOlmResultTable)
        {
            ushort decimalPlaces = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Orl);
            IEnumerable<string> waveLengthInformations =
                    linkResults.Select(
                        linkResult =>
                        {
                            return OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength, true);
                        });
            foreach (string waveLengthInformation in waveLengthInformations)
            {
                
                    otdrOlmResultTable.Columns.Add(
                        new ResultDataColumn(L.ORL + " " + waveLengthInformation, typeof(string), decimalPlaces));
                
                    otdrOlmResultTable.Columns.Add(
                        new ResultDataColumn("VerdictORL" + waveLengthInformation, typeof(int), 0));
            }
        }


        /// <summary>
        /// Method to build the Otdr-Olm Result table.
        /// </summary>
        /// <param name="otdrOlmResultTable">Otdr-Olm ResultTable</param>
        /// <param name="measurement">IMeasurement instance.</param>
        /// <param name="reportSettings">IReportSettings instance.</param>
        private static void FillOtdrOlmTable(
            ResultDataTable otdrOlmResultTable,
            IMeasurement measurement,
            IReportSettings reportSettings)
        {
            // The type check is repeated because the method receives only the IMeasurement, not
            // the cast object.
            if (!(measurement.MeasurementReaderObject is OlmMeasurement olmMeasurement))
            {
                return;
            }

            DataRow dataRowResultTable = otdrOlmResultTable.NewRow();
            dataRowResultTable[L.Status] = OtdrOlmStatusCalculation.GetStatus(measurement.Status);
            // This assumes the Identifiers key is present in MeasurementsIdFields. The dictionary
            // indexer throws if it is missing.
            dataRowResultTable[L.Identifiers] =
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
            FillLinkLength(dataRowResultTable, olmMeasurement, reportSettings);
            // Each link result gets its own validator, bound to that result's wavelength.
            FillLinkLossAndOrl(olmMeasurement, dataRowResultTable);
            OpmResultDetails.FillOpmSpecificColumns(olmMeasurement, dataRowResultTable);
            otdrOlmResultTable.Rows.Add(dataRowResultTable);
        }

        /// <summary>
        /// Method to fill the Link Loss and ORL details in the Otdr-Olm Result table.
        /// </summary>
        /// <param name="olmMeasurement">OlmMeasurement instance.</param>
        /// <param name="dataRowResultTable">Empty DataRow.</param>
        private static void FillLinkLossAndOrl(OlmMeasurement olmMeasurement, DataRow dataRowResultTable)
        {
            foreach (LinkResult linkResult in olmMeasurement.LinkResults)
            {
                string waveLength = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength, true);
                // The wavelength passed to the validator is the raw number, while the column names
                // use the formatted text.
                ThresholdsValidator thresholdValidator = new ThresholdsValidator(olmMeasurement.Thresholds, linkResult.Wavelength, olmMeasurement);
                FillLinkLoss(dataRowResultTable, waveLength, linkResult, thresholdValidator);
                FillLinkOrl(dataRowResultTable, waveLength, linkResult, thresholdValidator);
            }
        }

        /// <summary>
        /// Method to fill the Link Orl details in the Otdr-Olm Result table.
        /// </summary>
        /// <param name="dataRowResultTable">Otdr-Olm Result Table.</param>
        /// <param name="waveLength">Wavelength value.</param>
        /// <param name="linkResult">LinkResult instance</param>
        /// <param name="thresholdValidator">ThresholdValidator instance.</param>
        private static void FillLinkOrl(
            DataRow dataRowResultTable,
            string waveLength,
            LinkResult linkResult,
            ThresholdsValidator thresholdValidator)
        {
            dataRowResultTable[L.ORL + " " + waveLength] = OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl);
            dataRowResultTable["VerdictORL" + waveLength] =
                OtdrOlmStatusCalculation.GetVerdictFromMeasureState(
                    thresholdValidator.ValidateLinkOrl(linkResult.Orl));
        }

        /// <summary>
        /// Method to fill the Link Loss details in the Otdr-Olm Result table.
        /// </summary>
        /// <param name="dataRowResultTable">Otdr-Olm Result Table.</param>
        /// <param name="waveLength">Wavelength value.</param>
        /// <param name="linkResult">LinkResult instance.</param>
        /// <param name="thresholdValidator">ThresholdValidator instance.</param>
        private static void FillLinkLoss(
            DataRow dataRowResultTable,
            string waveLength,
            LinkResult linkResult,
            ThresholdsValidator thresholdValidator)
        {
            // An underestimated loss is marked through the event status so that the formatter can
            // show it differently. The same flag is passed to the loss validation.
            dataRowResultTable[L.Loss + " " + waveLength] =
                OtdrFormatter.CurrentFormatter.FormatLoss(
                    loss: linkResult.Loss,
                    status: linkResult.UnderEstimatedLoss ? EventStatus.UnderEstimatedLoss : EventStatus.None);
            dataRowResultTable["VerdictLoss" + waveLength] = OtdrOlmStatusCalculation.GetVerdictFromMeasureState(
                thresholdValidator.ValidateLinkLoss(linkResult.Loss, linkResult.UnderEstimatedLoss));
        }

        /// <summary>
        /// Method to fill the Link Length details in the Otdr-Olm Result table.
        /// </summary>
        /// <param name="dataRowResultTable">Otdr-Olm Result Table.</param>
        /// <param name="olmMeasurement">OlmMeasurement instance.</param>
        /// <param name="reportSettings">ReportSettings instance.</param>
        private static void FillLinkLength(DataRow dataRowResultTable, OlmMeasurement olmMeasurement, IReportSettings reportSettings)
        {
            // This sets the distance unit on the shared formatter, so every later distance
            // formatting on it uses the report's unit, not only this table.
            OtdrFormatter.CurrentFormatter.DistanceUnit = reportSettings.DistanceUnit;
            dataRowResultTable[L.Length] = OtdrFormatter.CurrentFormatter.FormatDistance(
                olmMeasurement.LinkLength);
            // Length does not depend on wavelength, so NaN is passed in place of one.
            ThresholdsValidator thresholdValidator = new ThresholdsValidator(olmMeasurement.Thresholds, Double.NaN, olmMeasurement);
            dataRowResultTable["VerdictLength"] = OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdValidator.ValidateLinkLength(olmMeasurement.LinkLength));
        }
        #endregion
    }
}
