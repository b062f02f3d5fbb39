/*
 * Sink object for IEpmsStatisticRxEvents, hidden in the type library and exposing no class
 * interface to COM.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]


    public sealed class IEpmsStatisticRxEvents_SinkHelper :
    IEpmsStatisticRxEvents
    {
        /// <summary>
        /// Starts at 0 until a cookie is assigned.
        /// </summary>
        public int m_dwCookie;

        internal IEpmsStatisticRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
