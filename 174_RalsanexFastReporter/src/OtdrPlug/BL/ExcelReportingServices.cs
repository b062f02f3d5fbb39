/*
 * Fills report DataSets for Excel export of OTDR measurements. The template path first passes the
 * shared selection to the bidirectional creation service. It then asks ExcelTemplate for a report
 * object built from OtdrBaseFileProcessing's selected measurements and fills it. The dynamic path
 * fills the DataSet straight from the given list. The pre- and post-processing hooks are empty.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using System.Collections.Generic;
using System.Data;

namespace Ralsanex.FastReporter.OtdrPlug.BL
{
    internal sealed class ExcelReportingServices : IExcelReportingServices
    {
        #region IExcelReportingServices Implementations

        public void BuildExportReportDataBase(List<IMeasurement> measurementList, DataSet reportDataSet, string templateName)
        {
            // The selection is passed on before the report object is built, so both steps run from
            // the same moment's selection.
            BidirCreationService.SetSelectedMeasurements(ServiceRepository.MeasurementSelectionService.SelectedMeasurements);

            var reportObject = ExcelTemplate.GetExcelReportObject(OtdrBaseFileProcessing.SelectedMeasurements, reportDataSet, templateName);
            // GetExcelReportObject may return null, and in that case the DataSet is left unfilled.
            reportObject?.FillReportDataSet();
        }

        public void FillDataSetForDynamicReport(List<IMeasurement> list, DataSet ds)
        {
            var reportObject = new ExcelReports(list, ds);
            reportObject.FillReportDataSet();
        }

        public void ReportPostprocessing()
        {
            
        }

        public void ReportPreprocessing(List<IMeasurement> selectedMeasurements)
        {
            
        }

        #endregion
    }
}
