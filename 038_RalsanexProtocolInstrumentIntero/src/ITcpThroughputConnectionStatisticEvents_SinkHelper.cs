/*
 * COM sink implementing ITcpThroughputConnectionStatisticEvents that records the cookie of its
 * connection-point registration.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// Hidden in type libraries, with no class interface exposed to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]


    public sealed class ITcpThroughputConnectionStatisticEvents_SinkHelper :
    ITcpThroughputConnectionStatisticEvents
    {

        public int m_dwCookie;

        internal ITcpThroughputConnectionStatisticEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
