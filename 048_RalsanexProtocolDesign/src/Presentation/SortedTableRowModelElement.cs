using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// A smart container to manage a table row. Each cell per column can be retrieved from the column header name.
    /// </summary>
	public class SortedTableRowModelelement
    {
        /// <summary>
        /// Cells are keyed by column header, so each header may appear only once in a row.
        /// </summary>
        private Dictionary<String, String> m_columns;

        /// <summary>
        /// Initializes a new instance of the <see cref="SortedTableRowModelelement"/> class.
        /// It maps the different columns to the cell value.
        /// </summary>
        /// <param name="columnHeaders">The column headers.</param>
        /// <param name="columns">The columns.</param>
        public SortedTableRowModelelement(IList<String> columnHeaders, IList<String> columns)
        {
            // The capacity follows the header count; cells beyond that count are ignored.
            m_columns = new Dictionary<string, string>(columnHeaders.Count);
            for(Int32 index = 0 ; index < columnHeaders.Count ; ++index)
            {
                // A duplicate header throws, and fewer cells than headers throws an out-of-range
                // error.
                m_columns.Add(columnHeaders[index], columns[index]);
            }
        }

        /// <summary>
        /// Gets the count of columns.
        /// </summary>
        /// <value>The count of columns.</value>
        public int ColumnCount
        {
            get { return m_columns.Count; }
        }

        /// <summary>
        /// Gets the <see cref="System.String"/> for the specified column.
        /// </summary>
        /// <value>The <see cref="System.String"/> cell value.</value>
        public string this[string columnHeader]
        {
            // An unknown header throws KeyNotFoundException rather than returning null.
            get { return m_columns[columnHeader]; }
        }
    }
}
