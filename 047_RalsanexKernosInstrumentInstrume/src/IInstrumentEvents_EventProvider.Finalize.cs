namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class IInstrumentEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink still connected and releases the connection point; Dispose calls
        /// it. It hides object.Finalize, which C# does not let Dispose call.
        /// </summary>
        private void Finalize()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (IInstrumentEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
