using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represent a modelelement implmentation of a Table view structure.
    /// By default this class provides an implementation of the model element that does not manage its table content
    /// and delegate these operations to external methods called by the framework from the presentation layer
    /// (for example handling a client request to a rowattribute setter).
    /// 
    /// Default constructor is not supported because it is required to set the column headers. 
    /// </summary>
    public class TableModelElement : ModelElement, ITableModelElement
    {
        /// <summary>
        /// Column headers are copied once at construction. Rows always come from the callback, and
        /// the m_rows list is never filled here.
        /// </summary>
        List<string>                m_columnHeaders = null;
        GetRowsCallback             m_rowsCallback = null;
        List<TableRowModelelement>  m_rows = new List<TableRowModelelement> ();

        /// <summary>
        /// Creates a TableModelElement with the specified column set
        /// </summary>
        public TableModelElement (SharedAccessKey accessKey, params string[] columnHeaders)
            : base(true, accessKey)
        {           
            // The capacity equals the number of headers, and an empty params array gives an empty
            // header list. The list is returned as-is, so callers can modify it.
            m_columnHeaders = new List<string> (columnHeaders.Length);

            foreach (string header in columnHeaders)
            {
                m_columnHeaders.Add (header);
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
        public GetRowsCallback RowsCallback
        {
            get { return m_rowsCallback; }
            set { m_rowsCallback = value; }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Returns the collection of rows
        /// </summary>
        /// <returns></returns>     
        public ReadOnlyCollection<TableRowModelelement> GetRows()
        {

            // The callback's result is returned from inside the using block, so Dispose releases
            // the lock after the callback finishes and before control returns to the caller.
            using (new LockingMechanism (this))
            {
                // RowsCallback must be set before any read, because this element is always created
                // in external mode.
                return m_rowsCallback.Invoke();
            }
        }
        #endregion

        ReadOnlyCollection<TableRowModelelement> ITableModelElement.Rows
        {
            get { return GetRows (); }
        }
    }
}
