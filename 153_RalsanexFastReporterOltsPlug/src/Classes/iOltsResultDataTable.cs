/*
 * Builds a report table of optical loss test results for one measurement, in either a
 * bidirectional or a unidirectional layout chosen by the direction passed to the constructor. The
 * constructor fixes the column layout first and then fills it. Which ORL, average/worst and
 * TC-verification columns exist depends on the loss formulas, the duplex flag and whether ORL
 * testing was requested. Filling validates the measurement once through shared formatter and
 * validator instances, picks one fiber's results, and writes one row per wavelength used. Fill
 * helpers address cells by column name, so the layout and the fill steps must agree on which
 * columns exist.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
#endregion

namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    /// <summary>
    /// Holds the single result table built for one measurement; all work happens in the
    /// constructor, and MeasurementResultData exposes the result.
    /// </summary>
    class iOltsResultDataTable
    {
        /// <summary>
        /// The table built and filled by the constructor; it is also the one entry added to
        /// MeasurementResultData.
        /// </summary>
        private readonly ResultDataTable ioltsResultTable ;
        /// <summary>
        /// Loss formulas that decide which worst and average column pairs the bidirectional layout
        /// gets, added in list order; the fill step uses the fiber result's own formula instead of
        /// this list.
        /// </summary>
        private readonly List<ValueFormula> lossFormula;
        /// <summary>
        /// True only for a bidirectional measurement whose duplex measurement reports that the user
        /// requested ORL testing; it adds the ORL value and status columns for both directions.
        /// </summary>
        private readonly bool containsLinkOrl ;
        /// <summary>
        /// Adds the B-to-A TC-verification columns to the bidirectional layout and makes the
        /// bidirectional fill write TC verification for both directions instead of a single one.
        /// </summary>
        private readonly bool containsDuplexBdr;
        //In case we want to show details only for a direction
        private readonly MeasurementDirection direction = MeasurementDirection.None;
        /// <summary>
        /// Identifier text copied unchanged into the Identifiers cell of every row.
        /// </summary>
        private readonly string identifer = string.Empty;
        /// <summary>
        /// Stores the settings and then builds and fills the table. The fields must be set before
        /// the Create methods run, because those methods read lossFormula, containsLinkOrl,
        /// containsDuplexBdr and direction to decide which columns to add. The fill methods read
        /// direction to choose the row layout.
        /// </summary>
        public iOltsResultDataTable(IMeasurement measurement, MeasurementDirection dir, string strIdentifiers, List<ValueFormula> lossFormula, bool containsDuplexBdr)
        {
            this.containsDuplexBdr = containsDuplexBdr;
            this.containsLinkOrl = false;
            this.lossFormula = lossFormula;
            
            // Created before the table is built so the finished table can be added to it at the
            // end of the constructor.
            this.MeasurementResultData = new ResultDataTableCollection();
            
            this.direction = dir;
            identifer = strIdentifiers;
            // Only Bidir gets the two-way layout; AB, BA and None all get the unidirectional
            // layout.
            if (this.direction == MeasurementDirection.Bidir)
            {
                // ORL support is read from the duplex measurement before the bidirectional columns
                // are built, since containsLinkOrl controls whether ORL columns are added.
                OltsxMeasurement duplexMeasurement = measurement as OltsxMeasurement;
                if( duplexMeasurement.DuplexMeasurement.HasOrlTestingRequestedByUser() )
                {
                    this.containsLinkOrl = true;
                }
                ioltsResultTable = CreateOltsBidirResultTable();
            }
            else
            {
                ioltsResultTable = CreateOltsUnidirResultTable();
            }
            
            // Both Create methods return a new table, so when called from here this check always
            // passes.
            if (ioltsResultTable != null)
            {
                FilliOltsResultTable(ioltsResultTable, measurement);
                MeasurementResultData.Add(ioltsResultTable);
            }
            
        }

        /// <summary>
        /// Holds the one table the constructor built and filled.
        /// </summary>
        public ResultDataTableCollection MeasurementResultData
        {
            get;
        }
        #region Olts Bidirectionnel Result Table
        /// <summary>
        /// Builds the two-way layout. It starts with identity columns, then adds a worst or average
        /// loss pair for each matching formula. Next come margin and length, then per-direction
        /// loss and reference columns, each with ORL columns when containsLinkOrl is set. It ends
        /// with TC verification, the status codes and the raw result objects. Value columns are
        /// strings so "---" can stand in for a missing number, and status columns are ints holding
        /// verdict codes.
        /// </summary>
        public ResultDataTable CreateOltsBidirResultTable()
        {
            ResultDataTable oltsResultTable = new ResultDataTable("iOltsBidirTablePage");

            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.Diagnostics, typeof(string), 2, null, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.Identifiers, typeof(string), 2, null, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.WaveLength, typeof(int), 0, "nm", null));

            // A list holding both Worst and Average gets both column pairs, in list order; any
            // other formula adds nothing.
            foreach (ValueFormula formula in lossFormula)
            {
                if (formula == ValueFormula.Worst)
                {
                    AddWorstColumn(oltsResultTable);
                }
                else if (formula == ValueFormula.Average)
                {
                    AddAverageColumn(oltsResultTable);
                }
            }
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.LossMargin, typeof(string), 2, "dB", null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.Length, typeof(string), 3, OltsApplicationPreference.OltsDistanceUnit.ToString(), null));

            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.LossAToB, typeof(string), 2, "dB", null));
            // The reference unit comes from the selected loss item; when that item is "dB",
            // FillReferenceResultsDataFromResults writes the reference loss value instead of the
            // meter value.
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.RefAToB, typeof(string), 2, OltsFileProcessing.GetSelectedItemForLoss(), null));
            if (containsLinkOrl)
            {
                oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.Orla, typeof(string), 2, "dB", null));
                oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.OrlaStatus, typeof(int), 0, string.Empty, null));
            }

            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.LossBToA, typeof(string), 2, "dB", null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.RefBToA, typeof(string), 2, OltsFileProcessing.GetSelectedItemForLoss(), null));
            if (containsLinkOrl)
            {
                oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.Orlb, typeof(string), 2, "dB", null));
                oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.OrlbStatus, typeof(int), 0, string.Empty, null));
            }

            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.ReferenceDateTime, typeof(string), 0, string.Empty, null));

            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.TcVerificationAToB, typeof(string), 2, "dB", null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.TcVerificationAToBStatus, typeof(int), 0, string.Empty, null));
            // Without the duplex flag only the A-to-B TC-verification pair exists, and
            // FillTcVerificationLossData then routes the single direction-less value into it.
            if (containsDuplexBdr)
            {
                oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.TcVerificationBToA, typeof(string), 2, "dB", null));
                oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.TcVerificationBToAStatus, typeof(int), 0, string.Empty, null));
            }

            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.LossAToBStatus, typeof(int), 0, string.Empty, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.LossBToAStatus, typeof(int), 0, string.Empty, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.RefAToBStatus, typeof(int), 0, string.Empty, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.RefBToAStatus, typeof(int), 0, string.Empty, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.LengthStatus, typeof(int), 0, string.Empty, null));

            // These object columns carry the full validation result and the diagnostic lines, so
            // later consumers can read more than the formatted cells.
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.MeasureResultObject, typeof(object), 0, string.Empty, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.DiagnosticsResultObject, typeof(object), 0, string.Empty, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.TestUnits, typeof(string), 2, null, null));

            return oltsResultTable;
        }

        /// <summary>
        /// Adds the average-loss value and status pair that FillAverageWorstLossCells fills when
        /// the fiber's formula is Average.
        /// </summary>
        private void AddAverageColumn(ResultDataTable oltsResultTable)
        {
            oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.LossAverage, typeof(string), 2, "dB", null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.LossAverageStatus, typeof(int), 0, string.Empty, null));
        }

        /// <summary>
        /// Adds the worst-loss value and status pair that FillAverageWorstLossCells fills when the
        /// fiber's formula is Worst.
        /// </summary>
        private void AddWorstColumn(ResultDataTable oltsResultTable)
        {
            oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.WorstLoss, typeof(string), 2, "dB", null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.WorstLossStatus, typeof(int), 0, string.Empty, null));
        }

        #endregion

        #region Olts Unidirectionnel Result Table
        /// <summary>
        /// Builds the one-way layout with a single loss, reference and TC-verification set of
        /// columns, plus the reference method and test cord columns that only FillResultsDataInfo
        /// writes.
        /// </summary>
        public ResultDataTable CreateOltsUnidirResultTable()
        {
            ResultDataTable oltsResultTable = new ResultDataTable("iOltsUnidirTablePage");
            
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.Diagnostics, typeof(string), 2, null, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.Identifiers, typeof(string), 2, null, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.TestUnits, typeof(string), 2, null, null));

            oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.WaveLength, typeof(int), 0, "nm", null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.Loss, typeof(string), 2, "dB", null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.LossMargin, typeof(string), 2, "dB", null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.Length, typeof(string), 3, OltsApplicationPreference.OltsDistanceUnit.ToString(), null));

            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.ReferenceMethod, typeof(string), 2, null, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.TestCord, typeof(string), 2, null, null));

            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.Reference, typeof(string), 2, "dBm", null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.LossStatus, typeof(int), 0, string.Empty, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.ReferenceStatus, typeof(int), 0, string.Empty, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.LengthStatus, typeof(int), 0, string.Empty, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.ReferenceDateTime, typeof(string), 0, string.Empty, null));

            // When called from the constructor, direction is never Bidir here, so the single
            // TC-verification pair is always added on that path.
            if (!containsDuplexBdr || direction != MeasurementDirection.Bidir)
            {
                oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.TcVerification, typeof(string), 2, "dB", null));
                oltsResultTable.Columns.Add(BuildOltsTableColumn(OltsResultsColumnsName.TcVerificationStatus, typeof(int), 0, string.Empty, null));
            }

            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.MeasureResultObject, typeof(object), 0, string.Empty, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn( OltsResultsColumnsName.DiagnosticsResultObject, typeof(object), 0, string.Empty, null));

            return oltsResultTable;
        }
        #endregion

        /// <summary>
        /// Wraps the ResultDataColumn constructor; every caller shown passes null threshold items.
        /// </summary>
        private ResultDataColumn BuildOltsTableColumn(string columnName, Type dataType, ushort significantDigit, string unit, ThresholdItemCollection thresholdItems)
        {
            return new ResultDataColumn(columnName, dataType, significantDigit, unit, thresholdItems);
        }

        #region Fill Result Info
        /// <summary>
        /// Validates the measurement and then hands off to the bidirectional or unidirectional row
        /// filler. The duplex measurement is what gets validated, while the reader object supplies
        /// the wavelengths and per-direction results.
        /// </summary>
        private void FilliOltsResultTable(ResultDataTable aOltsResultTable, Ralsanex.FastReporter.ContractLayer.IMeasurement measurement)
        {
            OltsxMeasurement oltsxMeasurement = measurement as OltsxMeasurement;
            Ralsanex.Kernos.Optical.Measure measure1 = oltsxMeasurement.DuplexMeasurement;
            OltsMeasurement measure2 = oltsxMeasurement.MeasurementReaderObject as OltsMeasurement;

            // The formatter and validator are shared current instances, so the settings written
            // here stay on them after this method returns.
            OltsFormatter pmFormatter = OltsFormatter.CurrentFormatter;
            pmFormatter.AutoFormatDistance = true;
            pmFormatter.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;


            // Average and worst loss validation is switched on before ValidateMeasure runs, so the
            // average and worst rows that FillAverageWorstLossCells looks for can be present in
            // the results.
            OltsValidator.CurrentValidator.AverageAndWorstLossEnabled = true;
            OltsValidator tresholdValidator = OltsValidator.CurrentValidator;
            tresholdValidator.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;

            MeasureResults measureResults = tresholdValidator.ValidateMeasure(measure1, true, UnitRole.Remote);

            MeterInfo lengthInfo = measureResults.LengthInfo;
            // The length is formatted once and written into every row, because it is the same for
            // all wavelengths.
            string formattedDistance = pmFormatter.FormatDistance(lengthInfo.Value, false);
            if (direction == MeasurementDirection.Bidir)
            {
                // The bidirectional path takes the duplex direction from the measurement rather
                // than the direction field, since the field is always Bidir here.
                FillResultsDataInfoBdr(aOltsResultTable, measure2, formattedDistance, identifer, measureResults, oltsxMeasurement.DuplexMeasurementDirection);
            }
            else
            {
                FillResultsDataInfo(aOltsResultTable, measure2, formattedDistance, identifer, direction, measureResults);
            }
        }

        /// <summary>
        /// Writes one row per wavelength used. Fiber 2 results are used for RemoteToMain and fiber
        /// 1 results otherwise. That fiber result supplies every status, margin, reference and
        /// TC-verification cell, and its LossFormula picks between the average and worst cells.
        /// </summary>
        private void FillResultsDataInfoBdr(ResultDataTable aOltsResultTable, OltsMeasurement measure1, string formattedDistance, string strIdentifers, Ralsanex.Oltsx.Thresholds.MeasureResults measureResults, DuplexDirection duplexDirection)
        {
            LengthMeterInfo lengthInfo = measureResults.LengthInfo;
            FiberResults fiberResult = measureResults.Fiber1Results;
            if (duplexDirection == DuplexDirection.RemoteToMain)
                fiberResult = measureResults.Fiber2Results;
            Verdict lengthStatus = OltsFileProcessing.GetPassFailStatus(lengthInfo.PassFail);
            ValueFormula lossFormula = fiberResult.LossFormula;
            // The verdict is stored as an int through GetHashCode, and this one length status is
            // written into every row.
            int lentghStatus = lengthStatus.GetHashCode();

            foreach (double usedWavelength in measure1.WavelengthsUsed)
            {
                DataRow dataRowResultTable = aOltsResultTable.NewRow();
                if (duplexDirection == DuplexDirection.RemoteToMain)
                    dataRowResultTable[OltsResultsColumnsName.TestUnits] = "R->M";
                else
                    dataRowResultTable[OltsResultsColumnsName.TestUnits] = "M->R";

                dataRowResultTable[OltsResultsColumnsName.Identifiers] = strIdentifers;
                // Wavelengths are held in metres and converted to whole nanometres; for example
                // 1.55e-6 becomes 1550. Convert.ToInt32 rounds, so a product like 1549.9999999
                // still gives 1550 and matches the same conversion in the helpers.
                int waveLength = Convert.ToInt32(usedWavelength * Math.Pow(10, 9));
                dataRowResultTable[OltsResultsColumnsName.WaveLength] = waveLength;
                
                FillAverageWorstLossCells(fiberResult, lossFormula, dataRowResultTable, usedWavelength);

                // For RemoteToMain the BA results fill the A-to-B loss and ORL cells and the AB
                // results fill the B-to-A cells, while the status helpers keep their own
                // direction.
                if (duplexDirection == DuplexDirection.RemoteToMain)
                {
                    if (measure1.ABResults != null)
                    {
                        // ORL cells are requested even when containsLinkOrl is false;
                        // FillLossOrlResultsData and FillLossOrlStatusData skip any column missing
                        // from the layout.
                        FillLossOrlResultsData(dataRowResultTable, waveLength, measure1.BAResults, OltsResultsColumnsName.LossAToB, false);
                        FillLossOrlStatusData(dataRowResultTable, waveLength, fiberResult, OltsResultsColumnsName.LossAToBStatus, MeasurementDirection.AB, false);
                        FillLossOrlResultsData(dataRowResultTable, waveLength, measure1.BAResults, OltsResultsColumnsName.Orla, true);
                        FillLossOrlStatusData(dataRowResultTable, waveLength, fiberResult, OltsResultsColumnsName.OrlaStatus, MeasurementDirection.AB, true);
                    }
                    if (measure1.BAResults != null)
                    {                                                                      
                        FillLossOrlResultsData(dataRowResultTable, waveLength, measure1.ABResults, OltsResultsColumnsName.LossBToA, false);
                        FillLossOrlStatusData(dataRowResultTable, waveLength, fiberResult, OltsResultsColumnsName.LossBToAStatus, MeasurementDirection.BA, false);
                        FillLossOrlResultsData(dataRowResultTable, waveLength, measure1.ABResults, OltsResultsColumnsName.Orlb, true);
                        FillLossOrlStatusData(dataRowResultTable, waveLength, fiberResult, OltsResultsColumnsName.OrlbStatus, MeasurementDirection.BA, true);
                    }                    
                }
                else
                {
                    if (measure1.ABResults != null)
                    {
                        FillLossOrlResultsData(dataRowResultTable, waveLength, measure1.ABResults, OltsResultsColumnsName.LossAToB, false);
                        FillLossOrlStatusData(dataRowResultTable, waveLength, fiberResult, OltsResultsColumnsName.LossAToBStatus, MeasurementDirection.AB, false);
                        FillLossOrlResultsData(dataRowResultTable, waveLength, measure1.ABResults, OltsResultsColumnsName.Orla, true);
                        FillLossOrlStatusData(dataRowResultTable, waveLength, fiberResult, OltsResultsColumnsName.OrlaStatus, MeasurementDirection.AB, true);
                    }
                    if (measure1.BAResults != null)
                    {
                        FillLossOrlResultsData(dataRowResultTable, waveLength, measure1.BAResults, OltsResultsColumnsName.LossBToA, false);
                        FillLossOrlStatusData(dataRowResultTable, waveLength, fiberResult, OltsResultsColumnsName.LossBToAStatus, MeasurementDirection.BA, false);
                        FillLossOrlResultsData(dataRowResultTable, waveLength, measure1.BAResults, OltsResultsColumnsName.Orlb, true);
                        FillLossOrlStatusData(dataRowResultTable, waveLength, fiberResult, OltsResultsColumnsName.OrlbStatus, MeasurementDirection.BA, true);
                    }
                }

                // Reference cells are written for both directions, each read from the AB or BA
                // meter info of the fiber's reference row.
                if (measure1.Reference != null)
                {
                    FillReferenceResultsDataFromResults(fiberResult, MeasurementDirection.AB, dataRowResultTable, waveLength);
                    FillReferenceResultsDataFromResults(fiberResult, MeasurementDirection.BA, dataRowResultTable, waveLength);
                }

                dataRowResultTable[OltsResultsColumnsName.Length] = formattedDistance;
                dataRowResultTable[OltsResultsColumnsName.LengthStatus] = lentghStatus;

                // With the duplex flag both TC-verification pairs exist; otherwise None makes the
                // helper write into the A-to-B pair, which is the only pair this layout has.
                if (containsDuplexBdr)
                {
                    FillTcVerificationLossData(fiberResult, MeasurementDirection.AB, dataRowResultTable, waveLength, measure1);
                    FillTcVerificationLossData(fiberResult, MeasurementDirection.BA, dataRowResultTable, waveLength, measure1);
                }
                else
                {
                    FillTcVerificationLossData(fiberResult, MeasurementDirection.None, dataRowResultTable, waveLength, measure1);
                }
                dataRowResultTable[OltsResultsColumnsName.MeasureResultObject] = measureResults;
                dataRowResultTable[OltsResultsColumnsName.DiagnosticsResultObject] = fiberResult.DiagnosticLines;
                // This overwrites the reference time that FillTcVerificationLossData already
                // wrote, using the same settings, so the value does not change.
                dataRowResultTable[OltsResultsColumnsName.ReferenceDateTime] = Utilities.GetTime(measure1.Reference.DateTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);

                aOltsResultTable.Rows.Add(dataRowResultTable);
            }
        }

        

        /// <summary>
        /// Fills the average or worst loss cell, whichever matches the fiber's formula, using that
        /// fiber's result row for this wavelength. Only the first row of the matching group is
        /// used; then the loss margin is filled and the method returns. If no row matches, those
        /// cells and the margin are left unset.
        /// </summary>
        private void FillAverageWorstLossCells(FiberResults results1, ValueFormula lossFormula, DataRow dataRowResultTable, double usedWavelength)
        {
            int waveLength = Convert.ToInt32(usedWavelength * Math.Pow(10, 9));

            // The row's Wavelength is compared against the metre value cast to the Wavelength
            // type, not against the rounded nanometre value.
            IEnumerable<FiberResultRow> fiberResultRows = from r in results1.Rows where r.Wavelength == (Wavelength)usedWavelength select r;
            foreach (FiberResultRow row in fiberResultRows)
            {
                // "---" and Unknown are the defaults when the AB meter info is missing or NaN; the
                // verdict comes from the Bidir link loss status, not from the row itself.
                Verdict verdict  = Verdict.Unknown;
                string strValue = "---";
                if (row.ABMeterInfo != null && !double.IsNaN(row.ABMeterInfo.Value))
                {
                    strValue = string.Format("{0:0.00}", row.ABMeterInfo.Value);
                    verdict = OltsFileProcessing.GetPassFailStatus(OltsFileProcessing.GetLinkLossStatus(MeasurementDirection.Bidir, results1, waveLength));
                }  
                int status = verdict.GetHashCode();

                // A formula other than Average or Worst matches neither branch, so the loop ends
                // without writing anything.
                if (lossFormula == ValueFormula.Average && row.Group == RowGroup.AvgLinkLoss)
                {
                    dataRowResultTable[OltsResultsColumnsName.LossAverage] = strValue;
                    dataRowResultTable[OltsResultsColumnsName.LossAverageStatus] = status;
                    FillLossMargin(results1, dataRowResultTable, waveLength);
                    return;
                }
                else if (lossFormula == ValueFormula.Worst && row.Group == RowGroup.WorstLinkLoss)
                {
                    dataRowResultTable[OltsResultsColumnsName.WorstLoss] = strValue;
                    dataRowResultTable[OltsResultsColumnsName.WorstLossStatus] = status;
                    FillLossMargin(results1, dataRowResultTable, waveLength);
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the Bidir loss margin with two decimals; NaN or infinite margins become "---".
        /// </summary>
        private void FillLossMargin(FiberResults results1, DataRow dataRowResultTable, int waveLength)
        {
            double value = OltsFileProcessing.GetMarginValueStatus(MeasurementDirection.Bidir, results1, waveLength);
            if (double.IsNaN(value) || double.IsInfinity(value))
                dataRowResultTable[OltsResultsColumnsName.LossMargin] = "---";
            else
                dataRowResultTable[OltsResultsColumnsName.LossMargin] = string.Format("{0:0.00}", value);
        }

        /// <summary>
        /// Finds the result whose wavelength, rounded to nanometres, equals waveLengthUsed, and
        /// writes its loss or, when isOrl is set, its ORL with two decimals. A non-finite Loss
        /// gives "---" in both modes. The loop stops after the first match.
        /// </summary>
        private void FillLossOrlResultsData(DataRow dataRowResultTable, int waveLengthUsed, ResultsCollection lossResultsColl, string strLossColumnName, bool isOrl)
        {
            if (lossResultsColl != null)
            {
                foreach (Results result1 in lossResultsColl)
                {
                    int waveLength = Convert.ToInt32(result1.Wavelength * Math.Pow(10, 9));
                    if (waveLengthUsed != waveLength)
                        continue;

                    // A column that is not in the layout, such as an ORL column when
                    // containsLinkOrl is false, ends the search without writing.
                    if (dataRowResultTable.Table.Columns.Contains(strLossColumnName) == false)
                        break;

                    if (double.IsNaN(result1.Loss) || double.IsInfinity(result1.Loss))
                        dataRowResultTable[strLossColumnName] = "---";
                    else if (isOrl == true)
                        dataRowResultTable[strLossColumnName] = string.Format("{0:0.00}", result1.Orl);
                    else
                        dataRowResultTable[strLossColumnName] = string.Format("{0:0.00}", result1.Loss);

                    break;
                }
                // An empty collection leaves no result to match, so the cell is set to "---" if
                // the column exists. A non-empty collection with no matching wavelength leaves the
                // cell unset.
                if (lossResultsColl.Count <= 0 && dataRowResultTable.Table.Columns.Contains(strLossColumnName))
                    dataRowResultTable[strLossColumnName] = "---";

            }
        }

        /// <summary>
        /// Computes the link ORL or link loss verdict for the given direction and wavelength and
        /// stores it as an int, but only if the column exists in the layout.
        /// </summary>
        private void FillLossOrlStatusData(DataRow dataRowResultTable, int waveLengthUsed, FiberResults results1, string strLossStatusColumnName, MeasurementDirection currentdir, bool isOrl)
        {
            Verdict lossStatus = Verdict.Unknown;
            if (isOrl == true)
                lossStatus = OltsFileProcessing.GetPassFailStatus(OltsFileProcessing.GetLinkOrlStatus(currentdir, results1, waveLengthUsed));  
            else
                lossStatus = OltsFileProcessing.GetPassFailStatus(OltsFileProcessing.GetLinkLossStatus(currentdir, results1, waveLengthUsed));
            
            int status = lossStatus.GetHashCode();
            if( dataRowResultTable.Table.Columns.Contains(strLossStatusColumnName) )
                dataRowResultTable[strLossStatusColumnName] = status;

        }
       
        /// <summary>
        /// Writes one row per wavelength used for the one-way layout. Fiber 2 results are used for
        /// BA and fiber 1 results otherwise, and BA rows are labelled "R-&gt;M". The loss value
        /// itself always comes from the measurement's AB results, while its status and margin come
        /// from the chosen fiber result with direction AB.
        /// </summary>
        private void FillResultsDataInfo(ResultDataTable aOltsResultTable, OltsMeasurement measure1, string formattedDistance, string strIdentifers, MeasurementDirection direction, Ralsanex.Oltsx.Thresholds.MeasureResults measureResults)
        {
            LengthMeterInfo lengthInfo = measureResults.LengthInfo;
            FiberResults fiberResult = measureResults.Fiber1Results;
            if ( direction == MeasurementDirection.BA)
                fiberResult = measureResults.Fiber2Results;
            Verdict lengthStatus = OltsFileProcessing.GetPassFailStatus(lengthInfo.PassFail);
            int lentghStatus = lengthStatus.GetHashCode();
            // The reference method text is looked up once and reused for every row.
            string referenceMethodString = OltsFileProcessing.GetReferenceMethodString( measure1.Reference.GetReferenceMethod());
            foreach (double usedWavelength in measure1.WavelengthsUsed)
            {
                DataRow dataRowResultTable = aOltsResultTable.NewRow();
                dataRowResultTable[OltsResultsColumnsName.Identifiers] = strIdentifers;
                dataRowResultTable[OltsResultsColumnsName.TestUnits] = "M->R";
                if (direction == MeasurementDirection.BA)
                    dataRowResultTable[OltsResultsColumnsName.TestUnits] = "R->M";
                int waveLength = Convert.ToInt32(usedWavelength * Math.Pow(10, 9));
                dataRowResultTable[OltsResultsColumnsName.WaveLength] = waveLength;
                string strLossColumnName = OltsResultsColumnsName.Loss;

                dataRowResultTable[OltsResultsColumnsName.ReferenceMethod] = referenceMethodString;
                // Test cord shows the reference-grade or standard-grade text, depending on the
                // reference's RefGrade flag.
                string refGrade = measure1.Reference.RefGrade ? Ralsanex.Oltsx.SharedResources.RefGrade : Ralsanex.Oltsx.SharedResources.StdGrade;
                dataRowResultTable[OltsResultsColumnsName.TestCord] = refGrade;
                if (measure1.Reference != null)
                    FillReferenceResultsDataFromResults(fiberResult, MeasurementDirection.None, dataRowResultTable, waveLength);

                // None makes the helper write into the single TcVerification pair, since this
                // layout has no A-to-B column.
                FillTcVerificationLossData(fiberResult, MeasurementDirection.None, dataRowResultTable, waveLength, measure1);

                dataRowResultTable[OltsResultsColumnsName.Length] = formattedDistance;
                dataRowResultTable[OltsResultsColumnsName.LengthStatus] = lentghStatus;
                
                dataRowResultTable[OltsResultsColumnsName.MeasureResultObject] = measureResults;

                // When no AB result exists for this wavelength, the else branch fills the loss and
                // margin with "---" and the status with Unknown.
                Results result1 = measure1.ABResults.FindByWavelength(usedWavelength);
                if (result1 != null)
                {
                    if (double.IsNaN(result1.Loss) || double.IsInfinity(result1.Loss))
                        dataRowResultTable[strLossColumnName] = "---";
                    else
                        dataRowResultTable[strLossColumnName] = string.Format("{0:0.00}", result1.Loss);

                    Verdict lossStatus = OltsFileProcessing.GetPassFailStatus(OltsFileProcessing.GetLinkLossStatus(MeasurementDirection.AB, fiberResult, waveLength));
                    int status = lossStatus.GetHashCode();
                    dataRowResultTable[OltsResultsColumnsName.LossStatus] = status;

                    double value = OltsFileProcessing.GetMarginValueStatus(MeasurementDirection.AB, fiberResult, waveLength);
                    if (double.IsNaN(value) || double.IsInfinity(value))
                        dataRowResultTable[OltsResultsColumnsName.LossMargin] = "---";
                    else
                        dataRowResultTable[OltsResultsColumnsName.LossMargin] = string.Format("{0:0.00}", value);
                }
                else
                {
                    dataRowResultTable[strLossColumnName] = "---";
                    dataRowResultTable[OltsResultsColumnsName.LossStatus] = Verdict.Unknown;
                    dataRowResultTable[OltsResultsColumnsName.LossMargin] = "---";
                }
                dataRowResultTable[OltsResultsColumnsName.DiagnosticsResultObject] = fiberResult.DiagnosticLines;          

                aOltsResultTable.Rows.Add(dataRowResultTable);
            }
        }

        /// <summary>
        /// Writes the TC-verification loss and its verdict for one direction, and also sets the
        /// reference date and time. The column pair depends on direction: AB and BA use their own
        /// pair. None uses the single pair unless the layout has the A-to-B pair. The value comes
        /// from the BA meter info for BA and from the AB meter info for AB and None; a missing
        /// meter info leaves NaN and Unknown, shown as "---".
        /// </summary>
        private void FillTcVerificationLossData(FiberResults results1, MeasurementDirection direction, DataRow dataRowResultTable, int waveLength, OltsMeasurement measure1)
        {
            string tcVerificationColumnName = string.Empty;
            string tcVerificationStatusColumnName = string.Empty;
            if (direction == MeasurementDirection.AB)
            {
                tcVerificationColumnName = OltsResultsColumnsName.TcVerificationAToB;
                tcVerificationStatusColumnName = OltsResultsColumnsName.TcVerificationAToBStatus;
            }
            else if (direction == MeasurementDirection.BA)
            {
                tcVerificationColumnName = OltsResultsColumnsName.TcVerificationBToA;
                tcVerificationStatusColumnName = OltsResultsColumnsName.TcVerificationBToAStatus;
            }
            else if (direction == MeasurementDirection.None)
            {
                tcVerificationColumnName = OltsResultsColumnsName.TcVerification;
                tcVerificationStatusColumnName = OltsResultsColumnsName.TcVerificationStatus;
                // A bidirectional layout without the duplex flag has only the A-to-B pair, so a
                // direction-less value goes there.
                if (dataRowResultTable.Table.Columns.Contains(OltsResultsColumnsName.TcVerificationAToB))
                {
                    tcVerificationColumnName = OltsResultsColumnsName.TcVerificationAToB;
                    tcVerificationStatusColumnName = OltsResultsColumnsName.TcVerificationAToBStatus;
                }
            }

            // Reads the row of the TcVerif group for this wavelength from the fiber results.
            FiberResultRow fiberResultRow = OltsFileProcessing.GetFiberResultRow(results1, waveLength, RowGroup.TcVerif);
            
            double lossValueTCVerif = double.NaN;
            PassFail passFailTCVerif = PassFail.Unknown;
            if (direction == MeasurementDirection.BA)
            {
                if (fiberResultRow.BAMeterInfo != null)
                {
                    lossValueTCVerif = fiberResultRow.BAMeterInfo.Value;
                    passFailTCVerif = fiberResultRow.BAMeterInfo.PassFail;
                }
            }
            else
            {
                if (fiberResultRow.ABMeterInfo != null)
                {
                    lossValueTCVerif = fiberResultRow.ABMeterInfo.Value;
                    passFailTCVerif = fiberResultRow.ABMeterInfo.PassFail;
                }
            }

            if (double.IsNaN(lossValueTCVerif) || double.IsInfinity(lossValueTCVerif))
                dataRowResultTable[tcVerificationColumnName] = "---";
            else
                dataRowResultTable[tcVerificationColumnName] = string.Format("{0:0.00}", lossValueTCVerif);

            Verdict tcverificationStatus = OltsFileProcessing.GetPassFailStatus(passFailTCVerif);
            int status = tcverificationStatus.GetHashCode();
            dataRowResultTable[tcVerificationStatusColumnName] = status;
            dataRowResultTable[OltsResultsColumnsName.ReferenceDateTime] = Utilities.GetTime(measure1.Reference.DateTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);

        }

        /// <summary>
        /// Writes the reference value and verdict for AB, BA or None into the matching column pair,
        /// using the fiber's reference row for this wavelength. Nothing is written when that row is
        /// missing. When the selected loss item is "dB", the meter info is read as
        /// ReferenceMeterInfo and its LossValue is shown; otherwise its Value is shown. A missing
        /// meter info leaves NaN and Unknown, shown as "---".
        /// </summary>
        private void FillReferenceResultsDataFromResults(FiberResults results1, MeasurementDirection direction, DataRow dataRowResultTable, int waveLength)
        {
            string referenceColumnName = string.Empty;
            string referenceStatusColumnName = string.Empty;

            if (direction == MeasurementDirection.AB)
            {
                referenceColumnName = OltsResultsColumnsName.RefAToB;
                referenceStatusColumnName = OltsResultsColumnsName.RefAToBStatus;
            }
            else if (direction == MeasurementDirection.BA)
            {
                referenceColumnName = OltsResultsColumnsName.RefBToA;
                referenceStatusColumnName = OltsResultsColumnsName.RefBToAStatus;
            }
            else if (direction == MeasurementDirection.None)
            {
                referenceColumnName = OltsResultsColumnsName.Reference;
                referenceStatusColumnName = OltsResultsColumnsName.ReferenceStatus;
            }

            FiberResultRow fiberResultRow = OltsFileProcessing.GetFiberResultRow(results1, waveLength, RowGroup.Reference);
            if (fiberResultRow != null)
            {                
                double lossValueTCVerif = double.NaN;
                PassFail passFailTCVerif = PassFail.Unknown;
                if (direction == MeasurementDirection.BA)
                {
                    if (fiberResultRow.BAMeterInfo != null)
                    {
                        if( OltsFileProcessing.GetSelectedItemForLoss() == "dB" )
                        {
                            var LossinfoTCVerif = ((ReferenceMeterInfo)fiberResultRow.BAMeterInfo);
                            lossValueTCVerif = LossinfoTCVerif.LossValue;
                        }
                        else
                        {
                            lossValueTCVerif = fiberResultRow.BAMeterInfo.Value;
                        }
                        passFailTCVerif = fiberResultRow.BAMeterInfo.PassFail;
                    }
                }
                else
                {
                    if (fiberResultRow.ABMeterInfo != null)
                    {
                        if (OltsFileProcessing.GetSelectedItemForLoss() == "dB")
                        {
                            var LossinfoTCVerif = ((ReferenceMeterInfo)fiberResultRow.ABMeterInfo);
                            lossValueTCVerif = LossinfoTCVerif.LossValue;
                        }
                        else
                        {
                            lossValueTCVerif = fiberResultRow.ABMeterInfo.Value;
                        }
                        passFailTCVerif = fiberResultRow.ABMeterInfo.PassFail;
                    }
                }

                if (double.IsNaN(lossValueTCVerif) || double.IsInfinity(lossValueTCVerif))
                    dataRowResultTable[referenceColumnName] = "---";
                else
                    dataRowResultTable[referenceColumnName] = string.Format("{0:0.00}", lossValueTCVerif);

                Verdict lossStatus = OltsFileProcessing.GetPassFailStatus(passFailTCVerif);
                int status = lossStatus.GetHashCode();
                dataRowResultTable[referenceStatusColumnName] = status;
            }
        }
        #endregion
    }
}
