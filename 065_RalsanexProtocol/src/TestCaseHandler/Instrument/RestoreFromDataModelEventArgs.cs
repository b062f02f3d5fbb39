/*
 * Tells DataModelRestored handlers whether restoring a test from its data model succeeded,
 * together with the COMException behind a failure.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
    public class RestoreFromDataModelEventArgs : EventArgs
    {
        private bool m_succeeded;
        private COMException m_comException;

        public RestoreFromDataModelEventArgs(bool succeeded, COMException comException)
        {
            m_succeeded = succeeded;
            // Stored as given with no link to Succeeded, so handlers should check Succeeded first
            // and allow for a null exception.
            m_comException = comException;
        }

        public bool Succeeded
        {
            get
            {
                return m_succeeded;
            }
        }

        public COMException COMException
        {
            get
            {
                return m_comException;
            }
        }
    }
}
