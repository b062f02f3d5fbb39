/*
 * A table element whose column headers are fixed when it is built. Its rows are fetched on each
 * request from a callback called under a LockingMechanism on the element. Each row maps a header
 * to a double.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class TableDoubleModelElement : ModelElement, ITableDoubleModelElement
    {
        private readonly List<TableRowDoubleModelelement> m_rows = new List<TableRowDoubleModelelement>();
        private List<string> m_columnHeaders;
        private GetDoubleRowsCallback m_rowsCallback;

        public TableDoubleModelElement(SharedAccessKey accessKey, params string[] columnHeaders)
            : base(true, accessKey)
        {
            // Copies the params array into a new list, so later changes to the caller's array do
            // not reach the headers; no arguments gives an empty list.
            m_columnHeaders = new List<string>(columnHeaders.Length);
            foreach (var columnHeader in columnHeaders)
            {
                m_columnHeaders.Add(columnHeader);
            }
        }


        public List<string> ColumnHeaders
        {
            get { return m_columnHeaders; }
        }

        public GetDoubleRowsCallback RowsCallback
        {
            get { return m_rowsCallback; }
            set { m_rowsCallback = value; }
        }

        public ReadOnlyCollection<TableRowDoubleModelelement> GetRows()
        {
            ReadOnlyCollection<TableRowDoubleModelelement> rows;
            using (new LockingMechanism(this))
            {
                // Returns the callback's collection as it is; rows are not checked against
                // ColumnHeaders.
                rows = m_rowsCallback();
            }
            return rows;
        }

        ReadOnlyCollection<TableRowDoubleModelelement> ITableDoubleModelElement.Rows
        {
            get { return GetRows(); }
        }
    }

    public class TableRowDoubleModelelement
    {
        private readonly Dictionary<string, double> m_columns;

        /// <summary>
        /// Pairs headers and values by position. A repeated header makes Add throw
        /// ArgumentException, fewer values than headers throws on the index, and extra values are
        /// ignored.
        /// </summary>
        public TableRowDoubleModelelement(IList<string> columnHeaders, IList<double> columns)
        {
            m_columns = new Dictionary<string, double>(columnHeaders.Count);
            for (var i = 0; i < columnHeaders.Count; i++)
            {
                m_columns.Add(columnHeaders[i], columns[i]);
            }
        }

        public int ColumnCount
        {
            get { return m_columns.Count; }
        }

        /// <summary>
        /// Reading an unknown header throws KeyNotFoundException; setting one adds a column and
        /// raises ColumnCount.
        /// </summary>
        public double this[string columnHeader]
        {
            get { return m_columns[columnHeader]; }
            set { m_columns[columnHeader] = value; }
        }
    }
}
