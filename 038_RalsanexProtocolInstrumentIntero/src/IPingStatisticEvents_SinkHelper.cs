/*
 * Receives IPingStatisticEvents calls from COM and forwards each one to the delegate the provider
 * stored. A helper made for one event leaves its other two slots null.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]


    public sealed class IPingStatisticEvents_SinkHelper : IPingStatisticEvents
    {
        /// <summary>
        /// Each callback checks its own slot for null, so a call for an event this helper was not
        /// created for is ignored.
        /// </summary>
        public void RecordAdded(string recordId)
        {
            if (m_RecordAddedDelegate != null)
            {
                m_RecordAddedDelegate(recordId);
            }
        }

        public void Created()
        {
            if (m_CreatedDelegate != null)
            {
                m_CreatedDelegate();
            }
        }

        public void Cleared()
        {
            if (m_ClearedDelegate != null)
            {
                m_ClearedDelegate();
            }
        }

        /// <summary>
        /// Holds the cookie from Advise, which the provider passes to Unadvise.
        /// </summary>
        public int m_dwCookie;

        public IPingStatisticEvents_RecordAddedEventHandler m_RecordAddedDelegate;

        public IPingStatisticEvents_CreatedEventHandler m_CreatedDelegate;

        public IPingStatisticEvents_ClearedEventHandler m_ClearedDelegate;

        internal IPingStatisticEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_RecordAddedDelegate = null;
            m_CreatedDelegate = null;
            m_ClearedDelegate = null;
        }
    }
}
