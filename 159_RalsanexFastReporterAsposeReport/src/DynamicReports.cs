/*
 * Holds a list of data sets, an Aspose workbook and a progress bar from construction, and on Fill
 * passes all three to ExcelOperations.ProcessWorkBook.
 */
using System.Collections.Generic;
using System.Data;
using Aspose.Cells;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.AsposeReports
{
    internal sealed class DynamicReports : IFillExcelSheets
    {
        private readonly List<DataSet> dataSet;
        private readonly Workbook excelWorkBook;
        private readonly IBaseProgressBar progressBar;

        public DynamicReports(List<DataSet> reportDataSet, Workbook excelWorkBook, IBaseProgressBar progressBar)
        {
            this.dataSet = reportDataSet;
            this.excelWorkBook = excelWorkBook;
            this.progressBar = progressBar;
        }

        public void Fill()
        {
            // Each Fill call makes this call again with the same three objects held since
            // construction.
            ExcelOperations.CreateInstance().ProcessWorkBook(this.excelWorkBook, this.dataSet, this.progressBar);
        }
    }
}
