using System;
using System.Data;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// A measurement result table that a plug-in puts in IMeasurement.MeasurementResultData, named after
    /// the page that shows it; its columns are ResultDataColumns.
    /// </summary>
    public class ResultDataTable : DataTable
    {
        /// <summary>
        /// For DataTable.Clone and Copy, which create the table through its parameterless constructor.
        /// </summary>
        protected ResultDataTable()
        {
        }

        public ResultDataTable(String tableName) : base(tableName)
        {
        }
    }
}
