/*
 * Builds OLM/iOLM PDF reports for one test file or one measurement. Each data-producing overload
 * first stores an Artifact for the input, then builds two metadata sets from it and from
 * application and session settings. The first goes to IolmReportBuilder with a FoNet generator;
 * the second, as a dictionary, goes to IolmFileBuilder together with the OlmData and a thresholds
 * validator. The resulting output map always gets a "Summary" entry, even when report production
 * fails. The artifact field must be assigned before either metadata builder runs, because both
 * read it.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Forms;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Iolm;
using Ralsanex.Olm;
using Ralsanex.Report.Module.Common.Metadata;
using Ralsanex.Report.Module.Common.Providers;
using Ralsanex.Report.Module.Iolm;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.Report.FoNet;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Report.Module.Common.Interfaces;
using Artifact = Ralsanex.FastReporter.Common.UI.Controls.Forms.Artifact;
using IolmMetadata = Ralsanex.Report.Module.Iolm.IolmMetadata;
using MxpIolmMetadata = Ralsanex.Mxp.Module.Iolm.IolmMetadata;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    internal sealed class OnlineOlmReport : StandardReportGenerator
    {
        /// <summary>
        /// Shared state set by every GenerateReport overload and read by UpdateOlmSettings and
        /// GetMxpOlmMetadata; calling those before an overload has run dereferences null.
        /// </summary>
        private Artifact artifact;

        /// <summary>
        ///     OLM settings used to generate the OLM/iOLM report.
        /// </summary>
        private readonly ISettings olmSettings = BaseServiceRepository.FastReporterHaService.GetService<ISettings>();

        /// <summary>
        ///     Gets the Report-Generator.
        /// </summary>
        private static IReportGenerator ReportGenerator => new FoNetGenerator();

        /// <summary>
        /// Fixes most sections to included and takes only four section flags from the saved session
        /// report sections.
        /// </summary>
        private IolmMetadata UpdateOlmSettings()
        {
            // The ReportSections indexer throws KeyNotFoundException if a section key is missing;
            // GetOlmReportGenerator seeds all four keys when the session settings are first
            // created.
            var metadata = new IolmMetadata
            {
                ReportType = artifact.SelectedArtifact.ToString(),
                DistanceUnit = GetUnit(BaseServiceRepository.ApplicationSetting.DistanceUnit),
                Language = GetLanguage(BaseServiceRepository.ApplicationSetting),
                IncludeDate = true,
                IncludePageNumber = true,
                IncludeSignature = true,
                TimeZoneIndicator = true,
                TimeZone =  TimeSpan.Parse("00:00"),
                ReportOutputName = artifact.FileOutputName,
                DateFormat = GetDateFormat(),
                TimeFormat = GetTimeFormat(),
                IncludeGlobalStatus = true,
                IncludeGeneralInfo = true,
                IncludeLocations = true,
                IncludeIdentifiers = true,
                IncludeGlobalResults = true,
                IncludeImage = true,
                IncludeVariableResults = true,
                IncludeSecondImage = SessionSettings.StandardReportSetting.ReportSections[Resources.OTDRGraph],
                IncludeThresholds = true,
                IncludeParameters = true,
                IncludeSecondVariableResults = true,
                IncludeFiberSection = SessionSettings.StandardReportSetting.ReportSections[Resources.FiberSection],
                IncludeDiagnostics = SessionSettings.StandardReportSetting.ReportSections[Resources.Diagnostic],
                IncludeCumulativeLoss = SessionSettings.StandardReportSetting.ReportSections[Resources.CumulativeLoss],
                GenerateSplitMeasures = false
            };
            
            // Runs after Language is set, since the font choice depends on it.
            SetFont(metadata);

            return metadata;
        }

        /// <summary>
        /// Picks fonts by report language; Latin-script languages get Arial and CJK languages get
        /// Microsoft YaHei UI, both with Segoe UI as the second font.
        /// </summary>
        private static void SetFont(MetaData metadata)
        {
            switch (metadata.Language)
            {
                case ELanguage.mi:
                case ELanguage.fr:
                case ELanguage.es:
                case ELanguage.de:
                case ELanguage.it:
                case ELanguage.en:
                    metadata.FontName = "Arial";
                    metadata.SecondFontName = "Segoe UI";
                    break;

                case ELanguage.ja:
                case ELanguage.ko:
                case ELanguage.zhCHS:
                case ELanguage.zhCHT:
                    metadata.FontName = "Microsoft YaHei UI";
                    metadata.SecondFontName = "Segoe UI";
                    break;

                // Any other language leaves whatever font names the metadata already carries.
                default:
                    break;
            }
        }

        /// <summary>
        /// Produces the report bytes for a test file and returns them keyed by name, plus a
        /// "Summary" entry.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, byte[]> GenerateReport(ITestFile testFile)
        {
            // A safe cast, so a reader object that is not OlmData yields null and
            // GetThresholdsValidator then fails on it.
            var otdrData = testFile.DataReaderObject as OlmData;
            // Only the exact file type "iOLM BDR" selects the bidirectional artifact; every other
            // type is treated as unidirectional iOLM.
            var artifactType = testFile.FileType == "iOLM BDR" ? EArtifactType.biiolm : EArtifactType.Iolm;
            var validator = GetThresholdsValidator(otdrData);
            // Must be assigned before UpdateOlmSettings and GetMxpOlmMetadata below, which both
            // read it.
            artifact = new Artifact(artifactType, testFile.FileName);

            var metadata = UpdateOlmSettings();
            metadata.SetField("IncludeXsltFiles", true);
            var artifactsBuilder =
                new IolmFileBuilder(new System.Collections.Generic.List<OlmData>() {otdrData}, validator,
                    GetMxpOlmMetadata().AsDictionary(), new System.Collections.Generic.List<string>(){Path.GetFileName(testFile.FileName)});
            var artifacts = GetArtifacts(artifactsBuilder);
            var reportBuilder = new IolmReportBuilder(metadata, ReportGenerator);
            System.Collections.Generic.Dictionary<string, byte[]> readerOutput = new System.Collections.Generic.Dictionary<string, byte[]>();
            try
            {
                string message;
                readerOutput = reportBuilder.ProduceReport(artifacts, out message);
                // A non-empty message from the builder is turned into an exception even though
                // output was returned.
                if (!string.IsNullOrEmpty(message))
                {
                    throw new CustomException(message);
                }
            }
            finally
            {
                // Runs on success and on failure; if ProduceReport itself threw, the summary is
                // added to the original empty dictionary and the exception still propagates.
                readerOutput.Add("Summary", artifacts.GetSummary());
            }

            return readerOutput;
        }

        /// <summary>
        /// Uses the first unidirectional measure when there is one, otherwise the first
        /// bidirectional measure with the extra flag false; if both lists are empty, First throws
        /// InvalidOperationException.
        /// </summary>
        private static ThresholdsValidator GetThresholdsValidator(OlmData otdrData)
        {
            return otdrData.OlmMeasures.Any()
                ? new ThresholdsValidator(otdrData.OlmMeasures.First().Thresholds, double.NaN,
                    otdrData.OlmMeasures.First())
                : new ThresholdsValidator(otdrData.OlmBidirectionalMeasures.First().Thresholds, double.NaN,
                    otdrData.OlmBidirectionalMeasures.First(), false);
        }

        /// <summary>
        /// Returns an empty map; this overload produces nothing.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, byte[]> GenerateReport(IMeasurement measurement,
            string pdfFileName)
        {
            return new System.Collections.Generic.Dictionary<string, byte[]>();
        }

        /// <summary>
        /// For PDF requests this only records the artifact; no report data is built here.
        /// </summary>
        public override void GenerateReport(ITestFile testFile, string filePath, ReportType reportType)
        {
            if (reportType != ReportType.Pdf)
            {
                return;
            }

            var jobfile = testFile;
            var artifactType = testFile.FileType == "iOLM BDR" ? EArtifactType.biiolm : EArtifactType.Iolm;
            artifact = new Artifact(artifactType, jobfile.FileName);
        }
        /// <summary>
        /// Second metadata set for the file builder; the distance unit is cast by numeric value
        /// into the Mxp enum, so both enums must share underlying values.
        /// </summary>
        private MxpIolmMetadata GetMxpOlmMetadata()
        {
            return new MxpIolmMetadata
            {
                Type = artifact.SelectedArtifact.ToString().ToLower(),
                DistanceUnit = (Ralsanex.Mxp.Module.Common.EDistanceUnit)GetUnit(BaseServiceRepository.ApplicationSetting.DistanceUnit),
                FileName = artifact.Filename,
                TimeZoneTicks =  TimeSpan.Parse("00:00").Ticks,
                DateFormat = GetDateFormat(),
                TimeFormat = GetTimeFormat(),
                FiberSections = true,
                GenerateSplitMeasures = false,
            };
        }

        /// <summary>
        /// Same pipeline as the test-file overload, but names the artifact after the measurement's
        /// test identifier.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, byte[]> GenerateReport(IMeasurement measurement)
        {
            var jobFileData = measurement.JobFileDetails;
            // Returns null when there are no job file details or the reader object is not OlmData.
            if (jobFileData is not { DataReaderObject: OlmData otdrData })
                return null;

            // Path.GetDirectoryName returns null for a root path or null input, which also ends
            // with null.
            var directory = Path.GetDirectoryName(jobFileData.FilePath);
            if (directory == null) return null;
            // For FilePath "C:\jobs\a.iolm" and TestIdentifierName "T1" this gives
            // "C:\jobs\T1.iolm".
            var filePath =
                Path.Combine(directory, jobFileData.TestIdentifierName) + Path.GetExtension(jobFileData.FilePath);
            var validator = GetThresholdsValidator(otdrData);
            var artifactType = measurement.MeasurementType == "iOLM BDR" ? EArtifactType.biiolm : EArtifactType.Iolm;
            artifact = new Artifact(artifactType, filePath);

            var metadata = UpdateOlmSettings();

            metadata.SetField("IncludeXsltFiles", true);

            var artifactsBuilder =
                new IolmFileBuilder(new System.Collections.Generic.List<OlmData>() {otdrData}, validator, GetMxpOlmMetadata().AsDictionary(), new System.Collections.Generic.List<string>(){Path.GetFileName(filePath)});
            
            var artifacts = GetArtifacts(artifactsBuilder);

            var reportBuilder = new IolmReportBuilder(metadata, ReportGenerator);
            System.Collections.Generic.Dictionary<string, byte[]> readerOutput = new System.Collections.Generic.Dictionary<string, byte[]>();
            try
            {
                string message;
                readerOutput = reportBuilder.ProduceReport(artifacts, out message);
                if (!string.IsNullOrEmpty(message))
                {
                    throw new CustomException(message);
                }
            }
            finally
            {
                // Same rule as above: the summary is added whether or not production succeeded.
                readerOutput.Add("Summary", artifacts.GetSummary());
            }

            return readerOutput;
        }

        /// <summary>
        /// Like the test-file variant, it only records an artifact, here named from the job file
        /// path, and only for PDF.
        /// </summary>
        public override void GenerateReport(IMeasurement measurement, string filePath, ReportType reportType)
        {
            if (reportType != ReportType.Pdf)
            {
                return;
            }
            var measurementDet = measurement;
            var artifactType = measurement.MeasurementType == "iOLM BDR" ? EArtifactType.biiolm : EArtifactType.Iolm;
            artifact = new Artifact(artifactType, measurementDet.JobFileDetails.FilePath);
        }
    }
}
