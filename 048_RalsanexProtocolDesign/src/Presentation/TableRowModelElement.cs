/*
 * Stores one table row as cell values keyed by column header.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class TableRowModelelement
    {
        private Dictionary<string,string> m_columns;

        /// <summary>
        /// Pairs headers with values by index. A repeated header makes Dictionary.Add throw
        /// ArgumentException, and values beyond the header count are ignored.
        /// </summary>
        public TableRowModelelement(IList<String> columnHeaders, IList<String> columns)
        {
            m_columns = new Dictionary<string,string>(columnHeaders.Count);
            for (int i=0;i<columnHeaders.Count;i++)
            {
                m_columns.Add(columnHeaders[i], columns[i]);
            }
        }

        public int ColumnCount
        {
            get
            {
                return m_columns.Count;
            }
        }

        /// <summary>
        /// Reading an unknown header throws KeyNotFoundException, while writing one adds a new
        /// column and raises ColumnCount.
        /// </summary>
        public string this[string columnHeader]
        {
            get
            {
                return m_columns[columnHeader];
            }
            set
            {
                m_columns[columnHeader] = value;
            }
        }

    }
}
