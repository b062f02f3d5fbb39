/*
 * COM sink for ITrafficStreamStatisticRxEvents whose cookie identifies its connection-point
 * registration.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]


    public sealed class ITrafficStreamStatisticRxEvents_SinkHelper :
    ITrafficStreamStatisticRxEvents
    {
        public int m_dwCookie;

        internal ITrafficStreamStatisticRxEvents_SinkHelper()
        {
            // The cookie stays 0 until one is assigned.
            m_dwCookie = 0;
        }
    }
}
