/*
 * Keeps connector self-test results on disk, per module serial number, under the local application
 * data folder. Each result is saved as an XML ConnectorCheckerReport named by its Unix time and
 * port mode, and the newest file for a mode is read back. A report's raw bytes go to one fixed zip
 * file in a Report subfolder. Save and load build their paths with the same private helpers, so
 * they meet only when given the same serial number.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Ralsanex.Catalog.Otdr.Models;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Otdr.Value;
using Ralsanex.Otdr.Instrument.FF.Models;

namespace Ralsanex.Catalog.Otdr.DiagnosisStorage
{
  public static class OpticalDiagnosisStorage
  {
    private const string TEST_RESULT_EXTENSION = ".testresult";
    private const string UNDERSCORE_CHARACTER = "_";

    private const string LastReportFileName = "LastReport.zip";


    /// <summary>
    /// Returns null without throwing when the serial number is null or empty, when the folder is
    /// missing, or when no file path contains the mode text.
    /// </summary>
    public static ConnectorCheckerReport LoadLastTestResult(PortMode portMode, string currentModuleSerialNumber)
    {
      if (string.IsNullOrEmpty(currentModuleSerialNumber))
      {
        return null;
      }

      var testsResultsFolderPath = GetTestsResultsFolderPath(currentModuleSerialNumber);
      if (!Directory.Exists(testsResultsFolderPath))
      {
        return null;
      }

      // File names start with seconds since 1970, so sorting the paths in descending order puts
      // the newest result first while the timestamps have the same digit count. Example:
      // 1700000100_x sorts before 1700000000_x. GetFiles lists only the top level of the folder.
      var resultFileName = Directory.GetFiles(testsResultsFolderPath).OrderByDescending(f => f);

      var lastResultFileName = string.Empty;

      // Any port mode other than MultiMode is looked up as single-mode dark, which matches the
      // naming used by SaveTestResult.
      if (portMode == PortMode.MultiMode)
        lastResultFileName = resultFileName.FirstOrDefault(f => f.Contains(Resources.PORT_MULTIMODE));
      else
        lastResultFileName = resultFileName.FirstOrDefault(f => f.Contains(Resources.PORT_SINGLEMODE_DARK));

      if (lastResultFileName == null)
        return null;

      var reader = new XmlSerializer(typeof(ConnectorCheckerReport));
      // The stream is closed even if deserialization throws.
      ConnectorCheckerReport loaded;
      using (var file = new FileStream(lastResultFileName, FileMode.Open))
      {
        loaded = (ConnectorCheckerReport)reader.Deserialize(file);
      }

      return loaded;
    }

    public static void SaveTestResult(SelfTestConnectorLossReport report, PortMode portMode, string currentModuleSerialNumber)
    {
      if (report == null)
      {
        return;
      }

      var testsResultsFolderPath = GetTestsResultsFolderPath(currentModuleSerialNumber);

      if (!Directory.Exists(testsResultsFolderPath))
      {
        Directory.CreateDirectory(testsResultsFolderPath);
      }

      // Seconds since the Unix epoch in UTC, truncated to int. Two results of the same mode saved
      // within one second get the same name, and the later one replaces the earlier.
      var timeStamp = (int)(report.ReportDate.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds;

      var mode = portMode == PortMode.MultiMode ? Resources.PORT_MULTIMODE : Resources.PORT_SINGLEMODE_DARK;

      var fileName = timeStamp + UNDERSCORE_CHARACTER + mode + TEST_RESULT_EXTENSION;

      // StreamWriter on a path creates the file or overwrites an existing one.
      TextWriter txtWriter = new StreamWriter(Path.Combine(testsResultsFolderPath, fileName));

      var xmlSer = new XmlSerializer(typeof(ConnectorCheckerReport));

      // Copies only the report fields into the serializable ConnectorCheckerReport, the same type
      // LoadLastTestResult deserializes.
      var toSave = new ConnectorCheckerReport()
      {
        Mode = mode,
        StarRatingPercentage = report.StarRatingPercentage,
        ReportDateTime = report.ReportDate,
        Loss = (double)report.Loss,
        Reflectance = (double)report.Reflectance,
        DiagnosticMessage = report.DiagnosticMessage
      };

      xmlSer.Serialize(txtWriter, toSave);

      txtWriter.Close();
    }

    public static void SaveTestReport(SelfTestConnectorLossReport report, string currentModuleSerialNumber)
    {
      if (report == null)
      {
        return;
      }

      var testsReportFolderPath = GetTestsReportFolderPath(currentModuleSerialNumber);
      // CreateDirectory does nothing when the folder already exists, so no existence check is
      // needed here.
      Directory.CreateDirectory(testsReportFolderPath);
      var pathfile = Path.Combine(testsReportFolderPath, LastReportFileName);

      // FileMode.Create truncates any earlier LastReport.zip, so only the latest report is kept.
      // When there are no saved bytes, nothing is written and any old file stays.
      if (report.SavedReport != null)
        using (var fileToSave = new FileStream(pathfile, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
          fileToSave.Write(report.SavedReport, 0, report.SavedReport.Length);
    }

    private static string GetTestsResultsFolderPath(string currentModuleSerialNumber)
    {
      return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        Resources.INVARIANT_RALSANEX, Resources.INVARIANT_OTDR, currentModuleSerialNumber);
    }

    private static string GetTestsReportFolderPath(string currentModuleSerialNumber)
    {
      return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        Resources.INVARIANT_RALSANEX, Resources.INVARIANT_OTDR, currentModuleSerialNumber + "\\Report");
    }
  }
}
