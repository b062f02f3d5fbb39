/*
 * Builds OTDR reports either from a test file or from a job-file measurement. GetReport takes a
 * reference date from the first single-pulse trace, or else the first bidirectional trace, and
 * derives a time-zone offset from it. It stores that offset and a new Artifact in instance fields,
 * which UpdateOtdrSettings and GetMxpOtdrMetadata then read, so those fields must be set first.
 * Two metadata objects come out of this: one drives the FO.NET-based report builder and the other
 * the artifacts builder. The report builder returns named byte arrays, and a "Summary" entry is
 * added to them in a finally block.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Forms;
using Ralsanex.FastReporter.Common.UI.Utilities;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.OtdrResultTable;
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Otdr;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Localization.Extensions;
using Ralsanex.Report.FoNet;
using Ralsanex.Report.Module.Common;
using Ralsanex.Report.Module.Common.Interfaces;
using Ralsanex.Report.Module.Common.Metadata;
using Ralsanex.Report.Module.Otdr;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using static Ralsanex.Report.Module.Otdr.CalculatedLabelProvider;
using ArtifactsBuilder = Ralsanex.Mxp.Module.Common.ArtifactsBuilder;
using OtdrFileBuilder = Ralsanex.Mxp.Module.Otdr.OtdrFileBuilder;
using OtdrMetadata = Ralsanex.Report.Module.Otdr.OtdrMetadata;
using EPulseWidth = Ralsanex.Report.Module.Otdr.EPulseWidth;
using ETraceDisplayMode = Ralsanex.Report.Module.Otdr.ETraceDisplayMode;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    /// <summary>
    /// Summary description for OnlineOtdrReport.
    /// </summary>
    internal class OnlineOtdrReport : StandardReportGenerator
    {
        #region Variables

        /// <summary>
        /// Offset for the report's reference date; GetReport assigns it before either metadata
        /// method reads it.
        /// </summary>
        private TimeSpan timezoneSpan;
        /// <summary>
        /// Replaced on every GetReport call; supplies the report type and file name to both
        /// metadata objects.
        /// </summary>
        private Artifact artifact;

        #endregion

        #region Services

        /// <summary>
        /// A new FoNetGenerator is created on every access, so each report builder gets its own
        /// instance.
        /// </summary>
        private static IReportGenerator ReportGenerator { get { return new FoNetGenerator(); } }

        #endregion

        #region Settings

        /// <summary>
        /// Section flags come from the user's section map, keyed by localized resource strings; the
        /// other flags are fixed. Markers are passed in because they also depend on the trace data.
        /// artifact and timezoneSpan must already be set.
        /// </summary>
        private MetaData UpdateOtdrSettings(bool includeMarkers)
        {
            var metadata = new OtdrMetadata();

            metadata.ReportType = artifact.SelectedArtifact.ToString();
            metadata.DistanceUnit = GetUnit(ServiceRepository.ApplicationSetting.DistanceUnit);
            metadata.Language = GetLanguage(ServiceRepository.ApplicationSetting);
            metadata.IncludeDate = true;
            metadata.IncludePageNumber = true;
            metadata.IncludeSignature = true;
            metadata.ReportDescription = string.Empty;
            metadata.TimeZoneIndicator = false;
            metadata.TimeZone = timezoneSpan;
            metadata.ReportOutputName = artifact.FileOutputName;
            metadata.DateFormat = GetDateFormat();
            metadata.TimeFormat = GetTimeFormat();
            metadata.IncludeGlobalStatus = SessionSettings.StandardReportSetting.ReportSections[Otdr.Properties.Resource.GlobalPF];
            metadata.IncludeGeneralInfo = SessionSettings.StandardReportSetting.ReportSections[Otdr.Properties.Resource.GeneralInformation];
            metadata.IncludeLocations = SessionSettings.StandardReportSetting.ReportSections[Common.Properties.Resources.Locations];
            metadata.IncludeIdentifiers = false;
            metadata.IncludeGlobalResults = SessionSettings.StandardReportSetting.ReportSections[Otdr.Properties.Resource.Results];
            metadata.IncludeSecondVariableResults = SessionSettings.StandardReportSetting.ReportSections[Otdr.Properties.Resource.MacrobendTable];
            metadata.IncludeImage = SessionSettings.StandardReportSetting.ReportSections[Otdr.Properties.Resource.Graph];
            metadata.IncludeMarkers = includeMarkers;
            metadata.IncludeVariableResults = SessionSettings.StandardReportSetting.ReportSections[Otdr.Properties.Resource.OtdrEventTable];
            metadata.IncludeThresholds = SessionSettings.StandardReportSetting.ReportSections[Otdr.Properties.Resource.PFThresholds];
            metadata.IncludeParameters = SessionSettings.StandardReportSetting.ReportSections[Otdr.Properties.Resource.TestParameter];
            metadata.IncludeSettings = SessionSettings.StandardReportSetting.ReportSections[Otdr.Properties.Resource.TestSettings];
            metadata.IncludeFiberSection = true;
            metadata.TraceDisplayMode = ETraceDisplayMode.HighResolution;
            metadata.PulseWidth = EPulseWidth.FromPacketsAll;
            metadata.IncludeDiagnostics = true;
            metadata.IncludeInjectionLevel = true;

            metadata.GenerateSplitMeasures = true;

            // Called after Language is assigned, because SetFont switches on it.
            SetFont(metadata);

            return metadata;
        }

        private static void SetFont(MetaData metadata)
        {
            // Latin-script languages use Segoe UI for both fonts, and Chinese, Japanese and Korean
            // use Microsoft YaHei with Segoe UI as the second font. The middle group, and any
            // language not listed, leave both font fields as the metadata object already holds
            // them.
            switch (metadata.Language)
            {
                case ELanguage.es:
                case ELanguage.SpanishArgentina:
                case ELanguage.ptBR:
                case ELanguage.fr:
                case ELanguage.FrenchCanada:
                case ELanguage.en:

                    metadata.FontName = "Segoe UI";
                    metadata.SecondFontName = "Segoe UI";

                    break;

                case ELanguage.Arabic:
                case ELanguage.Armenian:
                case ELanguage.Hebrew:
                case ELanguage.Thai:
                case ELanguage.Farsi:
                case ELanguage.pl:
                case ELanguage.ru:
                case ELanguage.tr:
                case ELanguage.Greek:

                    break;
                case ELanguage.zhCHS:
                case ELanguage.zhCHT:
                case ELanguage.ja:
                case ELanguage.ko:

                    metadata.FontName = "Microsoft YaHei";
                    metadata.SecondFontName = "Segoe UI";

                    break;
            }
        }
        #endregion

        #region CreateWord/HTML Reports

        public override Dictionary<string, byte[]> GenerateReport(ITestFile testFile)
        {
            // The `as` cast yields null when the reader object is not OtdrData, and GetReport then
            // uses the current time as its date.
            return GetReport(testFile.FileName, testFile.DataReaderObject as OtdrData);
        }

        public override Dictionary<string, byte[]> GenerateReport(IMeasurement measurement, string pdfFileName)
        {
            return new Dictionary<string, byte[]>();
        }

        private Dictionary<string, byte[]> GetReport(string fileName, OtdrData otdrData)
        {
            // For example, with no single-pulse traces but two bidirectional traces, the first
            // bidirectional trace's date is used; with neither, or with null data, DateTime.Now is
            // used.
            var dateTime = otdrData != null &&
                    (otdrData.SinglePulseTraces?.Count > 0) ? otdrData.SinglePulseTraces[0].DateTime :
                    otdrData != null && (otdrData.BidirectionalTraces?.Count > 0) ?
                        otdrData.BidirectionalTraces[0].DateTime : DateTime.Now;

            // The offset is computed for the measurement date rather than for the current time.
            timezoneSpan = Services.CurrentTimezoneSpan(dateTime);

            artifact = new Artifact(Ralsanex.FastReporter.Common.UI.Controls.Forms.EArtifactType.Otdr,
                        fileName);

            // Computed once so that both metadata objects agree on whether markers appear.
            var includeMarkers = IncludeMarkers(otdrData);
            var reportSetting = UpdateOtdrSettings(includeMarkers);
            reportSetting.SetField("IncludeXsltFiles", true);

            var summary = new Dictionary<string, byte[]>();

            // The artifacts builder gets empty maps, no macrobend message and its own metadata
            // flattened into a dictionary.
            ArtifactsBuilder fileBuilder = new OtdrFileBuilder(
                otdrData,
                new Dictionary<double, int>(),
                GetMxpOtdrMetadata(includeMarkers).AsDictionary(),
                new Dictionary<string, string>(),
                EMacrobendMessage.None);

            // Artifacts
            var artifacts = GetArtifacts(fileBuilder);

            // Reports
            var builder = new OtdrReportBuilder(reportSetting, ReportGenerator);
            try
            {
                string errorMessage;
                // ProduceReport reports problems through its out parameter; a non-empty message is
                // turned into a CustomException so that the caller sees the failure.
                summary = builder.ProduceReport(artifacts, out errorMessage);
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    throw new CustomException(errorMessage);
                }
            }
            finally
            {
                // Runs both on success and when an exception leaves the try block. In the failure
                // case, the dictionary holding the summary is not returned, because the exception
                // keeps propagating.
                summary.Add("Summary", artifacts.GetSummary());
            }

            return summary;
        }

        /// <summary>
        /// Markers appear only when the user selected the markers section and the first
        /// single-pulse trace carries a software context. When otdrData is missing or holds no
        /// single-pulse trace, markers are left out.
        /// </summary>
        private static bool IncludeMarkers(OtdrData otdrData)
        {
            bool includeMarkers = SessionSettings.StandardReportSetting.ReportSections[Otdr.Properties.Resource.MarkersTabText];
            if (SessionSettings.StandardReportSetting.ReportSections[Otdr.Properties.Resource.MarkersTabText] &&
                (!(otdrData?.SinglePulseTraces?.Count > 0) || otdrData.SinglePulseTraces[0].SoftwareContext == null))
                includeMarkers = false;
            return includeMarkers;
        }

        /// <summary>
        /// Writes nothing; this overload produces no file.
        /// </summary>
        public override void GenerateReport(ITestFile testFile, string filePath, ReportType reportType)
        {
        }

        /// <summary>
        /// Builds the metadata for the artifacts builder. Here the pulse width is Time and the
        /// display mode is Optimum, whereas the report metadata uses FromPacketsAll and
        /// HighResolution.
        /// </summary>
        private Ralsanex.Mxp.Module.Otdr.OtdrMetadata GetMxpOtdrMetadata(bool includeMarker)
        {
            var metadata = new Ralsanex.Mxp.Module.Otdr.OtdrMetadata();

            metadata.Type = artifact.SelectedArtifact.ToString().ToLower();
            // The unit is converted by numeric cast, so both distance-unit enums must share their
            // underlying values.
            metadata.DistanceUnit = (Ralsanex.Mxp.Module.Common.EDistanceUnit)GetUnit(ServiceRepository.ApplicationSetting.DistanceUnit);
            metadata.FileName = artifact.Filename;
            metadata.TimeZoneTicks = timezoneSpan.Ticks;
            metadata.DateFormat = GetDateFormat();
            metadata.TimeFormat = GetTimeFormat();
            metadata.PulseWidth = Ralsanex.Mxp.Module.Otdr.EPulseWidth.Time;
            metadata.TraceDisplayMode = Ralsanex.Mxp.Module.Otdr.ETraceDisplayMode.Optimum;
            metadata.IncludeMarkers = includeMarker;
            return metadata;
        }

        public override Dictionary<string, byte[]> GenerateReport(IMeasurement measurement)
        {
            var jobFileData = measurement.JobFileDetails as JobFileData;
            // otdrData is null when the reader object is of another type; GetReport then falls
            // back to the current time.
            var otdrData = jobFileData.DataReaderObject as Ralsanex.Otdr.OtdrData;

            var dir = Path.GetDirectoryName(measurement.TestFile.FileName);

            // GetDirectoryName returns null for a root path such as "C:\", and this method then
            // returns null instead of a dictionary.
            if (dir == null)
            {
                return null; 
            }

            // For example, "D:\jobs\a.sor" with identifier "Fiber12" gives "D:\jobs\Fiber12.sor";
            // this name becomes the artifact's file name.
            var fileName = Path.Combine(dir, jobFileData.TestIdentifierName) + Path.GetExtension(measurement.TestFile.FileName);

            return GetReport(fileName, otdrData);
        }

        /// <summary>
        /// Writes nothing; this overload produces no file.
        /// </summary>
        public override void GenerateReport(IMeasurement measurement, string filePath, ReportType type)
        {
        }
        #endregion
    }
}
