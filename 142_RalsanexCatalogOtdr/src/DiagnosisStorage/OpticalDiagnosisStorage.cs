/*
 * Stores connector test results and reports per module under a folder in local application data,
 * built from resource strings and the module serial number. SaveTestResult writes each result as
 * an XML ConnectorCheckerReport whose file name holds a Unix timestamp and the port mode text.
 * LoadLastTestResult finds the newest of these by sorting the names and matching that mode text.
 * SaveTestReport keeps only the latest raw report bytes in a fixed zip file in a Report subfolder.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Ralsanex.Catalog.Otdr.Models;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Otdr.Instrument.FF.Models;


namespace Ralsanex.Catalog.Otdr.DiagnosisStorage
{
    public static class OpticalDiagnosisStorage
    {
        private const string TEST_RESULT_EXTENSION = ".testresult";
        private const string UNDERSCORE_CHARACTER = "_";
        private const string LastReportFileName = "LastReport.zip";

        public static ConnectorCheckerReport LoadLastTestResult(PortMode portMode, string currentModuleSerialNumber)
        {
            if (string.IsNullOrEmpty(currentModuleSerialNumber))
            { return null; }

            string testsResultsFolderPath = GetTestsResultsFolderPath(currentModuleSerialNumber);

            if (!Directory.Exists(testsResultsFolderPath))
            { return null; }

            // Directory.GetFiles lists top-level files only, so the Report subfolder is skipped.
            // Names start with the timestamp, so a descending string sort puts the newest first,
            // as long as the timestamps have the same number of digits.
            var resultsFiles = Directory.GetFiles(testsResultsFolderPath).OrderByDescending(f => f);

            string lastResultFile = string.Empty;

            // Any mode other than MultiMode is matched with the single-mode text, the same choice
            // SaveTestResult makes when it names the file. Contains checks the whole path, not
            // just the file name.
            if (portMode == PortMode.MultiMode)
            {
                lastResultFile = resultsFiles.FirstOrDefault(f => f.Contains(Resources.PORT_MULTIMODE));
            }
            else
            {
                lastResultFile = resultsFiles.FirstOrDefault(f => f.Contains(Resources.PORT_SINGLEMODE_DARK));
            }

            // FirstOrDefault gives null when no file matches, even though the variable started as
            // an empty string.
            if (lastResultFile == null)
            {
                return null;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(ConnectorCheckerReport));

            // The stream is closed even if Deserialize throws.
            FileStream fileStream = new FileStream(lastResultFile, FileMode.Open);

            ConnectorCheckerReport report;
            try
            {
                report = (ConnectorCheckerReport)serializer.Deserialize(fileStream);
            }
            finally
            {
                fileStream.Close();
            }

            return report;
        }

        public static void SaveTestResult(SelfTestConnectorLossReport report, PortMode portMode, string currentModuleSerialNumber)
        {
            if (report == null)
            { return; }

            string testsResultsFolderPath = GetTestsResultsFolderPath(currentModuleSerialNumber);

            if (!Directory.Exists(testsResultsFolderPath))
            {
                Directory.CreateDirectory(testsResultsFolderPath);
            }

            // Whole seconds since the Unix epoch in UTC, cast to int. A report 100 seconds after
            // the epoch gives "100_" plus the mode text plus ".testresult".
            int unixTimestamp = (int)(report.ReportDate.ToUniversalTime().Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
            string portModeString = portMode == PortMode.MultiMode ? Resources.PORT_MULTIMODE : Resources.PORT_SINGLEMODE_DARK;

            string fileName = unixTimestamp.ToString() + UNDERSCORE_CHARACTER + portModeString + TEST_RESULT_EXTENSION;

            // The StreamWriter replaces any existing file. Two reports in the same second and port
            // mode therefore leave only the later one.
            TextWriter textWriter = new StreamWriter(Path.Combine(testsResultsFolderPath, fileName));

            XmlSerializer serializer = new XmlSerializer(typeof(ConnectorCheckerReport));

            // Only these fields are copied into the stored record. The saved Mode matches the text
            // in the file name.
            var resultToSave = new ConnectorCheckerReport
            {
                Mode = portModeString,
                StarRatingPercentage = report.StarRatingPercentage,
                ReportDateTime = report.ReportDate,
                Loss = report.Loss,
                Reflectance = report.Reflectance,
                DiagnosticMessage = report.DiagnosticMessage
            };

            serializer.Serialize(textWriter, resultToSave);
            textWriter.Close();
        }


        public static void SaveTestReport(SelfTestConnectorLossReport report, string currentModuleSerialNumber)
        {
            if (report == null)
            { return; }

            string testReportFolderPath = GetTestsReportFolderPath(currentModuleSerialNumber);
            // The directory is created even when no report bytes end up being written.
            Directory.CreateDirectory(testReportFolderPath);

            string reportFilePath = Path.Combine(testReportFolderPath, LastReportFileName);

            if (report.SavedReport != null)
            {
                // FileMode.Create truncates any earlier LastReport.zip, so only the most recent
                // report is kept.
                using (FileStream f = new FileStream(reportFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                {
                    f.Write(report.SavedReport, 0, report.SavedReport.Length);
                }
            }
        }

        private static string GetTestsResultsFolderPath(string currentModuleSerialNumber)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                Resources.INVARIANT_RALSANEX,
                                Resources.INVARIANT_OTDR,
                                currentModuleSerialNumber);
        }

        /// <summary>
        /// This is the "Report" subfolder of the results folder that GetTestsResultsFolderPath
        /// builds.
        /// </summary>
        private static string GetTestsReportFolderPath(string currentModuleSerialNumber)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                Resources.INVARIANT_RALSANEX,
                                Resources.INVARIANT_OTDR,
                                currentModuleSerialNumber + "\\Report");
        }
    }
}
