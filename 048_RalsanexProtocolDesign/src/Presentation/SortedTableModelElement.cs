using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represents a modelelement implmentation of a sorted Table view structure.
    /// This differs from the TableModelElement by providing the ability to sort the table contents.
    /// 
    /// Default constructor is not supported because it is required to set the column headers. 
    /// </summary>
    public class SortedTableModelElement : ModelElement, ISortedTableModelElement
    {
        /// <summary>
        /// Holds the same header copy as TableModelElement. The difference here is that rows arrive
        /// as a mutable List produced by the sorted callback.
        /// </summary>
        List<string> m_columnHeaders = null;
        GetSortedRowsCallback m_sortedRowsCallback = null;

        /// <summary>
        /// Creates a TableModelElement with the specified column set
        /// </summary>
        public SortedTableModelElement(SharedAccessKey accessKey, params string[] columnHeaders) : base (true, accessKey)
        {   
            
            m_columnHeaders = new List<string>(columnHeaders.Length);
            
            foreach (string header in columnHeaders)
            {
                m_columnHeaders.Add(header);
            }
        }

        #region Public properties
        
        /// <summary>
        /// Returns the collection of column headers
        /// </summary>
        public List<string> ColumnHeaders
        {
            get { return m_columnHeaders; }
        }

        /// <summary>
        /// Defines the method to call to query the container page model to get the rows.
        /// </summary>
        public GetSortedRowsCallback SortedRowsCallback
        {
            get { return m_sortedRowsCallback; }
            set { m_sortedRowsCallback = value; }
        }
        #endregion

        #region ISortedTableModelElement Members

        /// <summary>
        /// Returns the collection of rows
        /// </summary>
        /// <returns></returns>
        public List<TableRowModelelement> GetRows()
        {
            // The lock is released after the callback returns. The returned list is handed to
            // callers, who can keep modifying it after the lock is gone.
            using (new LockingMechanism (this))
            {
                return m_sortedRowsCallback.Invoke();
            }
        }
        #endregion

        List<TableRowModelelement> ISortedTableModelElement.Rows
        {
            get { return GetRows (); }
        }
    }
}
