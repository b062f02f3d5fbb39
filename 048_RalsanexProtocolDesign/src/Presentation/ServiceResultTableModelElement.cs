/*
 * Serves result table rows to IServiceResultTableModelElement readers by calling the delegate held
 * in RowsCallback, with a LockingMechanism on this element held while it runs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class ServiceResultTableModelElement : ModelElement,IServiceResultTableModelElement
    {
        private GetDoubleResultRowsCallback m_rowsCallback;
        private List<ServiceResultTableElement> m_rows=new List<ServiceResultTableElement>();
        
        public ServiceResultTableModelElement(SharedAccessKey accessKey)
            :base(true,accessKey)
        {
            
        }

        public GetDoubleResultRowsCallback RowsCallback
        {
            get
            {
                return m_rowsCallback;
            }
            set
            {
                m_rowsCallback=value;
            }
        }

        /// <summary>
        /// The interface's Rows property also goes through this method, so both paths take the
        /// lock. A null RowsCallback makes this call throw NullReferenceException.
        /// </summary>
        public ReadOnlyCollection<ServiceResultTableElement> GetRows()
        {
            using (new LockingMechanism(this))
            {
                return m_rowsCallback();
            }
        }
        #region IServiceResultTableModelElement Members

        ReadOnlyCollection<ServiceResultTableElement> IServiceResultTableModelElement.Rows
        {
            get { return GetRows(); }
        }

        #endregion
    }
}
