/*
 * Model element that presents a table of records fetched on demand through RecordsCallback. Each
 * GetRows or Rows read calls the callback under the element's LockingMechanism. Only non-null
 * items of type T are kept, and they are returned as a new read-only list; a null result gives an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class RecordTableModelElement<T>: ModelElement,IRecordTableModelElement<T> where T:class
    {

        public RecordTableModelElement(SharedAccessKey accessKey) : base(true, accessKey) { }

       

        GetRecordsCallback<T> m_getRecordsCallback;
        public GetRecordsCallback<T> RecordsCallback
        {
            get { return m_getRecordsCallback; }
            set { m_getRecordsCallback = value; }
        }

        public ReadOnlyCollection<T> GetRows()
        {
            List<T> rows = new List<T>();
            using (new LockingMechanism(this))
            {
                // RecordsCallback must be set before rows are read; the callback runs while the
                // lock is held.
                IList<T> items = m_getRecordsCallback();
                if (items == null)
                    return new ReadOnlyCollection<T>(rows);
                foreach (Object item in items)
                {
                    T castedItem = item as T;
                    if(castedItem!=null)
                        rows.Add((T) castedItem);
                }
            }
            // The list is built per call, so later changes to the callback's source do not alter
            // rows already returned.
            ReadOnlyCollection<T> readOnlyRows = new ReadOnlyCollection<T>(rows);
            return readOnlyRows;
        }

        #region Implementation of IRecordTableModelElement<T>

        ReadOnlyCollection<T> IRecordTableModelElement<T>.Rows
        {
            get { return GetRows(); }
        }

        #endregion
    }
}
