namespace Ralsanex.Otdr.Module7000D.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class _IModule7000Events_EventProvider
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
                    foreach (_IModule7000Events_SinkHelper helper in m_aEventSinkHelpers)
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
