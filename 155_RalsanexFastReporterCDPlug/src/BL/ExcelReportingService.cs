/*
 * Fills a report DataSet from measurements for Excel output. Template reports use the exporter
 * that ExcelTemplate picks for the template name, dynamic reports always use ExcelReports, and the
 * pre- and postprocessing hooks do nothing.
 */
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.CDPlug.Classes;
using Ralsanex.FastReporter.CDPlug.Classes.ExcelExport;
namespace Ralsanex.FastReporter.CdPlug.BL
{
	internal class ExcelReportingService : IExcelReportingServices
	{
		public void BuildExportReportDataBase(List<IMeasurement> measurementList, DataSet reportDataSet, string templateName)
		{
			IExcelReportExport excelReportObject = ExcelTemplate.GetExcelReportObject(measurementList, reportDataSet, templateName);
			// A null exporter means nothing matched the template name, so the DataSet is left as
			// it was passed in.
			if (excelReportObject != null)
			{
				excelReportObject.FillReportDataSet();
			}
		}

		public void FillDataSetForDynamicReport(List<IMeasurement> list, DataSet ds)
		{
			ExcelReports excelReports = new ExcelReports(list, ds);
			excelReports.FillReportDataSet();
		}

		public void ReportPreprocessing(List<IMeasurement> selectedMeasurements)
		{
		}

		public void ReportPostprocessing()
		{
		}
	}
}
