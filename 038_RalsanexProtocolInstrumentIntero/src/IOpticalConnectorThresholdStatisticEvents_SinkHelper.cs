/*
 * COM sink implementing IOpticalConnectorThresholdStatisticEvents, hidden in the type library and
 * without a class interface.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]


    public sealed class IOpticalConnectorThresholdStatisticEvents_SinkHelper :
    IOpticalConnectorThresholdStatisticEvents
    {
        public int m_dwCookie;

        internal IOpticalConnectorThresholdStatisticEvents_SinkHelper()
        {
            // The cookie starts at 0 until one is assigned.
            m_dwCookie = 0;
        }
    }
}
