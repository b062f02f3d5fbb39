namespace Ralsanex.Protocol.Instrument.Interop
{
    // The halves of the event providers' partial classes that the import left out: Finalize, which
    // each Dispose calls, and the .NET events of the providers that only have add_/remove_ methods.

    internal sealed partial class IBaseObjectEvents2_EventProvider
    {
        /// <summary>
        /// Disconnects every sink still advised and releases the connection point; Dispose calls it.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (IBaseObjectEvents2_SinkHelper sink in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        event IBaseObjectEvents2_ObjectChangedEventHandler IBaseObjectEvents2_Event.ObjectChanged
        {
            add { add_ObjectChanged(value); }
            remove { remove_ObjectChanged(value); }
        }
    }

    internal sealed partial class IBaseObjectEvents_EventProvider
    {
        /// <summary>
        /// Disconnects every sink still advised and releases the connection point; Dispose calls it.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (IBaseObjectEvents_SinkHelper sink in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        event IBaseObjectEvents_NotifyUpdateEventHandler IBaseObjectEvents_Event.NotifyUpdate
        {
            add { add_NotifyUpdate(value); }
            remove { remove_NotifyUpdate(value); }
        }
    }

    internal sealed partial class IProtocolInstrumentEvents_EventProvider
    {
        /// <summary>
        /// Disconnects every sink still advised and releases the connection point; Dispose calls it.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (IProtocolInstrumentEvents_SinkHelper sink in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        event IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler IProtocolInstrumentEvents_Event.NotifyFwUpdateProgress
        {
            add { add_NotifyFwUpdateProgress(value); }
            remove { remove_NotifyFwUpdateProgress(value); }
        }

        event IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler IProtocolInstrumentEvents_Event.NotifyPwUpUpdateProgress
        {
            add { add_NotifyPwUpUpdateProgress(value); }
            remove { remove_NotifyPwUpUpdateProgress(value); }
        }
    }

    internal sealed partial class ITestConfigurationEvents_EventProvider
    {
        /// <summary>
        /// Disconnects every sink still advised and releases the connection point; Dispose calls it.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (ITestConfigurationEvents_SinkHelper sink in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
