/*
 * Builds OLM or bidirectional JobOLM reports as a dictionary of file names to bytes, and can write
 * a chosen file to disk. GenerateReport first calls GetArtifacts, which creates the ReportSettings
 * and wraps the IolmFileBuilder output in an ArtifactsProvider. It then passes that provider to
 * the PDF or XML producer. GenerateReportJobOlm takes the same path through GetJobOlmArtifacts and
 * GenerateJobOlmPdfReport. The shared pdfSettings field is assigned only by the two artifact
 * methods, so the public PDF producers need one of those to have run first on the same instance.
 * In the PDF path, the report metadata can lose its customer logo after a manufacturer check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Iolm;
using Ralsanex.Report.Module.Common;
using Ralsanex.Report.Module.Common.Interfaces;
using Ralsanex.Report.Module.Common.Providers;
using Ralsanex.Report.Module.Iolm;
using Ralsanex.Report.FoNet;
using Ralsanex.Olm;
using IolmMetadata = Ralsanex.Report.Module.Iolm.IolmMetadata;

namespace Ralsanex.Catalog.Olm
{

    /// <summary>
    /// 
    /// This class only receives the OlmData info.
    /// The config of the report is applied througout PDF configuration.
    /// 
    /// </summary>
    public class ReportGenerator
    {
        /// <summary>
        /// Chooses the output in GenerateReport, where only PDF and XML produce files, and in
        /// GetReportArray, where it picks the extension.
        /// </summary>
        private readonly ReportFileType reportFileType;
        private readonly ReportMode reportMode;
        /// <summary>
        /// Set only by the OLM constructors and left null by the JobOLM constructor, as are
        /// filenameList and thresholdsValidator.
        /// </summary>
        private readonly List<OlmData> olmDataList;
        private readonly List<string> filenameList;
        /// <summary>
        /// Not readonly because GetArtifacts and GetJobOlmArtifacts each replace it with fresh
        /// settings on every generation call.
        /// </summary>
        private ReportSettings pdfSettings;
        private readonly ThresholdsValidator thresholdsValidator;
        /// <summary>
        /// Set only by the JobOLM constructor, and read by GetJobOlmArtifacts after being
        /// serialized to JSON.
        /// </summary>
        private readonly BidirJobModel bidirJob;

        /// <summary>
        /// 
        /// Constructor to be called when we just want to generate OLM Reports.
        /// It shouldn't include JobOLM.
        /// 
        /// </summary>
        public ReportGenerator(List<OlmData> olmDataList, ThresholdsValidator thresholdsValidator, ReportFileType reportFileType, List<string> filenameList)
        {
            this.filenameList = filenameList;
            this.reportFileType = reportFileType;
            // Callers that don't pass a mode get the complete report.
            this.reportMode = ReportMode.Complete;
            this.olmDataList = olmDataList;
            this.thresholdsValidator = thresholdsValidator;
        }

        /// <summary>
        /// 
        /// Constructor to be called when we just want to generate OLM Reports.
        /// It shouldn't include JobOLM.
        /// 
        /// </summary>
        public ReportGenerator(List<OlmData> olmDataList, ThresholdsValidator thresholdsValidator, ReportFileType reportFileType, List<string> filenameList, ReportMode reportMode)
        {
            this.filenameList = filenameList;
            this.reportFileType = reportFileType;
            this.reportMode = reportMode;
            this.olmDataList = olmDataList;
            this.thresholdsValidator = thresholdsValidator;
        }

        /// <summary>
        /// 
        /// Constructor to be called when we just want to generate JobOLM Reports.
        /// It shouldn't include OLM.
        /// 
        /// </summary>
        public ReportGenerator(BidirJobModel bidirJob, ReportFileType reportFileType, ReportMode reportMode)
        {
            this.bidirJob = bidirJob;
            this.reportFileType = reportFileType;
            this.reportMode = reportMode;
        }

        /// <summary>
        /// Generate report.
        /// </summary>
        /// <returns>Report files.</returns>
        public Dictionary<string, byte[]> GenerateReport()
        {
            // The provider is disposed when the method returns, so the returned dictionary holds
            // only the bytes produced while it was alive.
            using (var mxpProvider = GetArtifacts())
            {
                switch (reportFileType)
                {
                    case ReportFileType.PDF:                                            
                        return GeneratePdfReport(mxpProvider);

                     case ReportFileType.XML:
                        return GenerateXmlReport(mxpProvider);               
                }
                // Any file type other than PDF or XML yields an empty dictionary, not an
                // exception.
                return new Dictionary<string, byte[]>();
            }
        }

        public Dictionary<string, byte[]> GeneratePdfReport(ArtifactsProvider mxpProvider)
        {
            BenchmarkUtil.Start("Produce MXP");
            var images = mxpProvider.GetImages();

            // Reads pdfSettings, which is null unless GetArtifacts has already run on this
            // instance.
            var metadata = pdfSettings.Settings(IsOtdrGraphCreated(images), reportMode, thresholdsValidator);

            // Runs after the metadata is built and before the builder is created, so a cleared
            // logo is already in the metadata the builder receives.
            ValidateCustomLogo(metadata);

            var iolmReportBuilder = new IolmReportBuilder(metadata, new FoNetGenerator());
            BenchmarkUtil.Stop("Produce MXP");

            BenchmarkUtil.Start("Produce PDF Report");
            string exception;
            // Errors come back as a string, not an exception, so they are checked right after the
            // call.
            var reportFiles = ((ReportBuilder)iolmReportBuilder).ProduceReport(mxpProvider, out exception);
            BenchmarkUtil.Stop("Produce PDF Report");

            if (!string.IsNullOrEmpty(exception))
            {
                // Any non-empty error text is rethrown as a plain Exception carrying that message,
                // and no partial files are returned.
                throw new Exception(exception);
            }

            return reportFiles;
        }

        /*
         * The IOlm (and the IOlm History) Image Map output and the OLM Merge Trace chart output are represented by Trace.png.
         */ 
        private static bool IsOtdrGraphCreated(Dictionary<string, byte[]> images)
        {
            // Matches on a substring of the key, so a key such as "Images/Trace.png" counts, and
            // an empty dictionary gives false.
            foreach (KeyValuePair<string, byte[]> keyValuePair in images)
            {
                if (keyValuePair.Key.Contains("Trace.png"))
                {
                    return true;
                }
            }
            return false;
        }

        public Dictionary<string, byte[]> GenerateXmlReport(ArtifactsProvider mxpProvider)
        {
            // Produces a single entry named "Summary.xml" and uses none of the PDF settings.
            return new Dictionary<string, byte[]> {{"Summary.xml", mxpProvider.GetSummary()}};
        }

        private ArtifactsProvider GetArtifacts()
        {
            // Must come before the next line, which reads the MXP settings from this object for
            // the current reportMode.
            pdfSettings = new ReportSettings(olmDataList); 
            var ownArtifacts = new ArtifactsAggregator(new IolmFileBuilder(olmDataList, thresholdsValidator, pdfSettings.MxpSettings(reportMode).AsDictionary(), filenameList));
            var artifactsProvider = new ArtifactsProvider(ownArtifacts.Artifacts);
            // The aggregator is disposed once its Artifacts have been handed to the new provider,
            // and the caller owns the provider that is returned.
            ownArtifacts.Dispose();
            return artifactsProvider;
        }

        /// <summary>
        /// Get report file.
        /// </summary>
        /// <param name="reportFiles">List of report files.</param>
        /// <returns>Report file.</returns>
        internal byte[] GetReportArray(Dictionary<string, byte[]> reportFiles)
        {
            if (reportFileType == ReportFileType.PDF)
            {
                return GetReportArray(reportFiles, ".pdf");
            }
            else if (reportFileType == ReportFileType.XML)
            {
                return GetReportArray(reportFiles, ".xml");
            }
            // Any other file type gives null, the same result as a dictionary with no file of the
            // matching extension.
            return null;
        }

        private static byte[] GetReportArray(Dictionary<string, byte[]> reportFiles, string reportExtension)
        {
            // Returns the first value whose key ends with the extension, in dictionary enumeration
            // order, or null when none matches.
            return reportFiles.
                Where(reportFile => reportFile.Key.EndsWith(reportExtension)).
                Select(reportFile => reportFile.Value).
                FirstOrDefault();
        }

        public static void Save(byte[] reportFile, string reportFilename)
        {
            //Creates the report destination directory if it doesn't exists.
            string reportDir = new FileInfo(reportFilename).DirectoryName;

            // FileInfo.DirectoryName is null for a root path, and in that case nothing is written.
            if (reportDir == null)
            {
                throw new InvalidOperationException();
            }

            try
            {
                if (!Directory.Exists(reportDir))
                {
                    Directory.CreateDirectory(reportDir);
                }
                // From here on reportDir holds a temporary file path: a GUID name in the
                // destination directory, so the later move stays within one directory.
                reportDir = Path.Combine(reportDir, Guid.NewGuid().ToString());
                using (var reportStream = new MemoryStream(reportFile))
                {
                    FileStream fileStream = null;
                    try
                    {
                        fileStream = new FileStream(reportDir, FileMode.Create);
                        using (var bw = new BinaryWriter(fileStream))
                        {
                            // The local is cleared before writing, so the finally block disposes
                            // the stream only if the BinaryWriter was never created.
                            fileStream = null; // since the binarywriter Dispose the fileStream, we must set it to null, in order not to call Dispose twice
                            bw.Write(reportStream.ToArray());
                        }
                    }
                    finally
                    {
                        if (fileStream != null)
                        {
                            fileStream.Dispose();
                        }
                    }
                }
                // File.Move fails if the target exists, so any old report is deleted first, and a
                // missing file is not an error for File.Delete.
                File.Delete(reportFilename);
                File.Move(reportDir, reportFilename);
            }
            finally
            {
                // After a successful move the temporary file no longer exists, and File.Delete
                // ignores missing files; after a failure this removes the partial temporary file.
                File.Delete(reportDir);
            }
           
        }

        private void ValidateCustomLogo(IolmMetadata metadata)
        {
            var service = Context.Get<ISoftwareProductService>();
            var product = service.GetFirstProduct();

            // Without a product or its manufacturer, the logo in the metadata is left as it was.
            if (product == null || product.Manufacturer == null)
            {
                return;
            }

            var ralsanexManufacturer = service.GetDefaultManufacturer();

            if (!VerifyManufacturersIDAreTheSame(product, ralsanexManufacturer))
            {
                // The logo is replaced only when the product's manufacturer ID differs from the
                // default manufacturer's ID.
                metadata.CustomerLogo = "noLogo";
            }
        }

        private bool VerifyManufacturersIDAreTheSame(SoftwareProduct product, Manufacturer defaultManufacturer)
        {
            if (product == null || product.Manufacturer == null)
            {
                return false;
            }

            string productManufacturerId = product.Manufacturer.Id.ToString();
            string defaultManufacturerId = defaultManufacturer.Id.ToString();

            // IDs are compared as strings with an ordinal, case-sensitive comparison, so "A1" and
            // "a1" count as different.
            return String.CompareOrdinal(productManufacturerId, defaultManufacturerId) == 0;
        }

        public Dictionary<string, byte[]> GenerateReportJobOlm()
        {
            using (var mxpProvider = GetJobOlmArtifacts())
            {
                return GenerateJobOlmPdfReport(mxpProvider);
            }
        }

        public Dictionary<string, byte[]> GenerateJobOlmPdfReport(ArtifactsProvider mxpProvider)
        {
            BenchmarkUtil.Start("Produce MXP");

            // Uses pdfSettings from GetJobOlmArtifacts, and unlike the OLM path it applies no logo
            // check and no Trace.png detection.
            var iolmReportBuilder = new IolmReportBuilder(pdfSettings.JobOlmSettings(), new FoNetGenerator());

            BenchmarkUtil.Stop("Produce MXP");

            BenchmarkUtil.Start("Produce PDF Report");
            string exception;
            var reportFiles = ((ReportBuilder)iolmReportBuilder).ProduceReport(mxpProvider, out exception);
            BenchmarkUtil.Stop("Produce PDF Report");

            if (!string.IsNullOrEmpty(exception))
            {
                throw new Exception(exception);
            }

            return reportFiles;
        }

        private ArtifactsProvider GetJobOlmArtifacts()
        {
            // Built without OLM data, because the JobOLM path takes its input from bidirJob
            // instead.
            pdfSettings = new ReportSettings(null);
            // The job is passed to the file builder as a JSON string, with no thresholds validator
            // and no file name list.
            var ownArtifacts = new ArtifactsAggregator(new IolmFileBuilder(OlmStorage.Json.SaveToString(bidirJob), pdfSettings.GetMxpJobOlmSettings().AsDictionary(), null));
            var artifactsProvider = new ArtifactsProvider(ownArtifacts.Artifacts);
            ownArtifacts.Dispose();
            return artifactsProvider;
        }
    }
}
