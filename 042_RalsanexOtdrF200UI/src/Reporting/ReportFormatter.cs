/*
 * Builds an HTML report for the active bidirectional OTDR trace file and writes it to disk. A
 * caller sets TraceManager and MainConfiguration, calls GenerateReport, then passes the formatter
 * to the static Save, which writes out GeneratedHtmlReport. GenerateReport runs CreateReport,
 * which checks the active file and then feeds a CreateBidirectionalReport builder in a fixed
 * order: title, general information, the two location tables, the pass/fail summary and the
 * detailed status table. After that comes one block per wavelength with test parameters, failure
 * details when the file fails, and the event table. Every table is a flat
 * ReportPartsPropertiesCollection of cells made by SetCellData, with an optional header collection
 * and a ReportTableFormatType for the builder.
 */
using System;
using System.IO;
using System.Text;
using Ralsanex.Kernos;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Format;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.Threshold;
using Resources = Ralsanex.Otdr.F200.UI.Properties.Resources;

namespace Ralsanex.Otdr.F200.UI.Reporting
{
    using File = System.IO.File;
    using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
    /// <summary>
    /// Not thread-safe as written: the configuration fields and the generated HTML are plain
    /// instance state, shared by every section method of one report run.
    /// </summary>
    public class ReportFormatter
    {
        #region Constants
               /// <summary>
               /// Marker compared against the wavelength text in InsertDetailedStatus; when they
               /// match, a row is written whose first cell carries this text and whose other seven
               /// cells are blank.
               /// </summary>
               private const string EmptyRow = "EMPTYROW";
        /// <summary>
        /// Alignment strings are stored in each cell's TableCellAlignment and read by the report
        /// builder, so their spelling must match what the builder expects.
        /// </summary>
        private const string AlignRight = "RIGHT";
        private const string AlignLeft = "LEFT";
        private const string AlignCenter = "CENTER";
        #endregion Constants

        #region Members variables
        /// <summary>
        /// Source of the active trace file; CreateReport and the pass/fail sections read
        /// ActiveTraceFile from it at generation time, not when it is assigned.
        /// </summary>
        private TraceManager traceManager;
        /// <summary>
        /// Passed to TraceInfoFormatter.BuildTraceInfo for every detailed status and test parameter
        /// row.
        /// </summary>
        private Main mainConfiguration;
        /// <summary>
        /// Cached from MainConfiguration.Event by the MainConfiguration setter; its flags configure
        /// the event table formatter.
        /// </summary>
        private Configuration.Event eventConfiguration;
        /// <summary>
        /// Cached from the threshold configuration by the MainConfiguration setter; looked up by
        /// wavelength and handed to the event table builder.
        /// </summary>
        private BasicThresholdCollection basicThresholds;
        /// <summary>
        /// Holds the HTML from the last successful GenerateReport call; it stays null until the
        /// first one, and Save reads it through GeneratedHtmlReport.
        /// </summary>
        private string currentHtmlReport;
        #endregion Members variables

        #region Constructors
        /// <summary>
        /// Does no setup: TraceManager and MainConfiguration must both be assigned before
        /// GenerateReport, because CreateReport and every section method read the fields they fill.
        /// </summary>
        [CLSCompliant(false)]
        public ReportFormatter()
        {
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Null until GenerateReport has completed once; a failed generation leaves the previous
        /// value in place, since the field is only assigned after CreateReport returns.
        /// </summary>
        public string GeneratedHtmlReport => currentHtmlReport;

        public TraceManager TraceManager
        {
            get { return traceManager; }
            set
            {
                traceManager = value;
            }
        }

        /// <summary>
        /// Assigning this also refreshes the cached event settings and basic thresholds, so the
        /// three fields always come from the same configuration object.
        /// </summary>
        public Main MainConfiguration
        {
            get
            {
                return mainConfiguration;
            }
            set
            {
                mainConfiguration = value;
                // The value is dereferenced here and on the next line, so assigning null throws a
                // NullReferenceException instead of clearing the configuration.
                eventConfiguration = value.Event;
                basicThresholds = value.Threshold.BasicThresholds;
            }
        }
        #endregion Properties

        #region Functions
        /// <summary>
        /// Builds one table cell without status coloring; it is the usual path, and failing values
        /// use the overload below to set StatusColor.
        /// </summary>
        private ReportPartsProperties SetCellData(string cellHeader, string cellValue, string cellValueTwo, string cellWidth, string cellAlignment)
        {
            var reportPartsProperties = new ReportPartsProperties();
            reportPartsProperties.TableCellAlignment = cellAlignment;
            reportPartsProperties.TableCellHeader = cellHeader;
            reportPartsProperties.TableCellValue = cellValue;
            reportPartsProperties.TableCellValueDeux = cellValueTwo;
            reportPartsProperties.TableCellWidth = cellWidth;
            reportPartsProperties.StatusColor = false;

            return reportPartsProperties;
        }

        /// <summary>
        /// Same as the overload above, but lets the caller mark the cell with StatusColor, which
        /// the section methods pass as true only for values whose MeasureState is Fail.
        /// </summary>
        private ReportPartsProperties SetCellData(string cellHeader, string cellValue, string cellValueTwo, string cellWidth,
            string cellAlignment, bool statusColor)
        {
            var reportPartsProperties = new ReportPartsProperties();
            reportPartsProperties.TableCellAlignment = cellAlignment;
            reportPartsProperties.TableCellHeader = cellHeader;
            reportPartsProperties.TableCellValue = cellValue;
            reportPartsProperties.TableCellValueDeux = cellValueTwo;
            reportPartsProperties.TableCellWidth = cellWidth;
            reportPartsProperties.StatusColor = statusColor;

            return reportPartsProperties;
        }

        /// <summary>
        /// Checks the active file, then drives every section in a fixed order and returns the
        /// finished HTML. General information and the location tables use only the first
        /// bidirectional trace; the per-wavelength loop covers all of them.
        /// </summary>
        private string CreateReport()
        {
            var reportText = string.Empty;

            var traceFile = traceManager.ActiveTraceFile;
            // Each failed precondition throws InvalidOperationException before the builder is
            // created, so no partial report is ever produced.
            if (traceFile == null)
            {
                throw new InvalidOperationException(
                    "There is no active trace.");
            }

            var bidirectionalTraceFile = traceFile as BidirectionalTraceFile;
            BidirectionalTrace bidirectionalMeasure = null;
            Trace traceAb = null;
            Trace traceBa = null;

            // A unidirectional trace file fails this cast and is rejected, since all later
            // sections need the AB, BA and combined data.
            if (bidirectionalTraceFile == null)
            {
                throw new InvalidOperationException(
                    "There is no bidirectional measurement.");
            }
            if (traceFile.OtdrData.BidirectionalTraces.Count == 0)
            {
                throw new InvalidOperationException(
                    "There is no wavelength in the bidirectional file.");
            }

            // Index zero is safe here because the empty case was rejected just above.
            bidirectionalMeasure = traceFile.OtdrData.BidirectionalTraces[0];
            traceAb = bidirectionalMeasure.TraceAB;
            traceBa = bidirectionalMeasure.TraceBA;

            // Report
            var bidirectionalReport = new CreateBidirectionalReport(ReportingResources.ReportTitle);

            // StartReport must come before any section is added, and CloseReport after the last
            // one, before HtmlReport is read.
            bidirectionalReport.StartReport();

            bidirectionalReport.AddReportSectionLine(ReportSectionType.ReportTitle, ReportingResources.ReportTitle);

            // Create Section General Informations of the report
            this.CreateSectionGeneralInformations(traceFile, bidirectionalMeasure, bidirectionalReport);

            // Create Section Trace A Location && Create Section Trace B Location of the report
            this.CreateSectionLocation(traceAb, traceBa, bidirectionalReport);

            // Create Section Pass / Fail Analysis of the report
            this.CreateSectionPassFailAnalysis(bidirectionalReport);

            // Create section Detailed status
            this.CreateSectionDetailedStatus(bidirectionalTraceFile, traceFile.OtdrData, bidirectionalReport);

            bidirectionalReport.AddReportSectionLine(ReportSectionType.SectionTitle, ReportingResources.Results);

            // Each wavelength gets a bold wavelength line, a test parameter table, a summary
            // details table when the file fails, and an event table.
            foreach (var trace in traceFile.OtdrData.BidirectionalTraces)
            {
                var traceForward = trace.TraceAB;

                reportText += OtdrFormatter.FormatWavelength(
                    trace.Wavelength,
                    true);

                bidirectionalReport.AddReportSectionLine(ReportSectionType.SimpleBoldLineSection,
                    string.Format(ReportingResources.Wavelength,
                        OtdrFormatter.FormatWavelength(
                            trace.Wavelength,
                            true)));

                // Create Section Test parameters for a specific wavelength
                bidirectionalReport.AddReportSectionLine(ReportSectionType.SectionSubTitle, ReportingResources.TestParameters);

                this.CreateSectionTestParameters(trace, bidirectionalReport);

                // Summary fail
                if (this.traceManager.ActiveTraceFile.GlobalThresholdStatus == MeasureState.Fail)
                {
                    this.CreateSectionSummaryDetails(bidirectionalTraceFile, trace.Wavelength, bidirectionalReport);
                }

                // Create section Event table
                this.CreateSectionBidirectionalEventTable(trace, bidirectionalReport);
            }

            // HtmlReport is read only after the report is closed, so the returned text includes
            // the closing markup added by CloseReport.
            bidirectionalReport.CloseReport();

            return bidirectionalReport.HtmlReport;
        }

        /// <summary>
        /// Writes a borderless two-column table of file, wavelength and identity details. Each row
        /// uses the resource label as header and the value or an empty string, so the row count is
        /// fixed at eleven whether or not the optional information objects are present.
        /// </summary>
        private void CreateSectionGeneralInformations(TraceFile traceFile, BidirectionalTrace bidirectionalTrace,
            CreateBidirectionalReport bidirectionalReport)
        {
            var wavelength = string.Empty;
            var trace = bidirectionalTrace.TraceAB;
            var traceBackward = bidirectionalTrace.TraceBA;

            var generalInformationValues = new ReportPartsPropertiesCollection();
            generalInformationValues.Add(this.SetCellData(ReportingResources.Filename, traceFile.Filename,
                string.Empty, string.Empty, AlignLeft));
            var index = 0;
            // Joins the formatted wavelengths with "; " after the first one: for three wavelengths
            // the text reads first; second; third, and with no wavelengths the cell stays empty.
            foreach (double currentWavelength in traceFile.Wavelengths)
            {
                if (index == 0)
                {
                    wavelength = OtdrFormatter.FormatWavelength(
                        currentWavelength, true);
                }
                else
                {
                    wavelength += string.Format("; {0}", OtdrFormatter.FormatWavelength(
                        currentWavelength, true));
                }
                index++;
            }
            generalInformationValues.Add(this.SetCellData(ReportingResources.WaveLengths, wavelength, string.Empty,
                string.Empty, AlignLeft));

            // The fiber code is shown only when there is at least one physical fiber
            // characteristic and its code is nonzero; otherwise the row is kept with an empty
            // value so the table layout does not change.
            if (trace.PhysicalFiberCharacteristics.Count > 0 && trace.PhysicalFiberCharacteristics[0].FiberCode != 0)
            {
                generalInformationValues.Add(this.SetCellData(ReportingResources.FiberCode,
                    OtdrFormatter.FormatFiberCode(trace.PhysicalFiberCharacteristics[0].FiberCode,
                        true),
                    string.Empty, string.Empty, AlignLeft));
            }
            else
            {
                generalInformationValues.Add(this.SetCellData(ReportingResources.FiberCode, string.Empty, string.Empty,
                    string.Empty, AlignLeft));
            }

            // The test time is MostRecentDateTime across all bidirectional traces, so with several
            // wavelengths it reflects the latest measurement, not the first.
            generalInformationValues.Add(this.SetCellData(ReportingResources.TestDateTime,
                OtdrFormatter.FormatDateTime(traceFile.OtdrData.BidirectionalTraces.MostRecentDateTime,
                    true), string.Empty, string.Empty,
                AlignLeft));

            // The job, cable and fiber information objects may each be null; every null case still
            // adds its rows with empty values, keeping row order stable.
            if (trace.JobInformation == null)
            {
                generalInformationValues.Add(this.SetCellData(ReportingResources.JobID, string.Empty, string.Empty,
                    string.Empty, AlignLeft));
            }
            else
            {
                generalInformationValues.Add(this.SetCellData(ReportingResources.JobID, trace.JobInformation.Id,
                    string.Empty, string.Empty, AlignLeft));
            }

            if (trace.CableInformation == null)
            {
                generalInformationValues.Add(this.SetCellData(ReportingResources.CableID, string.Empty, string.Empty,
                    string.Empty, AlignLeft));
            }
            else
            {
                generalInformationValues.Add(this.SetCellData(ReportingResources.CableID, trace.CableInformation.Id,
                    string.Empty, string.Empty, AlignLeft));
            }

            if (trace.FiberInformation == null)
            {
                generalInformationValues.Add(this.SetCellData(ReportingResources.FiberID, string.Empty, string.Empty,
                    string.Empty, AlignLeft));
                generalInformationValues.Add(this.SetCellData(ReportingResources.FiberType, string.Empty, string.Empty,
                    string.Empty, AlignLeft));
            }
            else
            {
                generalInformationValues.Add(this.SetCellData(ReportingResources.FiberID, trace.FiberInformation.Id,
                    string.Empty, string.Empty, AlignLeft));
                generalInformationValues.Add(this.SetCellData(ReportingResources.FiberType, trace.FiberInformation.Type,
                    string.Empty, string.Empty, AlignLeft));
            }

            // JobInformation is checked a second time because the customer and company rows come
            // after the fiber rows in the table.
            if (trace.JobInformation == null)
            {
                generalInformationValues.Add(this.SetCellData(ReportingResources.Customer, string.Empty, string.Empty,
                    string.Empty, AlignLeft));
                generalInformationValues.Add(this.SetCellData(ReportingResources.Company, string.Empty, string.Empty,
                    string.Empty, AlignLeft));
            }
            else
            {
                generalInformationValues.Add(this.SetCellData(ReportingResources.Customer, trace.JobInformation.CustomerName,
                    string.Empty, string.Empty, AlignLeft));
                generalInformationValues.Add(this.SetCellData(ReportingResources.Company, trace.JobInformation.CompanyName,
                    string.Empty, string.Empty, AlignLeft));
            }

            // A null header collection is passed since this table has no header row; the labels
            // are carried in each cell's TableCellHeader.
            bidirectionalReport.AddReportTableSection(generalInformationValues, null,
                ReportTableFormatType.SimpleNoneVisibleFormat);
        }

        /// <summary>
        /// Location A is read from the A to B trace and location B from the B to A trace. Both
        /// tables show the unit from UnitA of their own trace. UnitA must not be null here, while
        /// a missing FiberInformation gives an empty location cell, as in the general section.
        /// </summary>
        private void CreateSectionLocation(Trace traceAb, Trace traceBa, CreateBidirectionalReport biDirectionalReport)
        {
            // Both location tables use a fixed cell width of "250" and the same left-aligned
            // borderless format, so the two blocks line up.
            biDirectionalReport.AddReportSectionLine(ReportSectionType.SectionTitle, ReportingResources.LocationA);

            var locationData = new ReportPartsPropertiesCollection();
            locationData.Add(SetCellData(ReportingResources.Location, traceAb.FiberInformation?.LocationA ?? string.Empty,
                string.Empty, "250", AlignLeft));
            locationData.Add(SetCellData(ReportingResources.Operator, traceAb.OperatorA, string.Empty, "250", AlignLeft));
            locationData.Add(SetCellData(ReportingResources.UnitModel, traceAb.UnitA.ModelName,
                string.Empty, "250", AlignLeft));
            locationData.Add(SetCellData(ReportingResources.UnitSerialNumber, traceAb.UnitA.SerialNumber,
                string.Empty, "250", AlignLeft));

            biDirectionalReport.AddReportTableSection(locationData, null, ReportTableFormatType.ComplexNoneVisibleFormatLeft);

            biDirectionalReport.AddReportSectionLine(ReportSectionType.SectionTitle, ReportingResources.LocationB);

            var locationDataTwo = new ReportPartsPropertiesCollection();
            locationDataTwo.Add(SetCellData(ReportingResources.Location, traceBa.FiberInformation?.LocationB ?? string.Empty,
                string.Empty, "250", AlignLeft));
            locationDataTwo.Add(SetCellData(ReportingResources.Operator, traceBa.OperatorB, string.Empty, "250",
                AlignLeft));
            locationDataTwo.Add(SetCellData(ReportingResources.UnitModel, traceBa.UnitA.ModelName, string.Empty, "250",
                AlignLeft));
            locationDataTwo.Add(SetCellData(ReportingResources.UnitSerialNumber, traceBa.UnitA.SerialNumber,
                string.Empty, "250", AlignLeft));

            biDirectionalReport.AddReportTableSection(locationDataTwo, null, ReportTableFormatType.ComplexNoneVisibleFormatLeft);
        }

        /// <summary>
        /// Adds the overall verdict from the active file's GlobalThresholdStatus; any state other
        /// than Fail or Pass still adds a PassSection line, but with empty text.
        /// </summary>
        private void CreateSectionPassFailAnalysis(CreateBidirectionalReport bidirectionalReport)
        {
            bidirectionalReport.AddReportSectionLine(ReportSectionType.SectionTitle, ReportingResources.PassFailAnalysis);

            bidirectionalReport.AddReportSectionLine(ReportSectionType.SectionSubTitle, ReportingResources.SummaryStatus);

            switch (this.traceManager.ActiveTraceFile.GlobalThresholdStatus)
            {
                case MeasureState.Fail:
                    bidirectionalReport.AddReportSectionLine(ReportSectionType.FailSection, ReportingResources.Fail);
                    break;
                case MeasureState.Pass:
                    bidirectionalReport.AddReportSectionLine(ReportSectionType.PassSection, ReportingResources.Pass);
                    break;

                default:
                    bidirectionalReport.AddReportSectionLine(ReportSectionType.PassSection, string.Empty);
                    break;
            }
        }

        /// <summary>
        /// Builds one table with eight header columns and three rows per bidirectional trace: a
        /// main row showing the wavelength and the bidirectional direction, then A to B and B to A
        /// rows with a blank wavelength. With two wavelengths this gives six rows of eight cells,
        /// 48 cells in all.
        /// </summary>
        private void CreateSectionDetailedStatus(BidirectionalTraceFile bidirectionalTraceFile, OtdrData otdrData,
            CreateBidirectionalReport bidirectionalReport)
        {
            bidirectionalReport.AddReportSectionLine(ReportSectionType.SectionSubTitle, ReportingResources.DetailedStatus);

            var detailedStatusTable = new ReportPartsPropertiesCollection();
            // The numeric arguments to Kernos.Convert.UnitToString are unit codes whose text is
            // inserted into the resource title formats; the distance columns use
            // OtdrFormatter.DistanceUnit instead.
            detailedStatusTable.Add(SetCellData(string.Empty,
                string.Format(ReportingResources.WavelengthTitle,
                    Kernos.Convert.UnitToString(10009,
                        true)), string.Empty, "100", AlignLeft));
            detailedStatusTable.Add(SetCellData(string.Empty,
                string.Format(ReportingResources.DirectionTitle,
                    Kernos.Convert.UnitToString(140001,
                        true)), string.Empty, "100", AlignLeft));
            detailedStatusTable.Add(SetCellData(string.Empty,
                ReportingResources.StatusTitle, string.Empty, "100", AlignCenter));
            detailedStatusTable.Add(SetCellData(string.Empty,
                string.Format(ReportingResources.DetailedStatusTitleAverageLoss,
                    Kernos.Convert.UnitToString(140001,
                        true),
                    Kernos.Convert.UnitToString((int) OtdrFormatter.DistanceUnit,
                        true)), string.Empty, "100", AlignRight));
            detailedStatusTable.Add(SetCellData(string.Empty,
                string.Format(ReportingResources.SpanLossTitle,
                    Kernos.Convert.UnitToString(140001,
                        true)), string.Empty, "100", AlignRight));
            detailedStatusTable.Add(SetCellData(string.Empty,
                string.Format(ReportingResources.AvgSpliceTitle,
                    Kernos.Convert.UnitToString(140001,
                        true)),
                string.Empty, "100", AlignRight));
            detailedStatusTable.Add(SetCellData(string.Empty,
                string.Format(ReportingResources.MaxSpliceTitle,
                    Kernos.Convert.UnitToString(140001,
                        true)),
                string.Empty, "100", AlignRight));
            detailedStatusTable.Add(SetCellData(string.Empty,
                string.Format(ReportingResources.SpanLengthTitle,
                    Kernos.Convert.UnitToString((int) OtdrFormatter.DistanceUnit,
                        true)),
                string.Empty, "100", AlignRight));

            var detailedDataValues = new ReportPartsPropertiesCollection();
            string wavelength;
            string direction;
            // Every row is added in the same order as the eight headers above: wavelength,
            // direction, status, average loss, span loss, average splice, max splice, span length.
            foreach (var traceDetail in otdrData.BidirectionalTraces)
            {
                var basicThreshold = this.basicThresholds.FindByWavelength(traceDetail.Wavelength);

                wavelength = OtdrFormatter.FormatWavelength(
                    traceDetail.Wavelength,
                    true);
                direction = ReportingResources.DirectionBidirectionalType;
                var tracedatafinal =
                    TraceInfoFormatter.BuildTraceInfo(traceDetail, this.mainConfiguration,
                        false);

                // The combined row takes its status from the file's Info entry for this
                // wavelength, while the two direction rows below use InfoUnidirectionalTraceAB and
                // InfoUnidirectionalTraceBA.
                var traceForwardInfo = bidirectionalTraceFile.Info.FindByWavelength(traceDetail.Wavelength);
                this.InsertDetailedStatus(wavelength, direction, traceForwardInfo, tracedatafinal, detailedDataValues,
                    traceDetail.Wavelength, DetailedSectionLineType.MainLine);

                // The direction rows are given an empty wavelength and the OtherLine type, so only
                // the main row shows the wavelength.
                wavelength = string.Empty;
                direction = ReportingResources.AtoB;
                tracedatafinal =
                    TraceInfoFormatter.BuildTraceInfo(traceDetail.TraceAB, this.mainConfiguration,
                        false);

                var traceATraceBInfo =
                    bidirectionalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength(traceDetail.Wavelength);
                this.InsertDetailedStatus(wavelength, direction, traceATraceBInfo,
                    tracedatafinal, detailedDataValues, traceDetail.Wavelength,
                    DetailedSectionLineType.OtherLine);

                direction = ReportingResources.BtoA;
                tracedatafinal =
                    TraceInfoFormatter.BuildTraceInfo(traceDetail.TraceBA, this.mainConfiguration,
                        false);
                var traceBTraceAInfo =
                    bidirectionalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength(traceDetail.Wavelength);
                this.InsertDetailedStatus(wavelength, direction, traceBTraceAInfo,
                    tracedatafinal, detailedDataValues, traceDetail.Wavelength,
                    DetailedSectionLineType.OtherLine);
            }

            // The Rowspan format receives a TableCellType on each row's first cell, MainLine or
            // OtherLine, which tells the main row apart from its direction rows.
            bidirectionalReport.AddReportTableSection(detailedDataValues, detailedStatusTable,
                ReportTableFormatType.SimpleVisibleFormatRowspan);
        }

        /// <summary>
        /// Builds a three-column table of acquisition settings and thresholds, with A to B values
        /// in TableCellValue and B to A values in TableCellValueDeux; the single header cell uses
        /// the same two fields for the direction labels.
        /// </summary>
        private void CreateSectionTestParameters(BidirectionalTrace trace, CreateBidirectionalReport bidirectionalReport)
        {
            var basicThreshold = this.basicThresholds.FindByWavelength(trace.Wavelength);

            // BuildTraceInfo is called with true here and with false in the detailed status
            // section, so the two sections may format the same trace differently.
            var tracedataForwardFinal =
                TraceInfoFormatter.BuildTraceInfo(trace.TraceAB, this.mainConfiguration,
                    true);
            var tracedataBackwardFinal =
                TraceInfoFormatter.BuildTraceInfo(trace.TraceBA, this.mainConfiguration,
                    true);

            var testParametersHeader = new ReportPartsPropertiesCollection();
            testParametersHeader.Add(SetCellData(string.Empty, ReportingResources.AtoB, ReportingResources.BtoA,
                string.Empty, AlignRight));

            var testParametersColumn = new ReportPartsPropertiesCollection();
            testParametersColumn.Add(SetCellData(ReportingResources.Range, tracedataForwardFinal.Range.Text,
                tracedataBackwardFinal.Range.Text, string.Empty, AlignRight));
            testParametersColumn.Add(SetCellData(ReportingResources.Pulse, tracedataForwardFinal.Pulse.Text,
                tracedataBackwardFinal.Pulse.Text, string.Empty, AlignRight));
            testParametersColumn.Add(SetCellData(ReportingResources.Duration, tracedataForwardFinal.Duration.Text,
                tracedataBackwardFinal.Duration.Text, string.Empty, AlignRight));
            testParametersColumn.Add(SetCellData(ReportingResources.IOR, tracedataForwardFinal.Ior.Text,
                tracedataBackwardFinal.Ior.Text, string.Empty, AlignRight));
            testParametersColumn.Add(SetCellData(ReportingResources.Backscatter, tracedataForwardFinal.Rbs.Text,
                tracedataBackwardFinal.Rbs.Text, string.Empty, AlignRight));
            testParametersColumn.Add(SetCellData(ReportingResources.HelixFactor, tracedataForwardFinal.HelixFactor.Text,
                tracedataBackwardFinal.HelixFactor.Text, string.Empty, AlignRight));

            testParametersColumn.Add(SetCellData(ReportingResources.SpliceLossThreshold, tracedataForwardFinal.SpliceLossThreshold.Text,
                tracedataBackwardFinal.SpliceLossThreshold.Text, string.Empty, AlignRight));
            testParametersColumn.Add(SetCellData(ReportingResources.ReflectanceThreshold, tracedataForwardFinal.ReflectanceThreshold.Text,
                tracedataBackwardFinal.ReflectanceThreshold.Text, string.Empty, AlignRight));
            testParametersColumn.Add(SetCellData(ReportingResources.EndOfFiberThreshold, tracedataForwardFinal.EndOfFiberThreshold.Text,
                tracedataBackwardFinal.EndOfFiberThreshold.Text, string.Empty, AlignRight));

            bidirectionalReport.AddReportTableSection(testParametersColumn, testParametersHeader, ReportTableFormatType.ComplexNoneVisibleFormatRight);
        }

        /// <summary>
        /// Adds the failing threshold details for one wavelength. When BuildSummaryDetails returns
        /// no items the method returns before the subtitle, so no empty section is written.
        /// </summary>
        private void CreateSectionSummaryDetails(BidirectionalTraceFile bidirectionalTraceFile, double wavelength,
            CreateBidirectionalReport bidirectionalReport)
        {
            var summaryDetailsItems =
                SummaryDetailsFormatter.BuildSummaryDetails(bidirectionalTraceFile, wavelength, ApplicationView.Bidirectional);
            if (summaryDetailsItems.Count == 0)
            {
                return;
            }

            bidirectionalReport.AddReportSectionLine(ReportSectionType.SectionSubTitle, ReportingResources.BidirectionalSummaryDetails);

            // Five header cells with fixed widths; each item below adds exactly five cells in the
            // same order, so the builder can wrap the flat list into rows of five.
            var sectionTableHeader = new ReportPartsPropertiesCollection();
            sectionTableHeader.Add(SetCellData(string.Empty, Resources.SummaryTitleStatus, string.Empty,
                "100", AlignLeft));
            sectionTableHeader.Add(SetCellData(string.Empty, Resources.EventTitleNumber,
                string.Empty, "50", AlignLeft));
            sectionTableHeader.Add(SetCellData(string.Empty, Resources.SummaryDetailsTitleThresholdName,
                string.Empty, "225", AlignLeft));
            sectionTableHeader.Add(SetCellData(string.Empty, Resources.SummaryDetailsTitleMeasurement,
                string.Empty, "100", AlignLeft));
            sectionTableHeader.Add(SetCellData(string.Empty, Resources.SummaryDetailsTitleThreshold,
                string.Empty, "100", AlignLeft));

            var detailedDataValues = new ReportPartsPropertiesCollection();
            string status;
            foreach (var summaryDetailsItem in summaryDetailsItems)
            {
                // Only a failing item gets StatusColor; passing and unknown states use the plain
                // overload, and an unknown state gets an empty status text.
                switch (summaryDetailsItem.MeasureState)
                {
                    case MeasureState.Fail:
                        status = ReportingResources.Fail;
                        detailedDataValues.Add(this.SetCellData(string.Empty, status, string.Empty,
                            string.Empty, AlignLeft, true));
                        break;
                    case MeasureState.Pass:
                        status = ReportingResources.Pass;
                        detailedDataValues.Add(this.SetCellData(string.Empty, status, string.Empty,
                            string.Empty, AlignLeft));
                        break;
                    default:
                        status = string.Empty;
                        detailedDataValues.Add(this.SetCellData(string.Empty, status, string.Empty,
                            string.Empty, AlignLeft));
                        break;
                }

                detailedDataValues.Add(this.SetCellData(string.Empty,
                    summaryDetailsItem.EventNumber, string.Empty,
                    string.Empty, AlignLeft));
                detailedDataValues.Add(this.SetCellData(string.Empty,
                    summaryDetailsItem.ThresholdName, string.Empty,
                    string.Empty, AlignLeft));
                detailedDataValues.Add(this.SetCellData(string.Empty,
                    summaryDetailsItem.Measurement, string.Empty,
                    string.Empty, AlignLeft));
                detailedDataValues.Add(this.SetCellData(string.Empty,
                    summaryDetailsItem.Threshold, string.Empty,
                    string.Empty, AlignLeft));
            }

            bidirectionalReport.AddReportTableSection(detailedDataValues, sectionTableHeader,
                ReportTableFormatType.SimpleVisibleFormatNormal);

            // Clear collection
            summaryDetailsItems.Clear();
        }

        /// <summary>
        /// Configures an EventTableFormatter from the cached event settings and the current
        /// bidirectional trace, then writes its rows; if it produces no rows the subtitle and table
        /// are skipped.
        /// </summary>
        private void CreateSectionBidirectionalEventTable(BidirectionalTrace bidirectionalTrace,
            CreateBidirectionalReport biDirectionalReport)
        {
            var eventTableFormatter = new EventTableFormatter();
            eventTableFormatter.IncludeSpanEndLoss = this.eventConfiguration.IncludeSpanEndLoss;
            eventTableFormatter.IncludeSpanStartLoss = this.eventConfiguration.IncludeSpanStartLoss;
            eventTableFormatter.Measure = bidirectionalTrace;
            eventTableFormatter.ShowInjectionLevel = this.eventConfiguration.ShowInjectionLevel;
            eventTableFormatter.ShowFiberSections = this.eventConfiguration.ShowFiberSections;
            var eventDatas = eventTableFormatter.BuildEventTable(this.basicThresholds);
            if (eventDatas.Count == 0)
            {
                return;
            }

            biDirectionalReport.AddReportSectionLine(ReportSectionType.SectionSubTitle, ReportingResources.BidirectionalEventTable);

            // Nine header columns: event type, number, location, attenuation, average loss,
            // cumulative loss, A to B, B to A and reflectance. Each data row starts with the
            // tooltip text cell followed by the formatter's own cells.
            var eventTableHeader = new ReportPartsPropertiesCollection();
            eventTableHeader.Add(this.SetCellData(string.Empty, ReportingResources.EventType,
                string.Empty, string.Empty, AlignLeft));
            eventTableHeader.Add(this.SetCellData(string.Empty, Resources.EventTitleNumber,
                string.Empty, "50", AlignRight));
            var locationTitle = string.Format(ReportingResources.EventTitleLocationLength,
                Kernos.Convert.UnitToString((int) OtdrFormatter.DistanceUnit,
                    true));
            eventTableHeader.Add(this.SetCellData(string.Empty, locationTitle, string.Empty,
                "75", AlignRight));
            var attenuationTitle = string.Format(ReportingResources.EventTitleAttenuation,
                Kernos.Convert.UnitToString(140001,
                    true),
                Kernos.Convert.UnitToString(15003,
                    true));
            eventTableHeader.Add(this.SetCellData(string.Empty, attenuationTitle, string.Empty,
                "75", AlignRight));
            var averageLossTitle = string.Format(ReportingResources.EventTitleAverageLoss,
                Kernos.Convert.UnitToString(140001,
                    true));
            eventTableHeader.Add(this.SetCellData(string.Empty, averageLossTitle, string.Empty,
                "75", AlignRight));
            var cumulativeLossTitle = string.Format(ReportingResources.EventTitleCumulativeLoss,
                Kernos.Convert.UnitToString(140001,
                    true));
            eventTableHeader.Add(this.SetCellData(string.Empty, cumulativeLossTitle, string.Empty,
                "75", AlignRight));
            var atobTile = string.Format(ReportingResources.EventTitleAtoB,
                Kernos.Convert.UnitToString(140001,
                    true));
            eventTableHeader.Add(this.SetCellData(string.Empty, atobTile, string.Empty,
                "75", AlignRight));
            var btoaTitle = string.Format(ReportingResources.EventTitleBtoA,
                Kernos.Convert.UnitToString(140001,
                    true));
            eventTableHeader.Add(this.SetCellData(string.Empty, btoaTitle, string.Empty,
                "75", AlignRight));
            var reflectanceTitle = string.Format(ReportingResources.MaxReflectanceTitle,
                Kernos.Convert.UnitToString(140001,
                    true));
            eventTableHeader.Add(this.SetCellData(string.Empty, reflectanceTitle, string.Empty,
                "75", AlignRight));

            var detailedDataValues = new ReportPartsPropertiesCollection();
            string eventTootipText;
            foreach (var eventData in eventDatas)
            {
                // The first cell of each row holds the event description from GetToolTipText,
                // which returns null for event kinds it does not describe.
                eventTootipText = this.GetToolTipText(eventData.Event);
                detailedDataValues.Add(this.SetCellData(string.Empty, eventTootipText, string.Empty,
                    "215", AlignLeft));
                foreach (var celldata in eventData)
                {
                    // Only cells whose Status is Fail are marked with StatusColor; all other cells
                    // use the plain overload with right alignment.
                    if (celldata.Status == MeasureState.Fail)
                    {
                        detailedDataValues.Add(this.SetCellData(string.Empty, celldata.Text, string.Empty, string.Empty,
                            AlignRight, true));
                    }
                    else
                    {
                        detailedDataValues.Add(this.SetCellData(string.Empty, celldata.Text, string.Empty, string.Empty,
                            AlignRight));
                    }
                }
            }

            biDirectionalReport.AddReportTableSection(detailedDataValues, eventTableHeader,
                ReportTableFormatType.SimpleVisibleFormatNormal);
        }

        /// <summary>
        /// Appends exactly eight cells, one row of the detailed status table, to
        /// detailedDataValues. The first cell also receives rowType. Status cells are centered,
        /// loss and length cells are right-aligned, and each failing value gets StatusColor.
        /// </summary>
        private void InsertDetailedStatus(string wavelength, string direction, TraceFileInfo info,
            TraceInfoData traceInfoData, ReportPartsPropertiesCollection detailedDataValues, double wave, DetailedSectionLineType rowType)
        {
            ReportPartsProperties cellData;

            // The constant is given its full name; the comparison is by string value, so only the
            // exact text matches.
            if (wavelength == Ralsanex.Otdr.F200.UI.Reporting.ReportFormatter.EmptyRow)
            {
                cellData = this.SetCellData(string.Empty, wavelength, string.Empty, string.Empty,
                    AlignLeft);
                // Only the first cell of a row carries the row type; the other seven use the
                // default set by SetCellData.
                cellData.TableCellType = rowType;
                detailedDataValues.Add(cellData);
                detailedDataValues.Add(this.SetCellData(string.Empty, string.Empty, string.Empty, string.Empty,
                    AlignLeft));
                detailedDataValues.Add(this.SetCellData(string.Empty, string.Empty, string.Empty, string.Empty,
                    AlignLeft));
                detailedDataValues.Add(this.SetCellData(string.Empty, string.Empty, string.Empty, string.Empty,
                    AlignRight));
                detailedDataValues.Add(this.SetCellData(string.Empty, string.Empty, string.Empty, string.Empty,
                    AlignRight));
                detailedDataValues.Add(this.SetCellData(string.Empty, string.Empty, string.Empty, string.Empty,
                    AlignRight));
                detailedDataValues.Add(this.SetCellData(string.Empty, string.Empty, string.Empty, string.Empty,
                    AlignRight));
                detailedDataValues.Add(this.SetCellData(string.Empty, string.Empty, string.Empty, string.Empty,
                    AlignRight));
            }
            else
            {
                cellData = this.SetCellData(string.Empty, wavelength, string.Empty, string.Empty, AlignLeft);
                cellData.TableCellType = rowType;
                detailedDataValues.Add(cellData);
                detailedDataValues.Add(SetCellData(string.Empty, direction, string.Empty, string.Empty,
                    AlignLeft));
                // A failing status is wrapped in an HTML span with class style3 instead of using
                // StatusColor, so its coloring comes from the report's stylesheet.
                switch (info.ThresholdStatus)
                {
                    case MeasureState.Fail:
                        detailedDataValues.Add(SetCellData(string.Empty,
                            "<span class=\"" + "style3" + "\">" + ReportingResources.Fail + "</span>", string.Empty,
                            string.Empty, AlignCenter));
                        break;
                    case MeasureState.Pass:
                        detailedDataValues.Add(SetCellData(string.Empty, ReportingResources.Pass, string.Empty,
                            string.Empty, AlignCenter));
                        break;
                    default:
                        detailedDataValues.Add(SetCellData(string.Empty, string.Empty, string.Empty,
                            string.Empty, AlignCenter));
                        break;
                }

                // The same pattern repeats for each of the five measured values: the text is
                // always written, and StatusColor is set only when that value's own status is
                // Fail.
                if (traceInfoData.AverageLoss.Status == MeasureState.Fail)
                {
                    detailedDataValues.Add(SetCellData(string.Empty, traceInfoData.AverageLoss.Text, string.Empty,
                        string.Empty, AlignRight, true));
                }
                else
                {
                    detailedDataValues.Add(SetCellData(string.Empty, traceInfoData.AverageLoss.Text, string.Empty,
                        string.Empty, AlignRight));
                }
                if (traceInfoData.SpanLoss.Status == MeasureState.Fail)
                {
                    detailedDataValues.Add(SetCellData(string.Empty, traceInfoData.SpanLoss.Text, string.Empty,
                        string.Empty, AlignRight, true));
                }
                else
                {
                    detailedDataValues.Add(SetCellData(string.Empty, traceInfoData.SpanLoss.Text, string.Empty,
                        string.Empty, AlignRight));
                }
                if (traceInfoData.AverageSpliceLoss.Status == MeasureState.Fail)
                {
                    detailedDataValues.Add(SetCellData(string.Empty, traceInfoData.AverageSpliceLoss.Text, string.Empty,
                        string.Empty, AlignRight, true));
                }
                else
                {
                    detailedDataValues.Add(SetCellData(string.Empty, traceInfoData.AverageSpliceLoss.Text, string.Empty,
                        string.Empty, AlignRight));
                }
                if (traceInfoData.MaxSpliceLoss.Status == MeasureState.Fail)
                {
                    detailedDataValues.Add(SetCellData(string.Empty, traceInfoData.MaxSpliceLoss.Text, string.Empty,
                        string.Empty, AlignRight, true));
                }
                else
                {
                    detailedDataValues.Add(SetCellData(string.Empty, traceInfoData.MaxSpliceLoss.Text, string.Empty,
                        string.Empty, AlignRight));
                }
                if (traceInfoData.SpanLength.Status == MeasureState.Fail)
                {
                    detailedDataValues.Add(SetCellData(string.Empty, traceInfoData.SpanLength.Text, string.Empty,
                        string.Empty, AlignRight, true));
                }
                else
                {
                    detailedDataValues.Add(SetCellData(string.Empty, traceInfoData.SpanLength.Text, string.Empty,
                        string.Empty, AlignRight));
                }
            }
        }

        /// <summary>
        /// Builds the description shown in an event row. Fiber sections get the fiber section text,
        /// physical events get a text picked by status and type, and an asterisk-like changed
        /// marker from EventChanged is appended to edited events. Any other event kind returns
        /// null.
        /// </summary>
        private string GetToolTipText(Event eventToGet)
        {
            var buffer = new StringBuilder();

            var physicalEvent = eventToGet as PhysicalEvent;
            if (physicalEvent == null)
            {
                var fiberSection = eventToGet as FiberSection;
                if (fiberSection == null)
                {
                    return null;
                }

                buffer.Append(Resources.ToolTipFiberSection);
                if (fiberSection.Changed)
                {
                    buffer.Append(ReportingResources.EventChanged);
                }
            }
            else
            {
                var type = physicalEvent.Type;
                // Some flags are masked out before the checks below, so the launch level and echo
                // tests see the status without them.
                var cleanStatus = physicalEvent.Status & ~(EventStatus.HasLaunchLevelProblem |
                                                           EventStatus.HasLaunchLevelProblem);

                // Is the event the launch level?
                if ((cleanStatus & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                {
                    buffer.Append(Resources.ToolTipLaunchLevel);
                }
                else
                {
                    switch (type)
                    {
                        case EventType.Reflection:
                            // A reflection with sub-events is reported as a reflective fault
                            // before the echo flags are looked at, so it is never called an echo.
                            if (physicalEvent.SubEvents.Count > 0)
                            {
                                buffer.Append(Resources.ToolTipReflectiveFault);
                            }
                            else if ((cleanStatus & EventStatus.Echo) == EventStatus.Echo)
                            {
                                buffer.Append(Resources.ToolTipEcho);
                            }
                            else if ((cleanStatus & EventStatus.PossibleEcho) == EventStatus.PossibleEcho)
                            {
                                buffer.Append(Resources.ToolTipPossibleEcho);
                            }
                            else
                            {
                                buffer.Append(Resources.ToolTipReflectiveFault);
                            }

                            break;

                        case EventType.NegativeSplice:
                            buffer.Append(Resources.ToolTipNonReflectiveFault);
                            break;

                        case EventType.PositiveSplice:
                            buffer.Append(Resources.ToolTipPositiveFault);
                            break;

                        case EventType.EndOfAnalysis:
                            buffer.Append(Resources.ToolTipEndOfAnalysis);
                            break;

                        case EventType.ContinuousFiber:
                            buffer.Append(Resources.ToolTipContinuousFiber);
                            break;

                        // Event types not listed return null at once, so the changed marker below
                        // is not appended for them.
                        default:
                            return null;
                    }
                }

                // Marks the event as changed when the status carries Added or Changed, or when the
                // event's own Changed property is set.
                if ((physicalEvent.Status & (EventStatus.Added |
                                             EventStatus.Changed)) != 0 ||
                    physicalEvent.Changed)
                {
                    buffer.Append(ReportingResources.EventChanged);
                }
            }

            return buffer.ToString();
        }

        #region Static Functions
        /// <summary>
        /// Writes the report HTML as UTF-8 to a temporary file named by a new GUID in the target
        /// folder, deletes any existing target, then moves the temporary file onto the target name.
        /// The target folder is created if missing. GenerateReport must have run first, because a
        /// null report text makes Encoding.UTF8.GetBytes throw ArgumentNullException.
        /// </summary>
        public static void Save(ReportFormatter report, string reportFilename)
        {
            var fileInfo = new FileInfo(reportFilename);
            var reportDirectory = fileInfo.DirectoryName;
            // FileInfo.DirectoryName is null for a root path, and such a filename is rejected
            // before any file is touched.
            if (reportDirectory == null)
            {
                throw new InvalidOperationException();
            }
            try
            {
                if (!Directory.Exists(reportDirectory))
                {
                    Directory.CreateDirectory(reportDirectory);
                }

                // From here reportDirectory holds the temporary file path, in the same folder as
                // the target, so that the later File.Move stays within that folder.
                reportDirectory = Path.Combine(reportDirectory, Guid.NewGuid().ToString());
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(report.GeneratedHtmlReport)))
                {
                    using (var fileStream = new FileStream(reportDirectory, FileMode.Create))
                    {
                        using (var binaryWriter = new BinaryWriter(fileStream))
                        {
                            binaryWriter.Write(memoryStream.ToArray());
                        }
                    }
                }

                // File.Move fails when the destination exists, so the old report is deleted first;
                // File.Delete does not throw when the file is absent.
                File.Delete(reportFilename);

                File.Move(reportDirectory, reportFilename);
            }
            finally
            {
                // After a successful move the temporary path no longer exists and this delete does
                // nothing; if writing or moving failed, it removes the leftover temporary file
                // while the exception continues to the caller.
                File.Delete(reportDirectory);
            }
        }

        #endregion Static Functions
        #endregion Functions

        /// <summary>
        /// Generates the report from the current TraceManager and MainConfiguration and keeps it
        /// for Save. Any InvalidOperationException from the active file checks reaches the caller,
        /// and the earlier report is left unchanged.
        /// </summary>
        public void GenerateReport()
        {
            this.currentHtmlReport = CreateReport();
        }
    }
}
