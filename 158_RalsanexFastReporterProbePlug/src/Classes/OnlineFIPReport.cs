/*
 * Produces FIP reports for optical probe data, either as named byte arrays built through
 * FipReportBuilder with a FoNet generator or as an MHTML file written by MhtmlReportFactory. Every
 * entry point first replaces the artifact field from the source file name. It then calls
 * UpdateFipSettings and GetMxpFipMetadata, which both read that field, so the artifact must be set
 * before either runs. The byte-array path flags an MPO report when the first measure is
 * CmaxV2MultiMeasures3Images, fills in connector data, builds the artifacts and adds a Summary
 * entry. The MHTML path saves the file and then restores the thread culture.
 */
using Ralsanex.Fip.Models;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Fip;
using Ralsanex.Report.Module.Common;
using Ralsanex.Report.Module.Common.Interfaces;
using Ralsanex.Report.Module.Common.Metadata;
using Ralsanex.Report.Module.Common.Providers;
using Ralsanex.Report.Module.Fip;
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    /// <summary>
    /// Class to perform the generation of report related to FIP module data
    /// </summary>
    internal class OnlineFipReport : StandardReportGenerator
    {
        /// <summary>
        /// Set at the start of each GenerateReport call and read afterwards for the report type,
        /// output name and file name; an instance keeps only the artifact of its latest call.
        /// </summary>
        private Artifact artifact;

        /// <summary>
        /// Returns a new FoNetGenerator on every read, so each FipReportBuilder gets its own
        /// generator instance.
        /// </summary>
        private IReportGenerator ReportGenerator
        {
            get
            {
                return new Ralsanex.Report.FoNet.FoNetGenerator();
            }
        }

        private MetaData UpdateFipSettings()
        {
            // Some choices are fixed: zero time zone offset, no split measures, and date, page
            // number, signature and global status always included. The section flags are read from
            // SessionSettings.StandardReportSetting.ReportSections, keyed by resource strings, so
            // that setting must be assigned before any report is made or this access throws a
            // NullReferenceException.
            MetaData Data = new Ralsanex.Report.Module.Fip.FipMetadata
            {
                ReportType = artifact.SelectedArtifact.ToString(),
                DistanceUnit = GetUnit(ServiceRepository.ApplicationSetting.DistanceUnit),
                Language = GetLanguage(ServiceRepository.ApplicationSetting),
                IncludeDate = true,
                IncludePageNumber = true,
                IncludeSignature = true,
                ReportDescription = string.Empty,
                TimeZoneIndicator = true,
                TimeZone = TimeSpan.Parse("00:00"),
                ReportOutputName = artifact.FileOutputName,
                DateFormat = GetDateFormat(),
                TimeFormat = GetTimeFormat(),
                GenerateSplitMeasures = false,
                IncludeGeneralInfo = SessionSettings.StandardReportSetting.ReportSections[Properties.Resources.GeneralInformation],
                IncludeIdentifiers = SessionSettings.StandardReportSetting.ReportSections[ServiceRepository.CommonResourceManager.GetString("Identifiers")],
                IncludeLocations = SessionSettings.StandardReportSetting.ReportSections[Properties.Resources.LocationInfo],
                IncludeParameters = SessionSettings.StandardReportSetting.ReportSections[Common.Properties.Resources.TestParameter],
                IncludeVariableResults = SessionSettings.StandardReportSetting.ReportSections[Properties.Resources.FIPResults],
                IncludeSecondVariableResults = SessionSettings.StandardReportSetting.ReportSections[Properties.Resources.PowerMeterResults],
                IncludeGlobalStatus = true
            };

            // Runs after Language is set, because SetFont switches on it and may rewrite it.
            SetFont(Data);
            return Data;
        }

        /// <summary>
        /// Picks the primary and secondary font from the language. en, de, fr, ja, ru and zhCHS get
        /// Arial with Segoe UI, and zhCHT and the two JSRDA languages get Microsoft YaHei UI for
        /// both fonts. A language outside every case leaves both font names as they were.
        /// </summary>
        protected void SetFont(MetaData metadata)
        {
            switch (metadata.Language)
            {
                case ELanguage.en:
                case ELanguage.de:
                case ELanguage.fr:
                case ELanguage.ja:
                case ELanguage.ru:
                case ELanguage.zhCHS:
                    metadata.FontName = "Arial";
                    metadata.SecondFontName = "Segoe UI";
                    break;
                case ELanguage.zhCHT:
                case ELanguage.JapaneseTrioJSRDA:
                case ELanguage.ChineseJSRDA:
                    metadata.FontName = "Microsoft YaHei UI";
                    metadata.SecondFontName = metadata.FontName;
                    break;
                // US_English is reported as en, with the same fonts as en.
                case ELanguage.US_English:
                    metadata.Language = ELanguage.en;
                    metadata.FontName = "Arial";
                    metadata.SecondFontName = "Segoe UI";
                    break;
            }
        }

        /// <summary>
        /// Returns null when the file holds no OpticalData; otherwise it returns the files from
        /// ProduceReport plus a Summary entry.
        /// </summary>
        public override Dictionary<string, byte[]> GenerateReport(ITestFile testFile)
        {
            try
            {
                OpticalData opticalData = testFile.DataReaderObject as OpticalData;
                Dictionary<string, byte[]> files = new();
                if (opticalData == null)
                {
                    return null;
                }

                artifact = new Artifact(EArtifactType.Cmax, testFile.FileName);
                var fipSettings = UpdateFipSettings();
                bool isMpoFormat = false;
                // A null or empty measure list leaves the report non-MPO; only the first measure's
                // type is checked.
                if (opticalData.Measures != null && opticalData.Measures.Count > 0)
                {
                    isMpoFormat = opticalData.Measures[0] is CmaxV2MultiMeasures3Images;
                }

                // Runs before FipFileBuilder is built, so the builder sees the filled connector
                // and the single-fiber connector type.
                SetConnectorAndTypeInfo(opticalData);
                fipSettings.MpoReport = isMpoFormat;
                FipFileBuilder fipFileBuilder = new(opticalData, GetMxpFipMetadata().AsDictionary());
                ArtifactsProvider artifacts = GetArtifacts(fipFileBuilder);
                FipReportBuilder ReportBuilder = new(fipSettings, ReportGenerator);
                try
                {
                    files = ReportBuilder.ProduceReport(artifacts, out string errorMessage);
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        // A non-empty error message turns into a CustomException, so a report that
                        // carries an error is never returned.
                        throw new CustomException(errorMessage);
                    }
                }
                finally
                {
                    // In finally, the summary is added even when ProduceReport fails or reports an
                    // error, but then the exception propagates, so the caller only receives the
                    // Summary entry on success.
                    files.Add("Summary", artifacts.GetSummary());
                }
                return files;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public override Dictionary<string, byte[]> GenerateReport(IMeasurement measurement, string pdfFileName)
        {
            Dictionary<string, byte[]> files = new();
            return files;
        }

        /// <summary>
        /// Set CmaxV2MultiMeasures connector and CmaxV2Measure connector type
        /// </summary>
        /// <param name="opticalData">optical data</param>
        private static void SetConnectorAndTypeInfo(OpticalData opticalData)
        {
            // A multi-measure file without connector data gets an empty MFConnectorInfo.
            if (opticalData is CmaxV2MultiMeasures multiMeasures && multiMeasures.Connector == null)
            {
                multiMeasures.Connector = new MFConnectorInfo();
            }

            // The property pattern fails when Measures is null or empty, so index 0 is read only
            // when a measure exists; only the first measure, and only if it is a CmaxV2Measure, is
            // set to SingleFiber.
            if (opticalData is CmaxV2MultiMeasures { Measures.Count: > 0 } && opticalData.Measures[0] is CmaxV2Measure firstMeasure)
            {
                firstMeasure.AnalysisSetupBase.ConnectorType = ConnectorType.SingleFiber;
            }
        }

        /// <summary>
        /// Writes an MHTML file only; any other report type returns without doing anything.
        /// </summary>
        public override void GenerateReport(ITestFile testFile, string filePath, ReportType reportType)
        {
            if (reportType == ReportType.Mhtml)
            {
                try
                {
                    artifact = new Artifact(EArtifactType.Cmax, testFile.FileName);
                    OpticalData opticalData = testFile.DataReaderObject as OpticalData;
                    var fipSettings = UpdateFipSettings();
                    // The output path joins filePath with the test file's bare name, e.g. folder
                    // Reports and file C:\Data\Run1.x give Reports\Run1.x.
                    MhtmlReportFactory reportBuilder = new(new Ralsanex.Report.Module.Fip.FipMetadata(GetMxpFipMetadata().AsDictionary()), fipSettings, System.IO.Path.Combine(filePath, System.IO.Path.GetFileName(testFile.FileName)));

                    // SaveFile can change the thread culture; it is put back afterwards, even
                    // if SaveFile throws.
                    var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                    try
                    {
                        reportBuilder.SaveFile(opticalData);
                    }
                    finally
                    {
                        // The saved culture is put back as a clone, not as the captured object
                        // itself.
                        System.Threading.Thread.CurrentThread.CurrentCulture = culture.Clone() as System.Globalization.CultureInfo;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        private Ralsanex.Mxp.Module.Fip.FipMetadata GetMxpFipMetadata()
        {
            // Type is the lower-cased artifact type name, e.g. Cmax gives "cmax". The distance
            // unit is cast into the Mxp enum by its underlying value, and the time zone is a zero
            // tick count.
            Ralsanex.Mxp.Module.Fip.FipMetadata Data = new()
            {
                Type = artifact.SelectedArtifact.ToString().ToLower(),
                DistanceUnit = (Ralsanex.Mxp.Module.Common.EDistanceUnit)GetUnit(ServiceRepository.ApplicationSetting.DistanceUnit),
                FileName = artifact.Filename,
                TimeZoneTicks = TimeSpan.Parse("00:00").Ticks,
                DateFormat = GetDateFormat(),
                TimeFormat = GetTimeFormat(),
                FiberSections = true,
                GenerateSplitMeasures = false
            };

            return Data;
        }

        public override Dictionary<string, byte[]> GenerateReport(IMeasurement measurement)
        {
            try
            {
                Dictionary<string, byte[]> files = new();
                // Builds a report only for a ProbeMeasurement with job file details; any other
                // measurement yields an empty dictionary rather than null.
                if (measurement.JobFileDetails != null && measurement is ProbeMeasurement)
                {
                    JobFileData jobFileData = measurement.JobFileDetails;
                    OpticalData opticalData = jobFileData.DataReaderObject as OpticalData;

                    // The artifact name swaps the job file's base name for the test identifier but
                    // keeps its folder and extension, e.g. Jobs\a.ext with identifier T1 gives
                    // Jobs\T1.ext.
                    string fileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(jobFileData.FilePath), jobFileData.TestIdentifierName)
                        + System.IO.Path.GetExtension(jobFileData.FilePath);
                    artifact = new Artifact(EArtifactType.Cmax, fileName);
                    var fipSettings = UpdateFipSettings();
                    bool isMpoFormat = false;
                    // Unlike the ITestFile overload, a missing OpticalData is not turned away
                    // here; this null check only guards the MPO test.
                    if (opticalData != null && opticalData.Measures != null && opticalData.Measures.Count > 0)
                    {
                        isMpoFormat = opticalData.Measures[0] is CmaxV2MultiMeasures3Images;
                    }

                    SetConnectorAndTypeInfo(opticalData);
                    fipSettings.MpoReport = isMpoFormat;
                    FipFileBuilder fipFileBuilder = new(opticalData, GetMxpFipMetadata().AsDictionary());
                    ArtifactsProvider artifacts = GetArtifacts(fipFileBuilder);
                    FipReportBuilder ReportBuilder = new(fipSettings, ReportGenerator);
                    try
                    {
                        files = ReportBuilder.ProduceReport(artifacts, out string errorMessage);
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            throw new CustomException(errorMessage);
                        }
                    }
                    finally
                    {
                        files.Add("Summary", artifacts.GetSummary());
                    }

                }
                return files;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override void GenerateReport(IMeasurement measurement, string filePath, ReportType reportType)
        {
            if (reportType != ReportType.Mhtml)
            {
                return;
            }

            // Returns silently unless the type is Mhtml, the measurement type equals "FIP" exactly
            // (ordinal, case-sensitive) and job file details exist.
            if (!measurement.MeasurementType.Equals("FIP"))
            {
                return;
            }

            JobFileData jobFileData = measurement.JobFileDetails;

            if (jobFileData == null)
            {
                return;
            }

            // Here the artifact keeps the job file path as it is, without the test identifier
            // renaming used for byte-array reports.
            artifact = new Artifact(EArtifactType.Cmax, jobFileData.FilePath);
            OpticalData opticalData = jobFileData.DataReaderObject as OpticalData;
            var fipSettings = UpdateFipSettings();
            // filePath is used as the full output path, not joined with a file name as in the
            // ITestFile overload.
            MhtmlReportFactory reportBuilder = new(new Ralsanex.Report.Module.Fip.FipMetadata(GetMxpFipMetadata().AsDictionary()), fipSettings, filePath);

            // Captured before SaveFile and restored in finally, as in the ITestFile MHTML
            // overload.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                reportBuilder.SaveFile(opticalData);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture.Clone() as System.Globalization.CultureInfo;
            }
        }
    }
}
