/*
 * Turns a merged element-and-section table into rows of an Excel data table, one measurement row
 * at a time. FillElementAndSectionTableMultiMeasure builds the merged table in one of two ways.
 * For a virtual-files report it uses a method that works without loading files; otherwise it goes
 * through the shared element-table instance. It then reads each row's Measurement_Object. For OLM
 * and bidirectional OLM measurements it walks the columns in order, sending element cells to
 * ExcelReports.FillElementInformation and section cells to ExcelReports.FillSectionInformation
 * along with a running element number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;

namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport;

internal static class OlmCableReport
{
    /// <summary>
    /// Skips rows without an IMeasurement in Measurement_Object, and measurement types other than
    /// the two OLM kinds.
    /// </summary>
    internal static void FillElementAndSectionTableMultiMeasure(
      Dictionary<string, string> fieldMapping,
      DataTable dt,
      List<IMeasurement> selectedMeasurements,
      DataSet reportDataSet)
    {
        DataTable dataTable;
        if (Ralsanex.FastReporter.iOLM.Classes.BaseServiceRepository.ReportConfigurations.IsVirtualFilesReport)
        {
            dataTable = new OtdrOlmElementTable().GetMergeTableWithoutLoadingFileInApplication(selectedMeasurements,
                  Ralsanex.FastReporter.iOLM.Classes.OlmBaseFileProcessing.SelectedOlmMeasurements,
                  Ralsanex.FastReporter.iOLM.Classes.BaseServiceRepository.OlmSettings,
                  Ralsanex.FastReporter.iOLM.Classes.BaseServiceRepository.MeasurementSelectionService,
                  OlmProperties.CreateInstance(),
                  Ralsanex.FastReporter.iOLM.Classes.BaseServiceRepository.FilesWindowServices?.RefrenceFile,
                  Ralsanex.FastReporter.iOLM.Classes.BaseServiceRepository.ReportSettings);
        }
        else
        {
            dataTable = Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table.OtdrOlmElementTable.GetInstance()
                  .GetMergeTable(false, true, selectedMeasurements,
                      Ralsanex.FastReporter.iOLM.Classes.OlmBaseFileProcessing.SelectedOlmMeasurements,
                      Ralsanex.FastReporter.iOLM.Classes.BaseServiceRepository.OlmSettings,
                      Ralsanex.FastReporter.iOLM.Classes.BaseServiceRepository.MeasurementSelectionService,
                      OlmProperties.CreateInstance(),
                      Ralsanex.FastReporter.iOLM.Classes.BaseServiceRepository.FilesWindowServices?.RefrenceFile,
                      Ralsanex.FastReporter.iOLM.Classes.BaseServiceRepository.ReportSettings);
        }

        foreach (System.Data.DataRow datum in dataTable.Rows)
        {
            if (datum["Measurement_Object"] is IMeasurement measurementObj)
            {
                // The unique id is the file name followed by the measurement id in angle brackets.
                // Example: file "a.iolm" with id 2 gives "a.iolm<2>", which is then matched
                // against MatchedFilesDetails.
                string uniqueId = string.Format("{0}<{1}>", measurementObj.TestFile.FileName,
                      measurementObj.MeasurementWindowInfo.MeasurementId.Value);
                DataRow[] dataRowArray =
                      reportDataSet.Tables["MatchedFilesDetails"].Select("UniqueID='" +
                                                                         Utilities.ReplaceEscapeChars(uniqueId) + "'");
                // Wavelengths stay empty when no matched row exists, and the measurement is still
                // processed.
                List<string> wavelengths = new List<string>();
                if (dataRowArray.Length != 0)
                {
                    foreach (DataRow dataRow in dataRowArray)
                        wavelengths.Add(Convert.ToString(dataRow["Wavelength"]));
                }

                // The span and splitter flags reset for each row and carry across that row's
                // columns through GetSpanStatus by ref.
                bool olmSplitter = false;
                bool olmSpan = false;
                if (measurementObj is OlmMeasurment || measurementObj is OlmBdrMeasurement)
                {
                    // Counts element and section columns in column order. It goes up after every
                    // such column, even when the cell holds no details, and FillElementInformation
                    // can also change it through ref.
                    int elementNumber = 1;
                    foreach (DataColumn column1 in dataTable.Columns)
                    {
                        DataColumn column = column1;
                        // This test runs before the Section prefix test, so a column whose name
                        // contains "Element" is handled as an element column even if it starts
                        // with "Section".
                        if (column.ColumnName.Contains("Element"))
                        {
                            // Takes the caption text before the first '@' and splits it on spaces;
                            // the last token is the sub-element number. Example: "Element 3@x"
                            // gives the tokens "Element" and "3", so the number is 3. An empty
                            // last token leaves -1, while a last token that is not an integer
                            // makes int.Parse throw.
                            string[] columnCaption = column.Caption.Split("@".ToCharArray())[0].Split(" ".ToCharArray());
                            if (datum[column.ColumnName] is ElementDetails elementDetails)
                            {
                                int subElementNumber = -1;
                                if (columnCaption.Length != 0 && !string.IsNullOrEmpty(columnCaption[columnCaption.Length - 1]))
                                    subElementNumber = int.Parse(columnCaption[columnCaption.Length - 1]);
                                string spanStatus =
                                      OtdrOlmElementsOperations.GetSpanStatus(ref olmSplitter, ref olmSpan,
                                          elementDetails.Element.OriginalLinkElement);
                                ExcelReports.FillElementInformation(fieldMapping,
                                      dt, measurementObj, wavelengths, uniqueId, ref elementNumber,
                                      elementDetails.Element, ref subElementNumber,
                                      elementDetails.ElementTypeForCableView, spanStatus);
                            }

                            ++elementNumber;
                        }
                        else if (column.ColumnName.StartsWith("Section", StringComparison.Ordinal))
                        {
                            // Section captions must contain '@'. The token after it is the group
                            // element number, or -1 when that token is empty; without '@', index
                            // [1] throws.
                            string[] columnCaption = column.Caption.Split("@".ToCharArray());
                            int groupElementNumber = -1;
                            if (!string.IsNullOrEmpty(columnCaption[1]))
                                groupElementNumber = int.Parse(columnCaption[1]);
                            if (datum[column.ColumnName] is SectionDetails sectionDetails)
                            {
                                ExcelReports.FillSectionInformation(fieldMapping, dt, measurementObj,
                                      wavelengths, sectionDetails.Element, elementNumber, groupElementNumber);
                            }

                            ++elementNumber;
                        }
                    }
                }
            }
        }
    }
}
