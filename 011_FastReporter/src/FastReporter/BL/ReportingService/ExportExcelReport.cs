/*
 * Builds Excel reports by copying a workbook template to the destination, filling the template's
 * DataSets with measurement data, and handing them back to the Excel service for export.
 * ExportExcelReport has three entry points: ValidateReportTemplate checks a template, Export fills
 * either a named-template (NS) report or a dynamic report, and ExportJobComplianceReport fills the
 * built-in job compliance workbook. All three take a snapshot of running EXCEL process ids first,
 * and in their finally blocks release the service's Excel objects and kill any EXCEL process that
 * started after the snapshot. Dynamic filling runs on a background task started once the modal
 * progress bar is shown. That task asks the plug services selected from the measurement types to
 * preprocess the data and fill their parts of each DataSet.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Threading;
using System.Threading.Tasks;
using Ralsanex.FastReporter.AsposeReports;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using FastReporter.BL.PlugOperations;
using FastReporter.BL.Properties;
using FastReporter.BL.ReportingServices;
using FastReporter.BL.Repository;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

#endregion

namespace FastReporter.BL.ReportingService
{
	/// <summary>
	/// Static helpers with no instance state. Each call gets the Excel service from
	/// ExportExcelReports.GetInstance(), and shared settings are read from or written to services
	/// resolved through FastReporterServicesBase.
	/// </summary>
	public static class ExportExcelReport
	{
		# region Shared Fields

		/// <summary>
		/// OTDR through OFM are table-name prefixes that GetPlugList matches against DataSet table
		/// names. Most are also the plug names it returns, and some are checked against the
		/// used-plug set in RemoveNotSupportedMeasurements.
		/// </summary>
		private const string OTDR = "OTDR";

		private const string CD = "CD";

		private const string PMD = "PMD";

		private const string OLTS = "OLTS";

		private const string POWER_METER = "PowerMeter";
		private const string FIP = "FIP";
		private const string OLM = "iOLM";
		private const string OFM = "OFM";

		// plug name used for both power meter measurement types
		private const string POWER_METER_PLUG_NAME = "OPM,PPM";

		#endregion

		#region Public Methods

		/// <summary>
		/// Validates whether the received report is valid or not.
		/// </summary>
		/// <param name="reportPath">Excel report Path</param>
		/// <param name="isNsReport">Out parameter</param>
		/// <returns>true if the report is valid, otherwise, returns false.</returns>
		public static bool ValidateReportTemplate(string reportPath, out bool isNsReport)
		{
			// Cleared before any work, so every early return and every exception leaves the out
			// value false.
			isNsReport = false;

			var excelApplicationProcessIdList = new List<int>();

			IExcelServices excelServices = ExportExcelReports.GetInstance();

			try
			{
				// Ids of Excel instances already running; the finally block kills only processes
				// that are not in this list.
				excelApplicationProcessIdList.AddRange(Process.GetProcessesByName("EXCEL").Select(proc => proc.Id));

				if (!excelServices.IsValidWorkbook(reportPath))
				{
					return false;
				}

				isNsReport = excelServices.IsNonStandardReport();
				// A non-NS workbook is valid as soon as it opens. An NS workbook also needs a
				// template name, because the NS fill path looks its DataSet up by that name.
				return !isNsReport || !string.IsNullOrEmpty(excelServices.GetTemplateName());
			}
			finally
			{
				excelServices.ReleaseCreatedExcelObjects();

				// Any EXCEL process whose id was not captured above is treated as started by this
				// call and is killed after the COM objects are released.
				foreach (Process excelProcess in Process.GetProcessesByName("EXCEL")
					.Where(process => !excelApplicationProcessIdList.Contains(process.Id)))
				{
					excelProcess.Kill();
				}
			}
		}

		/// <summary>
		/// Generates Excel reports: NS or dynamic.
		/// </summary>
		/// <param name="reportPath"></param>
		/// <param name="destinationPath"></param>
		/// <param name="measurements"></param>
		/// <param name="isNs"></param>
		/// <param name="progressBar"></param>
		/// <param name="showReplaceFileMessage"></param>
		public static void Export(string reportPath, ref string destinationPath,
			List<IMeasurement> measurements, bool isNs, IBaseProgressBar progressBar, Func<string, bool> showReplaceFileMessage)
		{
			// destinationPath is passed by ref because the dynamic path may switch it to a .xlsx
			// sibling, and the caller receives that new path.
			var excelApplicationProcessIdList = new List<int>();
			IExcelServices excelService = ExportExcelReports.GetInstance();

			try
			{
				progressBar.DoEvents();

				excelApplicationProcessIdList.AddRange(Process.GetProcessesByName("EXCEL").Select(proc => proc.Id));

				var excelReport = new FileInfo(reportPath);

				// Overwrites any existing destination file. All later reading and writing uses the
				// copy, so the template itself is left unchanged.
				excelReport.CopyTo(destinationPath, true);

				var cultureName = string.Empty;

				if (!excelService.IsValidWorkbook(destinationPath))
				{
					return;
				}

				var reportConfigurations = FastReporterServicesBase.CreateInstance().GetService<IReportConfigurations>();
				// Copies the template's reporting options into the shared IReportConfigurations
				// service before filling starts, so the values are in place while the data is
				// built.
				SetReportConfigurations(reportConfigurations, excelService);
				var (isDataSetFilled, excelDataSet) = FillReportData(
					ref destinationPath, 
					measurements, 
					isNs, 
					progressBar, 
					showReplaceFileMessage, 
					excelService);

				// Requests a one-time compaction of the large object heap on the next full
				// collection, because filling can allocate large tables and images; the same is
				// done again after export.
				GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
				GC.Collect();
				progressBar.DoEvents();

				// Nothing is written when filling was cancelled, when no template DataSet was
				// found, or when the workbook has no DataSets. The finally block still runs
				// cleanup.
				if (!isDataSetFilled)
				{
					return;
				}

				excelService.Export(excelDataSet, cultureName, progressBar);
				// The plug list is recomputed from the same measurements, so postprocessing
				// reaches the same plugs that preprocessed and filled the data.
				List<IPlugService> plugServices = GetPlugServices(measurements);

				foreach (IPlugService plug in plugServices)
				{
					plug.ExcelReportingServices.ReportPostprocessing();
				}

				GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
				GC.Collect();
			}
			finally
			{
				excelService.ReleaseCreatedExcelObjects();
				// The progress bar is disposed here on every path, including failures, so callers
				// must not reuse it after Export returns.
				progressBar.Dispose();

				Process[] processData = Process.GetProcessesByName("EXCEL");

				foreach (Process excelProcess in processData.Where(proc => !excelApplicationProcessIdList.Contains(proc.Id)))
				{
					excelProcess.Kill();
				}
			}
		}

		/// <summary>
		/// Generates Job Compliance Report.
		/// </summary>
		/// <param name="destinationPath"></param>
		/// <param name="jobComplianceReportClass"></param>
		/// <param name="progressBar"></param>
		/// <returns></returns>
		public static string ExportJobComplianceReport(string destinationPath, JobComplianceReportClass jobComplianceReportClass, IBaseProgressBar progressBar)
		{
			// The culture is saved and restored in finally, because the export may change the
			// thread culture.
			Thread currentThread = Thread.CurrentThread;

			// Save current culture.
			CultureInfo currentCulture = currentThread.CurrentCulture;

			IExcelServices excelService = ExportExcelReports.GetInstance();
			var excelApplicationProcessIdList = new List<int>();

			try
			{
				excelApplicationProcessIdList.AddRange(Process.GetProcessesByName("EXCEL").Select(proc => proc.Id));

				string tempJobComplianceFileName = Path.GetTempFileName();
				// The job compliance workbook comes from embedded resource bytes. It goes to a
				// temp file only so it can be copied to the destination with overwrite.
				File.WriteAllBytes(tempJobComplianceFileName, Properties.Resources.JobValidatorReport);

				var excelReport = new FileInfo(tempJobComplianceFileName);

				try
				{
					excelReport.CopyTo(destinationPath, true);
				}
				finally
				{
					// The temp file is deleted even when the copy fails.
					File.Delete(tempJobComplianceFileName);
				}

				bool isDataExists = false;
				var cultureName = string.Empty;

				if (excelService.IsValidWorkbook(destinationPath))
				{
					// Only the first DataSet of the workbook is filled; the whole collection is
					// still passed to Export.
					List<DataSet> excelDataSetCollection = excelService.GetDataSet();

					if (excelDataSetCollection.Count > 0)
					{
						DataSet excelDataSet = excelDataSetCollection[0];

						if (excelDataSet.Tables.Contains("JobCompliance"))
						{
							DataTable jobCompliance = excelDataSet.Tables["JobCompliance"];

							DataRow dr = jobCompliance.NewRow();
							// Adds exactly one summary row with template name, generation date and
							// error count.
							dr["TemplateName"] = jobComplianceReportClass.TemplateName;
							dr["GenerationDate"] = jobComplianceReportClass.GenerationDate;
							dr["ErrorCount"] = jobComplianceReportClass.ErrorCount;
							jobCompliance.Rows.Add(dr);

							isDataExists = true;
						}

						// Error details need both tables, because UpdateJobCompliance adds a
						// paired row to each for every error.
						if (excelDataSet.Tables.Contains("ErrorDetail") && excelDataSet.Tables.Contains("MatchedFilesDetails"))
						{
							DataTable jobComplianceErrorDetails = excelDataSet.Tables["ErrorDetail"];

							UpdateJobCompliance(jobComplianceReportClass, excelDataSet, jobComplianceErrorDetails);
							isDataExists = true;
						}
					}


					// If neither table was found, export is skipped and the copied workbook stays
					// as the unfilled template.
					if (isDataExists)
					{
						excelService.Export(excelDataSetCollection, cultureName, progressBar);
					}
				}
			}
			finally
			{
				currentThread.CurrentCulture = currentCulture;
				excelService.ReleaseCreatedExcelObjects();
				progressBar.Dispose();

				Process[] processData = Process.GetProcessesByName("EXCEL");

				foreach (Process excelProcess in processData.Where(proc => !excelApplicationProcessIdList.Contains(proc.Id)))
				{
					excelProcess.Kill();
				}
			}

			// Returns the same path it was given; unlike Export, this method never renames to
			// .xlsx.
			return destinationPath;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Filling report data of NS or dynamic report.
		/// </summary>
		/// <param name="destinationPath"></param>
		/// <param name="selectedMeasurements"></param>
		/// <param name="isNs"></param>
		/// <param name="progressBar"></param>
		/// <param name="showReplaceFileMessage"></param>
		/// <param name="excelService"></param>
		/// <returns></returns>
		private static (bool isDataSetFilled, List<DataSet> templateSets) FillReportData(
			ref string destinationPath,
			List<IMeasurement> selectedMeasurements,
			bool isNs,
			IBaseProgressBar progressBar,
			Func<string, bool> showReplaceFileMessage,
			IExcelServices excelService)
		{
			// if report template is non NS, fill data for dynamic report.
			if (isNs)
			{
				// NS reports use a pre-built DataSet looked up by template name, not the DataSets
				// read from the workbook.
				return FillReportDataForNsReports(selectedMeasurements, excelService);
			}

			return FillReportDataForDynamicReport(
				ref destinationPath, 
				selectedMeasurements, 
				progressBar, 
				showReplaceFileMessage, 
				excelService);
		}

		/// <summary>
		/// Fills report data for dynamic report.
		/// </summary>
		/// <param name="destinationPath"></param>
		/// <param name="selectedMeasurements"></param>
		/// <param name="progressBar"></param>
		/// <param name="showReplaceFileMessage"></param>
		/// <param name="excelService"></param>
		/// <returns></returns>
		private static (bool isDataSetFilled, List<DataSet> tempDataSets) FillReportDataForDynamicReport(
			ref string destinationPath,
			List<IMeasurement> selectedMeasurements,
			IBaseProgressBar progressBar,
			Func<string, bool> showReplaceFileMessage,
			IExcelServices excelService)
		{
			// Both locals are written by the background task and read only after the wait below
			// has confirmed the task ended.
			var tempDataSets = new List<DataSet>();
			var isDataSetFilled = false;

			// Returning false here means the user declined to replace an existing .xlsx file, or
			// the conversion did not succeed; the report is then not filled.
			if (!ConvertToXlsxIfNeeded(excelService, ref destinationPath, showReplaceFileMessage))
			{
				return (false, new List<DataSet>());
			}

			Task task = null;

			// Before start generating graph through open link in Excel, we need to
			// make sure progress bar is showing.
			progressBar.ProgressBarShown += (_, _) =>
			{
				// Runs on the UI thread when the dialog appears. The heavy work goes to a Task so
				// the modal dialog can keep repainting.
				progressBar.Update();
				task = new Task(() =>
				{
					try
					{
						List<IPlugService> plugServices = GetPlugServices(selectedMeasurements);

						foreach (IPlugService plug in plugServices)
						{
							// Every plug preprocesses the whole selection before any DataSet is
							// filled.
							plug.ExcelReportingServices.ReportPreprocessing(selectedMeasurements);
						}

						isDataSetFilled = FillDataSetForDynamicReport(
							selectedMeasurements,
							excelService,
							plugServices,
							progressBar,
							out tempDataSets);
					}
					finally
					{
						// In no case process should fail because progress bar shouldn't close.
						CloseProgressBar(progressBar);
					}
				});
				task.Start();
			};

			// Blocks in the dialog's modal loop until CloseProgressBar closes it from the task's
			// finally block, so the dialog always closes, whether the work succeeds or fails.
			progressBar.ShowDialog(progressBar.Owner);
			// Detaches the ProgressBarShown handler so a later ShowDialog on the same bar does not
			// start the work again.
			progressBar.ClearEvents();

			// Waits without throwing, so the task has finished before the code below reads task.
			((IAsyncResult)task).AsyncWaitHandle.WaitOne();

			if (task.IsFaulted)
			{
				// Rethrows the first inner exception rather than the AggregateException, so
				// callers see the original error type. A plain Exception is used only if none is
				// present.
				throw task.Exception?.InnerExceptions.FirstOrDefault() ?? new Exception();
			}

			return (isDataSetFilled, tempDataSets);
		}

		/// <summary>
		/// Can be called from the background task. When the call is on the wrong thread, it reposts
		/// itself with BeginInvoke; the second call runs on the UI thread, where InvokeRequired is
		/// false.
		/// </summary>
		private static void CloseProgressBar(IBaseProgressBar progressBar)
		{
			if (progressBar.InvokeRequired)
			{
				progressBar.BeginInvoke(new Action(() => CloseProgressBar(progressBar)));
				return;
			}

			// ForceFinish is called before Close so the bar reaches its final state before the
			// modal dialog ends.
			progressBar.ForceFinish();
			progressBar.Close();
		}

		/// <summary>
		/// Plain one-to-one copy of template options into the shared configuration service; a new
		/// option needs a line here to reach code that reads IReportConfigurations.
		/// </summary>
		private static void SetReportConfigurations(
			IReportConfigurations reportConfigurations,
			IExcelServices excelService)
		{
			reportConfigurations.ApplyThresholds = excelService.ApplyThresholds;
			reportConfigurations.DisplayGraphPerMeasurement = excelService.DisplayGraphPerMeasurement;
			reportConfigurations.DisplayOnlyMatchedMeasurements = excelService.DisplayOnlyMatchedMeasurements;
			reportConfigurations.MeasurementPerSheet = excelService.MeasurementPerSheet;
			reportConfigurations.MeasurementTypes = excelService.MeasurementTypes;
			reportConfigurations.WavelengthPerSheet = excelService.WavelengthPerSheet;
			reportConfigurations.FillOnlyMatchedWavelengths = excelService.FillOnlyMatchedWavelengths;
			reportConfigurations.FillMatchedOlmMeasurementsInSingleRow = excelService.FillMatchedOlmMeasurementsInSingleRow;
			reportConfigurations.DisplayThresholds = excelService.DisplayThresholds;
			reportConfigurations.IsSummaryReport = excelService.IsSummaryReport;
			reportConfigurations.DisplayABandBAForVirtualBdr = excelService.DisplayABandBAForVirtualBdr;
			reportConfigurations.CustomTemplate = excelService.CustomTemplate;
			reportConfigurations.IsFttxReport = excelService.IsFtTxReport;
		}

		/// <summary>
		/// Removes MatchedFilesDetails rows whose MeasurementType is not in an allowed list. The
		/// list is built from the template's measurement types, translated through resources, plus
		/// fixed names added for the OTDR, iOLM and OLTS plugs.
		/// </summary>
		private static void RemoveNotSupportedMeasurements(DataTable matchedFileDetailsTable, List<string> supportedMeasurements, HashSet<string> usedPlugs)
		{
			// An empty table needs no filtering, and this also avoids building a filter expression
			// for nothing.
			if (matchedFileDetailsTable.Rows.Count <= 0)
			{
				return;
			}

			string passFailMessageMeasurements = string.Empty;

			foreach (string measurementType in supportedMeasurements)
			{
				string translatedMeasurementType = measurementType;

				// Only these five names are replaced with resource text, so the filter matches
				// what is stored in the table; any other type is quoted unchanged.
				switch (measurementType)
				{
					case "Loss MF":
						translatedMeasurementType = CommonResources.Loss_MF;
						break;
					case "Loss":
						translatedMeasurementType = CommonResources.Loss;
						break;
					case "Loss MF BDR":
						translatedMeasurementType = CommonResources.Loss_MF_BDR;
						break;
					case "Power MF":
						translatedMeasurementType = CommonResources.Power_MF;
						break;
					case "Power":
						translatedMeasurementType = CommonResources.Power;
						break;
				}

				// Builds a quoted, comma-separated list; for example, types ["A","B"] give
				// "'A','B'".
				passFailMessageMeasurements =
					string.IsNullOrEmpty(passFailMessageMeasurements)
					? $"'{translatedMeasurementType}'"
					: passFailMessageMeasurements + $",'{translatedMeasurementType}'";
			}

			if (usedPlugs.Contains(OTDR))
			{
				// OTDR reports also keep rows typed OTDR and BDR, even when the template does not
				// list them.
				passFailMessageMeasurements += ",'OTDR','BDR'";
			}

			if (usedPlugs.Contains(OLM))
			{
				passFailMessageMeasurements += ",'iOLM','iOLM BDR'";
			}

			if (usedPlugs.Contains(OLTS))
			{
				// When the list already holds the Loss MF BDR text, only Loss MF is added.
				// Otherwise, if Loss MF is absent, Loss and OLTS are added.
				if (passFailMessageMeasurements.Contains(CommonResources.Loss_MF_BDR))
				{
					passFailMessageMeasurements = $"{passFailMessageMeasurements},'{CommonResources.Loss_MF}'";
				}
				else if (!passFailMessageMeasurements.Contains(CommonResources.Loss_MF))
				{
					// add loss since, OLTS contains BDR data
					string addLoss = $"'{CommonResources.Loss}'";
					string oltsBDR = $",{addLoss},'OLTS'";
					passFailMessageMeasurements = passFailMessageMeasurements + oltsBDR;
				}
			}

			// Removes a leading comma in case the appended parts are the only content; for
			// example, an empty list with the OTDR plug gives ",'OTDR','BDR'" and this turns it
			// into "'OTDR','BDR'".
			passFailMessageMeasurements = passFailMessageMeasurements.Trim(',');

			// Worked example: for list "'A','OTDR','BDR'" the expression is "MeasurementType not
			// in ('A','OTDR','BDR')", and it selects every row typed otherwise.
			var removeRows = matchedFileDetailsTable.Select("MeasurementType not in (" + passFailMessageMeasurements + ")");

			if (removeRows.Length == 0)
			{
				return;
			}

			// The rows are collected by Select first and removed afterwards, so the Rows
			// collection is not changed while being searched.
			foreach (DataRow dr in removeRows)
			{
				matchedFileDetailsTable.Rows.Remove(dr);
			}
		}

		/// <summary>
		/// Fills data for NS reports.
		/// </summary>
		/// <param name="selectedMeasurements"></param>
		/// <param name="excelService"></param>
		/// <returns></returns>
		private static (bool isDataSetFilled, List<DataSet> templateSets) FillReportDataForNsReports(List<IMeasurement> selectedMeasurements, IExcelServices excelService)
		{
			// The template name comes from the workbook that the Excel service has already opened
			// and validated.
			string templateName = excelService.GetTemplateName();
			DataSet templateDataSet = GetDataSetForExcelTemplate(templateName);

			// No registered DataSet matches the template name, so the report is reported as not
			// filled.
			if (templateDataSet == null)
			{
				return (false, new List<DataSet>());
			}

			FillMatchIdListTableForNsReports(templateDataSet, selectedMeasurements);

			List<IPlugService> plugs = GetPlugServices(selectedMeasurements);

			foreach (IPlugService plug in plugs)
			{
				// All plugs write into the same template DataSet, one after another, each adding
				// its own data.
				plug.ExcelReportingServices.BuildExportReportDataBase(selectedMeasurements, templateDataSet, templateName);
			}

			return (true, new List<DataSet> { templateDataSet });
		}

		/// <summary>
		/// Plugs are chosen from the comma-joined distinct measurement types produced by
		/// GetSelectType.
		/// </summary>
		public static List<IPlugService> GetPlugServices(List<IMeasurement> measurements)
		{
			return PlugOperationServices.GetListOfPLugsBySupportedMeasurementCombination(GetSelectType(measurements));
		}

		/// <summary>
		/// Convert destinationPath to a .xlsx file, if it is in .xls format and
		/// sheets are to be merged for report generation
		/// </summary>
		/// <param name="excelServices"></param>
		/// <param name="destinationPath"></param>
		/// <param name="showReplaceFileMessage"></param>
		/// <returns>True if conversion or no conversion required, false if user refuses the conversion request.</returns>
		private static bool ConvertToXlsxIfNeeded(IExcelServices excelServices, ref string destinationPath, Func<string, bool> showReplaceFileMessage)
		{
			// Conversion is needed only when the template merges sheets, either all into one or by
			// identifier, and the destination is an .xls file.
			bool conversionNeeded = excelServices.MergeAllSheetsInSingleSheet || excelServices.MergeSheetsByIdentifier.Any();

			if (!conversionNeeded || Path.GetExtension(destinationPath) != ".xls")
			{
				return true;
			}

			// Same folder and file name with a .xlsx extension; for example, a destination ending
			// in "\report.xls" becomes "\report.xlsx" in the same folder.
			string path = $"{Path.GetDirectoryName(destinationPath)}\\{Path.GetFileNameWithoutExtension(destinationPath)}.xlsx";

			// The user is asked only when the .xlsx already exists; declining stops the export.
			if (File.Exists(path) && !showReplaceFileMessage(path))
			{
				return false;
			}

			// The ref path is updated before GenerateXlsx, so the caller sees the new path even if
			// generation returns false.
			destinationPath = path;
			return excelServices.GenerateXlsx(path);
		}

		private static DataSet GetDataSetForExcelTemplate(string templateName)
		{
			IExcelServices excelService = ExportExcelReports.GetInstance();
			// Looks up the DataSet in the global ReportDataSet collection, not in the open
			// workbook.
			return excelService.GetDataSetFromDataSetsByTemplateName(ReportDataSet.Instance.GetAllDataSets(), templateName);
		}

		private static bool FillDataSetForDynamicReport(
			List<IMeasurement> measurements,
			IExcelServices excelService,
			List<IPlugService> plugServices,
			IBaseProgressBar progressBar,
			out List<DataSet> excelDataSet)
		{
			// One DataSet per fillable part of the opened workbook; an empty list means nothing to
			// fill, and the method returns false.
			excelDataSet = excelService.GetDataSet();

			if (excelDataSet.Count <= 0)
			{
				return false;
			}

			foreach (DataSet dataSet in excelDataSet)
			{
				FillDataSet(dataSet, measurements, excelService, plugServices, progressBar);
			}

			return true;
		}

		/// <summary>
		/// The order matters. MatchedFilesDetails is filled, sorted and filtered before the plugs
		/// run, and the global status and identification updates run after the plug step, so they
		/// see whatever Identification rows exist by then.
		/// </summary>
		private static void FillDataSet(
			DataSet dataSet,
			List<IMeasurement> measurements,
			IExcelServices excelService,
			List<IPlugService> plugServices,
			IBaseProgressBar progressBar)
		{
			if (dataSet.Tables.Contains("GeneralSettings"))
			{
				FillGeneralSetting(dataSet);
			}

			FillProjectSettings(dataSet);

			HashSet<string> plugsUsedInReport = GetPlugsUsedInReport(dataSet, measurements);

			List<IMeasurement> selectedMeasurements = FillMatchIdListTableForDynamicReports(dataSet, measurements, plugsUsedInReport);
			selectedMeasurements = OrderMeasurements(selectedMeasurements, dataSet, excelService);

			if (excelService.MeasurementTypes.Count > 0)
			{
				// Filtering is skipped when the template lists no measurement types, so every
				// matched row is kept.
				RemoveNotSupportedMeasurements(dataSet.Tables["MatchedFilesDetails"], excelService.MeasurementTypes, plugsUsedInReport);
			}

			// Job details are added only when a file selection service is registered.
			if (FastReporterServicesBase.CreateInstance().GetService<IFilesSelectionService>() != null)
			{
				JobReporting.FillJobDetails(FastReporterServicesBase.CreateInstance().GetService<IFilesSelectionService>().SelectedFiles, dataSet);
			}

			FillDataFromPlugs(plugServices, plugsUsedInReport, selectedMeasurements, dataSet, progressBar);

			UpdateGlobalStatus(dataSet, excelService);

			UpdateIdentificationInformation(dataSet);

			FillApplicationVersion(dataSet);
		}

		private static void FillProjectSettings(DataSet ds)
		{
			if (!ds.Tables.Contains("ProjectSettings"))
			{
				return;
			}

			// Project settings come from a shared service; if the table or the service is missing,
			// the table stays empty.
			IGeneralProjectProperties generalProjectProperties = FastReporterServicesBase.CreateInstance().GetService<IGeneralProjectProperties>();

			if (generalProjectProperties == null)
			{
				return;
			}

			DataTable projectSettings = ds.Tables["ProjectSettings"];
			DataRow projectSetting = projectSettings.NewRow();
			projectSetting["Title"] = generalProjectProperties.Title;
			projectSetting["Author"] = generalProjectProperties.Author;
			projectSetting["Company"] = generalProjectProperties.Company;
			projectSetting["Customer"] = generalProjectProperties.Customer;
			projectSetting["TemplateFilename"] = generalProjectProperties.TempProjectTemplate;
			// Adds a single row; calling this twice on one DataSet would add a second row.
			projectSettings.Rows.Add(projectSetting);
		}

		private static void FillApplicationVersion(DataSet ds)
		{
			if (!ds.Tables.Contains("Identification") || !ds.Tables["Identification"].Columns.Contains("ApplicationSoftwareVersion"))
			{
				return;
			}

			foreach (DataRow dr in ds.Tables["Identification"].Rows)
			{
				// An unregistered application details service or a null version gives an empty
				// string rather than an exception.
				string applicationVersion = FastReporterServicesBase.CreateInstance().GetService<IApplicationDetails>()?.ApplicationVersion ?? string.Empty;

				if (ds.Tables["Identification"].Columns.Contains("ApplicationSoftwareVersion"))
				{
					dr["ApplicationSoftwareVersion"] = applicationVersion;
				}
			}
		}

		private static List<IMeasurement> OrderMeasurements(
			List<IMeasurement> selectedMeasurements,
			DataSet dataSet,
			IExcelServices excelService)
		{
			// Order is kept as is unless the template asks for the order of the measurements
			// window.
			if (excelService.MeasurementOrderPreference != ExcelReportMeasurementOrderPreference.ByMeasurementsWindow)
			{
				return selectedMeasurements;
			}

			dataSet.Tables["MatchedFilesDetails"].DefaultView.Sort = "MeasurementOrder";
			// ToTable gives a sorted copy that keeps the table name. The original is removed
			// before the copy is added, so the DataSet does not hold two tables with the same
			// name.
			DataTable matchedFilesDetailsTableSorted = dataSet.Tables["MatchedFilesDetails"].DefaultView.ToTable();

			dataSet.Tables.Remove("MatchedFilesDetails");
			dataSet.Tables.Add(matchedFilesDetailsTableSorted);

			// Keeps the service's order but only the measurements already selected; for example,
			// service order [C,A,B] with selection [A,C] gives [C,A].
			return FastReporterServicesBase.CreateInstance()
				.GetService<IMeasurementSelectionService>().OrderedSelectedMeasurements
				.Where(selectedMeasurements.Contains)
				.ToList();
		}

		/// <summary>
		/// Populate MatchIDList with required data
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="measurements"></param>
		private static void FillMatchIdListTableForNsReports(DataSet ds, List<IMeasurement> measurements)
		{
			// Each list table is filled only if the template defines it.
			if (ds.Tables.Contains("MatchIDList"))
			{
				DataPool.FillMatchIdListTable(ds.Tables["MatchIDList"], ds.Tables["MatchedMeasurements"], measurements);
			}

			if (ds.Tables.Contains("MatchIDListAll"))
			{
				DataPool.FillMatchIdListTable(ds.Tables["MatchIDListAll"], ds.Tables["MatchedMeasurement"], measurements);
			}
		}

		private static List<IMeasurement> FillMatchIdListTableForDynamicReports(
			DataSet ds,
			List<IMeasurement> measurements,
			HashSet<string> plugsUsedInReport)
		{
			// Virtual-file reports use the variant without matching support. Both calls fill
			// MatchedFilesDetails and return the measurements to report.
			return FastReporterServicesBase.CreateInstance().GetService<IReportConfigurations>().IsVirtualFilesReport
				? DataPool.FillMatchIdListTableWoMatchingSupport(ds.Tables["MatchedFilesDetails"], plugsUsedInReport, measurements)
				: DataPool.FillMatchIdListTable(ds.Tables["MatchedFilesDetails"], plugsUsedInReport, measurements);
		}

		private static void UpdateIdentificationInformation(DataSet excelDataSet)
		{
			if (!excelDataSet.Tables.Contains("Identification"))
			{
				return;
			}

			if (!excelDataSet.Tables["Identification"].Columns.Contains("GeneratedOn"))
			{
				return;
			}

			foreach (DataRow dr in excelDataSet.Tables["Identification"].Rows)
			{
				// The '/' in the custom format is replaced by the current culture's date
				// separator; only rows already present are stamped.
				dr["GeneratedOn"] = DateTime.Now.ToString("MM/dd/yyyy");
			}
		}

		private static void FillDataFromPlugs(
			List<IPlugService> plugServices,
			HashSet<string> plugsUsedInReport,
			List<IMeasurement> selectedMeasurements,
			DataSet excelDataSet,
			IBaseProgressBar progressBar)
		{
			// Plugs run in ascending Priority, so a lower value writes first; plugs not used by
			// the report are skipped.
			foreach (IPlugService plug in plugServices.OrderBy(p => p.Priority))
			{
				progressBar.DoEvents();

				if (IsPlugUsedInReport(plugsUsedInReport, plug.SupportedMeasurementCombination))
				{
					plug.ExcelReportingServices.FillDataSetForDynamicReport(selectedMeasurements, excelDataSet);
				}
			}
		}

		private static void UpdateGlobalStatus(DataSet excelDataSet, IExcelServices excelService)
		{
			if (!excelDataSet.Tables.Contains("GlobalStatus"))
			{
				return;
			}

			// Multiple sheets give one GlobalStatus row per MatchID; otherwise the single-sheet
			// variant adds at most one row.
			if (excelService.AddMultipleSheets)
			{
				UpdateGlobalStatusForMultipleSheets(excelDataSet);
			}
			else
			{
				UpdateGlobalStatusForSingleSheet(excelDataSet);
			}
		}

		private static void UpdateGlobalStatusForMultipleSheets(DataSet excelDataSet)
		{
			// ToTable(true, "MatchID") yields the distinct MatchID values of the matched files.
			foreach (DataRow matchedFileDetailRow in excelDataSet.Tables["MatchedFilesDetails"].DefaultView.ToTable(true, "MatchID").Rows)
			{
				DataRow drIdentification = excelDataSet.Tables["GlobalStatus"].NewRow();
				drIdentification["MatchID"] = matchedFileDetailRow["MatchID"];
				DataTable dtMatchID;

				try
				{
					// Any failure while selecting, for example a missing Identification table or
					// an unparsable filter, gives an empty table, and the status then stays empty.
					dtMatchID = excelDataSet.Tables["Identification"].Select("MatchID=" + matchedFileDetailRow["MatchID"]?.ToString()).Length == 0
						? new DataTable()
						: excelDataSet.Tables["Identification"].Select("MatchID=" + matchedFileDetailRow["MatchID"]?.ToString())
							.CopyToDataTable().DefaultView.ToTable();
				}
				catch (Exception)
				{
					dtMatchID = new DataTable();
				}

				var strGlobalStatus = string.Empty;

				//measurement status update
				foreach (string measurementPassFailStatus in dtMatchID.Rows.Cast<DataRow>()
					.Select(row1 => row1["MeasurementPassFailStatus"].ToString()))
				{
					// Folds each measurement status into a running status; once it is "Fail" no
					// later status can change the result, so the loop stops.
					strGlobalStatus = Utilities.GetCumulativeStatus(measurementPassFailStatus, strGlobalStatus);

					// global status fail so no need to calculate further.
					if (strGlobalStatus == "Fail")
					{
						break;
					}
				}

				if (excelDataSet.Tables["GlobalStatus"].Columns.Contains("GlobalStatus"))
				{
					drIdentification["GlobalStatus"] = strGlobalStatus;
				}

				// UniqueID mirrors MatchID, so each status row can be linked to its match.
				drIdentification["UniqueID"] = matchedFileDetailRow["MatchID"];

				if (excelDataSet.Tables["GlobalStatus"].Columns.Contains("GlobalStatusImage"))
				{
					drIdentification["GlobalStatusImage"] = PassFailImages.GetPassFailImage(strGlobalStatus);
				}

				excelDataSet.Tables["GlobalStatus"].Rows.Add(drIdentification);
			}
		}

		private static void UpdateGlobalStatusForSingleSheet(DataSet excelDataSet)
		{
			// Distinct MatchIDs, as in the multiple-sheet variant.
			DataTable dataTable = excelDataSet.Tables["MatchedFilesDetails"].DefaultView.ToTable(true, "MatchID");
			DataRow drIdentification = null;
			// The status is declared outside the loop, so it accumulates across every MatchID
			// instead of being reset for each one.
			string strGlobalStatus = string.Empty;

			if (dataTable.Rows.Count <= 0)
			{
				return;
			}

			// A fresh row is created for each MatchID, but only the last one created is added
			// below; for MatchIDs 1 and 2, one row with MatchID 2 is added, carrying the status
			// built from both.
			foreach (DataRow row in dataTable.Rows)
			{
				drIdentification = excelDataSet.Tables["GlobalStatus"].NewRow();
				drIdentification["MatchID"] = row["MatchID"];
				if (excelDataSet.Tables["Identification"].Rows.Count >= 1)
				{
					if (excelDataSet.Tables["Identification"].Select("MatchID=" + row["MatchID"])
						.Length != 0)
					{
						DataTable dtMatchID =
							excelDataSet.Tables["Identification"].Select("MatchID=" +
													 row["MatchID"])
								.CopyToDataTable()
								.DefaultView.ToTable();

						//measurement status update
						if (dtMatchID != null)
						{
							foreach (string measurementPassFailStatus in dtMatchID.Rows.Cast<DataRow>()
								.Select(row1 => row1["MeasurementPassFailStatus"].ToString()))
							{
								strGlobalStatus = Utilities.GetCumulativeStatus(measurementPassFailStatus, strGlobalStatus);

								// global status fail so no need to calculate further.
								if (strGlobalStatus == "Fail")
								{
									break;
								}
							}
						}
					}
				}
			}

			if (drIdentification == null)
			{
				return;
			}

			if (excelDataSet.Tables["GlobalStatus"].Columns.Contains("GlobalStatus"))
			{
				drIdentification["GlobalStatus"] = strGlobalStatus;
			}

			if (excelDataSet.Tables["GlobalStatus"].Columns.Contains("GlobalStatusImage"))
			{
				drIdentification["GlobalStatusImage"] = PassFailImages.GetPassFailImage(strGlobalStatus);
			}

			excelDataSet.Tables["GlobalStatus"].Rows.Add(drIdentification);
		}

		/// <summary>
		/// True when any used plug name equals an entry of the plug's combination list; for
		/// example, used {"OPM,PPM"} matches a list containing "OPM,PPM".
		/// </summary>
		private static bool IsPlugUsedInReport(HashSet<string> plugsUsedInReport, List<string> supportedMeasurementCombination)
		{
			return plugsUsedInReport.Any(supportedMeasurementCombination.Contains);
		}

		/// <summary>
		/// This function retrieves used plugs from a DataSet by checking both the table names and
		/// the measurement types of the various file handler elements.
		/// </summary>
		/// <param name="dataSet"></param>
		/// <param name="measurements"></param>
		/// <returns></returns>
		private static HashSet<string> GetPlugsUsedInReport(DataSet dataSet, List<IMeasurement> measurements)
		{
			// Plug names found from table-name prefixes take precedence; measurement types are
			// used only when no table prefix matched.
			HashSet<string> plugsUsedInReport = GetPlugList(dataSet);

			if (plugsUsedInReport.Count > 0)
			{
				return plugsUsedInReport;
			}

			// there were plugs, whose processed raw data is not assigned to TableNames in the report (e.g. IL&RL BDR): same for iOLM..
			// ..in those cases, the plugs to be used need to be retrieved by the measurement types of the file handler elements
			foreach (IMeasurement measurement in measurements.Where(measurement => !plugsUsedInReport.Contains(measurement.MeasurementType)))
			{
				// Adds each measurement's type once, because the HashSet drops duplicates.
				plugsUsedInReport.Add(measurement.MeasurementType);
			}

			return plugsUsedInReport;
		}

		private static void FillGeneralSetting(DataSet excelDataSet)
		{
			DataTable dtGeneralSetting = excelDataSet.Tables["GeneralSettings"];
			DataRow drDistanceUnit = dtGeneralSetting.NewRow();
			// Converts the configured distance unit to its display text and stores it in a single
			// new row.
			drDistanceUnit["DistanceUnit"] = Utilities.GetDistanceUnit(FastReporterServicesBase.CreateInstance().GetService<IReportSettings>().DistanceUnit);
			dtGeneralSetting.Rows.Add(drDistanceUnit);
		}

		private static HashSet<string> GetPlugList(DataSet ds)
		{
			var plugList = new HashSet<string>();

			// Each table name is tested against the prefixes in this order, and the first match
			// wins. The test is ordinal and case-sensitive, and a name matching no prefix adds
			// nothing.
			foreach (string item in ds.Tables.Cast<DataTable>().Select(dt => dt.TableName))
			{
				if (item.StartsWith(OTDR, StringComparison.Ordinal))
				{
					plugList.Add(OTDR);
				}
				else if (item.StartsWith(CD, StringComparison.Ordinal))
				{
					plugList.Add(CD);
				}
				else if (item.StartsWith(PMD, StringComparison.Ordinal))
				{
					plugList.Add(PMD);
				}
				else if (item.StartsWith(OLTS, StringComparison.Ordinal))
				{
					plugList.Add(OLTS);
				}
				else if (item.StartsWith(POWER_METER, StringComparison.Ordinal))
				{
					// Both power-meter types share one plug entry, so the combined name is added
					// instead of the table prefix.
					plugList.Add(POWER_METER_PLUG_NAME);
				}
				else if (item.StartsWith(FIP, StringComparison.Ordinal))
				{
					plugList.Add(FIP);
				}
				else if (item.StartsWith(OLM, StringComparison.Ordinal))
				{
					plugList.Add(OLM);
				}
				else if (item.StartsWith(OFM, StringComparison.Ordinal))
				{
					plugList.Add(OFM);
				}
			}

			return plugList;
		}

		private static void UpdateJobCompliance(JobComplianceReportClass jobComplianceReportClass, DataSet excelDataSet, DataTable jobComplianceErrorDetails)
		{
			DataTable matchedFilesDetails = excelDataSet.Tables["MatchedFilesDetails"];
			// Counter shared by the paired error and matched rows, so each error row has the
			// UniqueID of its matched row: 0, 1, 2, and so on.
			int id = 0;

			foreach (DataRow row in jobComplianceReportClass.Errors.Rows)
			{
				DataRow errorRow = jobComplianceErrorDetails.NewRow();
				DataRow matchedRow = matchedFilesDetails.NewRow();

				matchedRow["UniqueID"] = id;
				matchedRow["MatchID"] = 0; // MatchId is to be set to 0 (zero), this will match the to corresponding entry in the MatchedFilesTable, as String is the default initial value for this column!.
				errorRow["UniqueID"] = id;
				errorRow["MatchID"] = 0; // MatchId is to be set to 0 (zero), this will match the to corresponding entry in the MatchedFilesTable, as String is the default initial value for this column!.
				// An empty problem text is shown as the Project resource text wrapped in
				// asterisks.
				errorRow["ItemDetail"] = GetVal(row["Problem"], CommonResources.Project);
				errorRow["Type"] = row["Type"];
				errorRow["Topic"] = row["FailedTopic"];
				errorRow["AutoCorrectStatus"] = row["AutoCorrectStatus"];
				errorRow["Parameters"] = row["Parameters"];
				// Image values are stored as PNG bytes; other values are stored as text, and empty
				// text becomes the marked Empty resource text.
				errorRow["CurrentValue"] = GetObjectVal(row["CurrentValue"], CommonResources.Empty);
				errorRow["ExpectedValue"] = GetObjectVal(row["ExpectedValue"], CommonResources.Empty);
				jobComplianceErrorDetails.Rows.Add(errorRow);
				matchedFilesDetails.Rows.Add(matchedRow);
				id++;
			}
		}

		private static string GetVal(object v, string val)
		{
			// For example, an empty value with val "X" gives "***X***"; non-empty values are
			// returned as their ToString text.
			return string.IsNullOrEmpty(v.ToString()) ? string.Format("***{0}***", val) : v.ToString();
		}

		private static object GetObjectVal(object v, string val)
		{
			if (v is Image img)
			{
				return GetImageVal(img);
			}

			return GetVal(v, val);
		}

		private static byte[] GetImageVal(Image img)
		{
			using (var ms = new MemoryStream())
			{
				// PNG is written to memory and the bytes are returned; the stream is disposed on
				// leaving the using block.
				img.Save(ms, ImageFormat.Png);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Joins the distinct measurement types in first-seen order with commas; for example, OTDR,
		/// OLTS, OTDR gives "OTDR,OLTS", and an empty list gives an empty string.
		/// </summary>
		private static string GetSelectType(List<IMeasurement> fileMeasurements)
		{
			string selectionType = string.Empty;
			var selectionList = new List<string>();
			foreach (IMeasurement fileMeasurement in fileMeasurements)
			{
				if (!selectionList.Contains(fileMeasurement.MeasurementType))
				{
					selectionList.Add(fileMeasurement.MeasurementType);
				}
			}

			foreach (string s in selectionList)
			{
				if (selectionType == string.Empty)
				{
					selectionType += s;
				}
				else
				{
					selectionType = selectionType + "," + s;
				}
			}

			return selectionType;
		}

		#endregion
	}
}
