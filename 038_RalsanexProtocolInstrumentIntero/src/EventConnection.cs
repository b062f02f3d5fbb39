namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Disconnection shared by the event providers' Finalize methods.
    /// </summary>
    internal static class EventConnection
    {
        /// <summary>
        /// Unadvises each sink still in the list by its cookie, then releases the connection
        /// point; nothing is done when the provider never connected.
        /// </summary>
        internal static void Release(ref IConnectionPoint connectionPoint, ref ArrayList sinks, Func<object, int> cookie)
        {
            if (connectionPoint == null)
            {
                return;
            }
            foreach (object sink in sinks)
            {
                connectionPoint.Unadvise(cookie(sink));
            }
            Marshal.ReleaseComObject(connectionPoint);
            connectionPoint = null;
            sinks = null;
        }
    }
}
