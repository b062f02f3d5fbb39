/*
 * Contract for producing Excel reports. It exports a list of DataSets under a report name while
 * driving a progress bar, checks a workbook, and generates an xlsx file. Properties tune the
 * layout: thresholds, sheet splitting and merging, matched-measurement filtering, threshold
 * display, template kind and measurement order. GetDataSet and
 * GetDataSetFromDataSetsByTemplateName give access to the data sets, and
 * ReleaseCreatedExcelObjects releases the Excel objects the service created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface IExcelServices
    {
        void Export(List<DataSet> ds, string reportName, IBaseProgressBar progressBar);

        Boolean IsValidWorkbook(String excelPath);
        Boolean GenerateXlsx(String newPath);

        Boolean ApplyThresholds { get; set; }
        Boolean AddMultipleSheets { get; set; }

        List<String> DisplayOnlyMatchedMeasurements { get; set; }
        List<String> DisplayGraphPerMeasurement { get; set; }

        Int32 MeasurementPerSheet { get; set; }
        Int32 WavelengthPerSheet { get; set; }

        Boolean MergeAllSheetsInSingleSheet { get; set; }

        String GetTemplateName();

        Boolean IsNonStandardReport();

        List<String> MeasurementTypes { get; set; }

        Boolean CellMerging { get; set; }

        List<String> FillOnlyMatchedWavelengths { get; set; }

        List<String> MergeSheetsByIdentifier { get; set; }

        Boolean DisplaySheetByFileName { get; set; }

        Boolean FillMatchedOlmMeasurementsInSingleRow { get; set; }

        DataSet GetDataSetFromDataSetsByTemplateName(List<DataSet> allDataSets, String templateName);

        List<DataSet> GetDataSet();

        void ReleaseCreatedExcelObjects();

        DisplayThresholdType DisplayThresholds { get; set; }

        Boolean IsSummaryReport { get; set; }

        Boolean DisplayABandBAForVirtualBdr { get; set; }

        String DisplaySingleValueRange { get; set; }

        /// <summary>
        /// Typed here as CustomTemplate, whereas IReportConfigurations holds the same setting as a
        /// plain Enum.
        /// </summary>
        CustomTemplate CustomTemplate { get; set; }

        ExcelReportMeasurementOrderPreference MeasurementOrderPreference { get; set; }

        Boolean InsertCellsForHorizontalDataFilling { get; set; }

        Boolean IsFtTxReport { get; set; }
    }
}
