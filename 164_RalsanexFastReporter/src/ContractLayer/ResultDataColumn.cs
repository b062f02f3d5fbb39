using System;
using System.Data;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// A column of a ResultDataTable: the number of decimals (or display group) of its values, the unit shown
    /// with its header and the thresholds its values are judged against.
    /// </summary>
    public class ResultDataColumn : DataColumn
    {
        /// <summary>
        /// For DataColumn.Clone (a DataTable.Merge adding the column), which creates the column through its public
        /// parameterless constructor.
        /// </summary>
        public ResultDataColumn()
        {
        }

        public ResultDataColumn(String columnName, Type dataType, UInt16 significantDigit = 0, String unit = null, ThresholdItemCollection thresholdItems = null)
            : base(columnName, dataType)
        {
            SignificantDigit = significantDigit;
            Unit = unit;
            ThresholdItems = thresholdItems;
        }

        public UInt16 SignificantDigit { get; set; }

        public String Unit { get; set; }

        public ThresholdItemCollection ThresholdItems { get; set; }
    }
}
