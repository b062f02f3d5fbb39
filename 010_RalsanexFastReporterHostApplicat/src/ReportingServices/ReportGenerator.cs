/*
 * Builds a Crystal Reports document from a template and the selected measurements, and exports it
 * to disk when a path is given. GetReport checks the per-template limits, loads the template and
 * collects the table names of the report and its subreports into tableList. It compares those
 * names and the FillAlways formula with PreviousTableList to decide BuildDataSet. It then clears
 * the shared ReportDataSet, lets each plugin's reporting service update formulas and fill the
 * dataset, sorts wavelength rows, binds the data and writes host formula fields. tableList and
 * reportSettings are instance state set inside GetReport and read by the private helpers, so those
 * helpers depend on GetReport having run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using FastReporter.BL.HelperClasses;
using FastReporter.BL.ReportingService;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.ReportingServices.Settings;
using Ralsanex.FastReporter.HostApplication.ReportingServices.ViewModel;
using ReportSettings = Ralsanex.FastReporter.HostApplication.ReportingServices.Settings.ReportSettings;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices
{
    /// <summary>
    /// Encapuslates all the logic of generating crystal report reading data from Pluggable libraries
    /// </summary>
    class ReportGenerator
    {
        #region Variable Declaration
        //Used only in case of report type file
        private readonly List<string> tableList = new List<string>();
        /// <summary>
        /// Stores the export file path to be saved to.
        /// </summary>
        private string exportFilePath = string.Empty;
        #endregion


        #region Public Variables
        /// <summary>
        /// use to keep track of the table loaded in last report generation in case of more than one data file
        /// </summary>
        public List<string> PreviousTableList { get; set; } = new List<string>();

        /// <summary>
        /// Specifies whether data table need to be created or not
        /// </summary>
        public bool BuildDataSet { get; set; }

        /// <summary>
        /// Contains report specific settings
        /// </summary>
        private ReportSettings reportSettings;

        #endregion

        #region Public Methods
        /// <summary>
        /// This method converts the List to CrystalReport
        /// </summary>
        /// <param name="reportTemplatePath"></param>
        /// <param name="measurements"></param>
        /// <param name="exportFilePath"></param>
        /// <returns>returns whether Report is Generated successfully or not</returns>
        public bool GenerateReport(string reportTemplatePath, List<IMeasurement> measurements, string exportFilePath)
        {
            // Returns true only when GetReport produced a document. That document is closed and
            // disposed here, so this overload suits callers who only need the export to
            // exportFilePath.
            bool reportGenerated = false;
            var rdoc = GetReport(reportTemplatePath, measurements, exportFilePath);
            if (rdoc != null)
            {
                rdoc.Close();
                rdoc.Dispose();
                reportGenerated = true;
            }

            return reportGenerated;
        }

        /// <summary>
        /// This method converts the List to CrystalReport
        /// </summary>
        /// <param name="reportTemplatePath"></param>
        /// <param name="measurements"></param>
        /// <param name="exportFilePath"></param>
        /// <returns>returns the generated  report document</returns>
        public ReportDocument GetReport(string reportTemplatePath, List<IMeasurement> measurements, string exportFilePath)
        {
            // Lets the message loop handle pending UI events before the long synchronous
            // generation blocks the thread.
            Application.DoEvents();
            ReportDocument rdoc = null;
            // When a plugin reports a template over its limit, nothing is loaded and null is
            // returned; that check only happens above 70 measurements.
            if (IsCrystalReportGenerationAllowed(measurements))
            {
                // The activity bar is closed and disposed in the finally block, so it also goes
                // away on the early null return and on any exception that escapes.
                ActivityBar bar = new ActivityBar(Resources.ActivityBarMessage);
                try
                {
                    FastReporterHaServices haServices = FastReporterHaServices.CreateInstance();

                    var reportDataSetInstance = ReportDataSet.Instance;
                    // reportSettings supplies the export file type used below and the folder and
                    // extension that GetFileName reads later.
                    reportSettings = haServices.GetService<ReportSettings>();

                    // A null document means the template failed to load, because
                    // CreateReportDocument swallows load errors.
                    rdoc = CreateReportDocument(reportTemplatePath);
                    if (rdoc != null)
                    {
                        // tableList is cleared first because GetTableList only appends; otherwise
                        // names from the previous call would carry over. Names are then gathered
                        // from the main report and from each subreport, without duplicates.
                        tableList.Clear();
                        GetTableList(rdoc);
                        foreach (ReportDocument subreport in rdoc.Subreports)
                        {
                            GetTableList(subreport);
                        }
                        //Get fill always value
                        var fillAlways = GetFillAlwaysFormulaValue(rdoc);

                        // BuildDataSet becomes true when the report uses more tables than last
                        // time, uses a table missing from PreviousTableList, or FillAlways is
                        // true. Example: previous {A,B} and current {A,C} have equal counts, but C
                        // is missing, so it is set. This method only ever sets it to true, never
                        // back to false.
                        if ((tableList.Count > PreviousTableList.Count) || fillAlways)
                        {
                            BuildDataSet = true;
                        }
                        else
                        {
                            tableList.ForEach(tableName =>
                           {
                               if (!PreviousTableList.Contains(tableName))
                               {
                                   BuildDataSet = true;
                               }
                           });
                        }
                    }
                    else
                    {
                        // This early return still runs the finally block that closes the activity
                        // bar.
                        return null;
                    }
                    // Constraints are switched off while all rows of the shared dataset are
                    // cleared, then switched back on; with every table empty, re-enabling has no
                    // rows to reject.
                    reportDataSetInstance.CurrentDataSet.EnforceConstraints = false;
                    reportDataSetInstance.CurrentDataSet.Clear();
                    reportDataSetInstance.CurrentDataSet.EnforceConstraints = true;
                    // dataSet is the singleton's dataset, so every plugin fills the same instance,
                    // and it keeps its rows after this call unless an export clears it.
                    var dataSet = reportDataSetInstance.CurrentDataSet;

                    //Handling MatchId
                    if (tableList.Contains("MatchIDList"))
                    {
                        // MatchIDList is filled from the MatchedMeasurements table and the
                        // measurements before any plugin runs, so plugin data can be built
                        // alongside it.
                        DataPool.FillMatchIdListTable(dataSet.Tables["MatchIDList"], dataSet.Tables["MatchedMeasurements"], measurements);
                    }

                    //get plugin service list 
                    var plugInList = ExportExcelReport.GetPlugServices(measurements);

                    // For reports that use OLMReportStandardTrace, plugins whose
                    // SupportedMeasurementCombination contains "iOLM" run first. The others then
                    // run in their original list order.
                    if (tableList.Contains("OLMReportStandardTrace"))
                    {
                        var backupReportingServices = new List<IUiPlugService>();
                        // An OutOfMemoryException from any plugin stops every remaining plugin in
                        // both loops, and generation continues with whatever was already filled.
                        try
                        {
                            foreach (IUiPlugService plugServices in plugInList)
                            {
                                if (plugServices.SupportedMeasurementCombination.Contains("iOLM"))
                                {
                                    // Each plugin updates the formulas on the main document before
                                    // adding its rows, and every plugin receives the same
                                    // measurements, dataset and table list.
                                    plugServices.ReportingServices.UpdateFormulas(rdoc);
                                    plugServices.ReportingServices.BuildReportDataBase(measurements, dataSet, tableList);
                                }
                                else
                                {
                                    backupReportingServices.Add(plugServices);
                                }
                            }

                            foreach (var backupReportingService in backupReportingServices)
                            {
                                backupReportingService.ReportingServices.UpdateFormulas(rdoc);
                                backupReportingService.ReportingServices.BuildReportDataBase(measurements, dataSet, tableList);
                            }
                        }
                        catch (OutOfMemoryException)
                        {
                            // We may have reached a memory limit with some reporting structures but
                            // not all (so we cannot throw the outer exception).  Attempt to continue.
                        }
                    }
                    else
                    {
                        // Every plugin runs in list order. No memory catch exists on this path, so
                        // an OutOfMemoryException here leaves the method after the activity bar is
                        // closed.
                        foreach (IUiPlugService plugServices in plugInList)
                        {
                            plugServices.ReportingServices.UpdateFormulas(rdoc);
                            plugServices.ReportingServices.BuildReportDataBase(measurements, dataSet, tableList);
                        }
                    }

                    // Sorting runs before binding so the report sees the wavelength rows in sorted
                    // order.
                    SortWavelengths(dataSet);
                    try
                    {
                        if (dataSet != null)
                        {
                            // Binds the dataset to the main document, then writes host formula
                            // fields into the main report and each subreport.
                            SetReportDataSource(rdoc, dataSet);
                        }
                        else
                        {
                            rdoc = null;
                        }

                        // Export happens only when a path is given, and the shared dataset is
                        // cleared only after a successful export. Without a path the returned
                        // document stays bound to the filled dataset.
                        if (!string.IsNullOrEmpty(exportFilePath))
                        {
                            rdoc.ExportToDisk(reportSettings.ExportFileType, exportFilePath);
                            reportDataSetInstance.CurrentDataSet.Clear();
                        }
                    }
                    catch (OutOfMemoryException)
                    {
                        // Compacts the large object heap on the next full collection, then
                        // collects straight away to recover after a failed bind or export. When an
                        // export was requested the document is released and null is returned;
                        // otherwise the document is still returned to the caller.
                        if (!string.IsNullOrEmpty(exportFilePath) && rdoc != null)
                        {
                            rdoc.Close();
                            rdoc.Dispose();
                            rdoc = null;
                        }
                        GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                        GC.Collect();
                        // The user is told about the memory failure only after the collection has
                        // run.
                        System.Windows.Forms.MessageBox.Show(Resources.OutOfMemmoryMessage);
                    }
                    // Persists the application's user settings. This line is reached after a
                    // successful export and also after a handled memory failure.
                    Properties.Settings.Default.Save();
                }
                finally
                {
                    // Cleanup sits in finally so the bar is released on every exit from the try
                    // block.
                    if (bar != null)
                    {
                        bar.Close();
                        bar.Dispose();
                    }
                }
            }
            // Returns null when generation is blocked, the template fails to load, or a memory
            // failure hits during export; otherwise it returns the document, which the caller then
            // owns and must close and dispose.
            return rdoc;
        }


        /// <summary>
        /// Asks plugins for over-limit templates only when more than 70 measurements are selected;
        /// at 70 or fewer, generation is always allowed. Each plugin may add entries to the shared
        /// dictionary. Any entry blocks generation, and each entry gets its own message box built
        /// from its key and value.
        /// </summary>
        private static bool IsCrystalReportGenerationAllowed(List<IMeasurement> selectedMeasurements)
        {
            bool isGenerationAllowed = true;
            var plugInList = ExportExcelReport.GetPlugServices(selectedMeasurements);
            if (selectedMeasurements.Count > 70)
            {
                Dictionary<string, short> reportTemplate = new Dictionary<string, short>();
                foreach (var plugServices in plugInList)
                {
                    (plugServices as IUiPlugService).ReportingServices.SelectedCountExceedsLimit(reportTemplate);
                }

                if (reportTemplate.Count > 0)
                {
                    isGenerationAllowed = false;
                    foreach (var reportTemp in reportTemplate)
                    {
                        MessageBox.Show(string.Format(Resources.Message_ExceedsReportCount, reportTemp.Key, reportTemp.Value),
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            return isGenerationAllowed;
        }

        /// <summary>
        /// Joins the distinct measurement types in first-seen order with commas. Example: types A,
        /// B, A give "A,B"; an empty list gives an empty string.
        /// </summary>
        private string GetSelectType(List<IMeasurement> fileMeasurements)
        {
            string measurementType = string.Empty;
            List<string> type = new List<string>();
            foreach (IMeasurement measurement in fileMeasurements)
            {
                if (!type.Contains(measurement.MeasurementType))
                {
                    type.Add(measurement.MeasurementType);
                }
            }

            foreach (string s in type)
            {
                // Only the first type is appended without a leading comma; every later one is
                // prefixed with ",".
                if (measurementType == string.Empty)
                {
                    measurementType += s;
                }
                else
                {
                    measurementType = measurementType + "," + s;
                }
            }
            return measurementType;
        }

        /// <summary>
        /// Collects the measurements one matched row refers to. Each non-empty cell names an opened
        /// file, optionally with a "&lt;n&gt;" suffix. If that file is among the selected files,
        /// its selected measurements from LinkedMeasurements[n + 1] are added. Example:
        /// "file&lt;2&gt;" reads list 3 of "file".
        /// </summary>
        private List<IMeasurement> GetMeasurementsForIdentifier(DataRow matchedMeasurementRow)
        {
            FastReporterHaServices haServices = FastReporterHaServices.CreateInstance();
            var ims = haServices.GetService<IMeasurementWindowServices>();
            var iFs = haServices.GetService<IFileWindowServices>();
            var imatch = haServices.GetService<IMatchedWindow>();
            List<IMeasurement> measurements = new List<IMeasurement>();
            // Columns come from the matched-window table while the cells come from the passed row,
            // so the row must belong to a table with the same columns.
            foreach (DataColumn columnHeader in imatch.MatchedMeasurements.Columns)
            {
                if (matchedMeasurementRow[columnHeader].ToString() != string.Empty)
                {
                    string fileNameKey = matchedMeasurementRow[columnHeader].ToString();
                    int matchIndex;
                    fileNameKey = GetMatchFilename(fileNameKey, out matchIndex);

                    if (DataPool.OpenedFileList.ContainsKey(fileNameKey))
                    {
                        var file = DataPool.OpenedFileList[fileNameKey];
                        if (iFs.SelectedFiles.Contains(file))
                        {
                            // Without a suffix, matchIndex is -1, so list 0 is used; a suffix that
                            // isn't a number gives 0 from TryParse, so list 1 is used.
                            foreach (IMeasurement measurement in file.LinkedMeasurements[matchIndex + 1])
                            {
                                if (ims.SelectedMeasurements.Contains(measurement))
                                {
                                    measurements.Add(measurement);
                                }
                            }
                        }
                    }
                }
            }
            return measurements;
        }

        /// <summary>
        /// This method sorts the list based on wavelengths
        /// </summary>
        private void SortWavelengths(DataSet ds)
        {
            // Sorting is gated on MatchIDList being in the report but acts on the WaveLengthList
            // table, which must then exist in the dataset.
            if (tableList.Contains("MatchIDList"))
            {
                //make a copy of the current datatable
                ArrayList wlList = new ArrayList();
                // The copy keeps the rows alive after the original table is cleared. They are
                // re-added by value through ItemArray because a DataRow belongs to only one table.
                DataTable templist = ds.Tables["WaveLengthList"].Copy();

                wlList.AddRange(templist.Rows);
                // Sort the results.
                wlList.Sort(new WaveLengthSorter());

                // The original rows are removed so that re-adding them in WaveLengthSorter order
                // leaves the table sorted.
                ds.Tables["WaveLengthList"].Rows.Clear();

                //insert to original table 
                foreach (DataRow dr in wlList)
                {
                    ds.Tables["WaveLengthList"].Rows.Add(dr.ItemArray);
                }
            }
        }

        /// <summary>
        /// Ignores the incoming value and returns the current local short date and long time joined
        /// by ";", with '/' replaced by '-' and ':' replaced by '.'. Any other separators from the
        /// current culture's patterns are kept unchanged.
        /// </summary>
        private static string GetFileNameWithDatTime(string tempIdentifiers)
        {
            var now = DateTime.Now;
            Regex.Replace(System.Globalization.DateTimeFormatInfo.CurrentInfo.FullDateTimePattern, "(:ss|:s)", "$1.fff");
            var shortDate = now.ToShortDateString();
            var time = now.ToLongTimeString();
            var date = shortDate.Replace('/', '-');
            time = time.Replace(':', '.');
            tempIdentifiers = date + ";" + time;
            return tempIdentifiers;
        }

        /// <summary>
        /// Builds ExportFilePath + directory separator + tempIdentifiers + (subfile when isSubFile)
        /// + the extension of reportSettings.FileName. It stores the result in the exportFilePath
        /// field and returns it. reportSettings must already be set by GetReport.
        /// </summary>
        private string GetFileName(string p, bool isSubFile, bool isSubTimeFile, string subfile, string subTimefile, string tempIdentifiers)
        {
            string ext = string.Empty;
            string onlyexten = Path.GetExtension(reportSettings.FileName);
            ext = tempIdentifiers;
            if (isSubFile)
            {
                this.exportFilePath = reportSettings.ExportFilePath + Path.DirectorySeparatorChar + ext + subfile + onlyexten;
            }
            else
            {
                this.exportFilePath = reportSettings.ExportFilePath + Path.DirectorySeparatorChar + ext + onlyexten;
            }
            return exportFilePath;
        }

        /// <summary>
        /// This will remove the match file template if its there
        /// </summary>
        /// <param name="matchFileName"></param>
        private string GetMatchFilename(string matchFileName, out int index)
        {
            // -1 signals that the name carries no "<n>" suffix.
            index = -1;
            //check if name contains <>
            if (matchFileName.Contains("<"))
            {
                //get the index to remove from the filename
                var indexToRemove = matchFileName.IndexOf('<');
                //store the remaining text
                var containingText = matchFileName.Substring(indexToRemove);

                //Get the index for matched file
                int.TryParse(containingText.Replace("<", string.Empty).Replace(">", string.Empty), out index);

                // Everything from the first '<' to the end is removed, including text after '>'.
                // Example: "name<3>x" leaves "name", and the index comes from "3x", which fails to
                // parse, so the index is 0.
                int count = containingText.Length;
                matchFileName = matchFileName.Remove(indexToRemove, count);
            }

            return matchFileName;
        }

        /// <summary>
        /// Gets the FillAlways formula value by checking the entire report , loads subreport also
        /// </summary>
        /// <param name="rdoc"></param>
        /// <returns></returns>
        private bool GetFillAlwaysFormulaValue(ReportDocument rdoc)
        {
            // Reads only this document's own formula fields; subreports are not searched. The
            // match on "true" ignores case but not surrounding spaces.
            bool fillAlways = false;
            //set formula fields value;

            if (rdoc.DataDefinition.FormulaFields != null)
            {
                if (rdoc.DataDefinition.FormulaFields.Count > 0)
                {
                    for (int i = 0; i < rdoc.DataDefinition.FormulaFields.Count; i++)
                    {
                        if (rdoc.DataDefinition.FormulaFields[i].FormulaName.Equals("{@FillAlways}"))
                        {
                            if (rdoc.DataDefinition.FormulaFields[i].Text.ToLower() == "true")
                            {
                                fillAlways = true;
                                break;
                            }
                        }
                    }
                }
            }

            return fillAlways;
        }

        /// <summary>
        /// Gets the table list for each document and sub documents
        /// </summary>
        /// <param name="reportDocument"></param>
        private void GetTableList(ReportDocument reportDocument)
        {
            // Appends only; the list is not cleared here, so the caller clears it before scanning
            // a main report and its subreports.
            foreach (Table table in reportDocument.Database.Tables)
            {
                if (!tableList.Contains(table.Name))
                {
                    tableList.Add(table.Name);
                }
            }
        }

        /// <summary>
        /// Creates the report document based on the template specified
        /// </summary>
        /// <param name="reportTemplate"></param>
        /// <returns></returns>
        private ReportDocument CreateReportDocument(string reportTemplate)
        {
            // The null-conditional dispose covers a constructor failure, where the variable is
            // still null; a Load failure disposes the created document.
            ReportDocument reportDocument = null;
            try
            {
                reportDocument = new ReportDocument();
                // Any load failure is swallowed. The document is then released and null is
                // returned, so the rdoc null check in GetReport catches this.
                reportDocument.Load(reportTemplate);
            }
            catch (Exception)
            {
                reportDocument?.Dispose();
                reportDocument = null;
            }

            return reportDocument;
        }

        /// <summary>
        /// The dataset is set only on the main document, while formula fields are written on the
        /// main document and on each subreport.
        /// </summary>
        private void SetReportDataSource(ReportDocument reportDocument, DataSet ds)
        {
            reportDocument.SetDataSource(ds);
            SetFormulaFields(reportDocument);

            if (reportDocument.Subreports != null)
            {
                if (reportDocument.Subreports.Count > 0)
                {
                    for (int i = 0; i < reportDocument.Subreports.Count; i++)
                    {
                        SetFormulaFields(reportDocument.Subreports[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the application settings on every call, so once per document and once per
        /// subreport. The cast throws InvalidCastException if the registered IApplicationSetting is
        /// not an ApplicationSetting.
        /// </summary>
        private void SetFormulaFields(ReportDocument rdoc)
        {
            //get the application settings from the user 
            FastReporterHaServices haServices = FastReporterHaServices.CreateInstance();
            ApplicationSetting appSetting = (ApplicationSetting)haServices.GetService<IApplicationSetting>();

            //set formula fields value;

            if (rdoc.DataDefinition.FormulaFields != null)
            {
                if (rdoc.DataDefinition.FormulaFields.Count > 0)
                {
                    for (int i = 0; i < rdoc.DataDefinition.FormulaFields.Count; i++)
                    {
                        if (rdoc.DataDefinition.FormulaFields[i].FormulaName.Equals("{@DisplayStar}"))
                        {
                            // DisplayStar receives "1" when visual clues are shown and "0"
                            // otherwise.
                            if (appSetting.ShowVisualClue)
                            {
                                rdoc.DataDefinition.FormulaFields[i].Text = "1";
                            }
                            else
                            {
                                rdoc.DataDefinition.FormulaFields[i].Text = "0";
                            }

                        }
                        else if (rdoc.DataDefinition.FormulaFields[i].FormulaName.Equals("{@DistanceUnit}"))
                        {
                            // The text is wrapped in quotes so the formula is a string literal,
                            // for example "km". A unit outside these five leaves the template's
                            // formula text unchanged.
                            if ((int)appSetting.DistanceUnit == (int)DistanceUnits.km)
                            {
                                rdoc.DataDefinition.FormulaFields[i].Text = "\"" + "km" + "\"";
                            }
                            if ((int)appSetting.DistanceUnit == (int)DistanceUnits.m)
                            {
                                rdoc.DataDefinition.FormulaFields[i].Text = "\"" + "m" + "\"";
                            }
                            if ((int)appSetting.DistanceUnit == (int)DistanceUnits.mi)
                            {
                                rdoc.DataDefinition.FormulaFields[i].Text = "\"" + "mi" + "\"";
                            }
                            if ((int)appSetting.DistanceUnit == (int)DistanceUnits.ft)
                            {
                                rdoc.DataDefinition.FormulaFields[i].Text = "\"" + "ft" + "\"";
                            }
                            if ((int)appSetting.DistanceUnit == (int)DistanceUnits.kft)
                            {
                                rdoc.DataDefinition.FormulaFields[i].Text = "\"" + "kft" + "\"";
                            }
                        }
                        else if (rdoc.DataDefinition.FormulaFields[i].FormulaName.Equals("{@DecimalSeparator}"))
                        {
                            // Uses the calling thread's culture, so the formula becomes "," under
                            // cultures with a comma decimal separator.
                            rdoc.DataDefinition.FormulaFields[i].Text = "\"" + Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + "\"";
                        }
                    }
                }
            }
        }
        #endregion
    }
}
