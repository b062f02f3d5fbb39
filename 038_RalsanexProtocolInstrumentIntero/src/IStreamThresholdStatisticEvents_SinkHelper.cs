/*
 * COM sink for IStreamThresholdStatisticEvents holding the cookie of its connection-point
 * registration.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]


    public sealed class IStreamThresholdStatisticEvents_SinkHelper :
    IStreamThresholdStatisticEvents
    {
        public int m_dwCookie;

        internal IStreamThresholdStatisticEvents_SinkHelper()
        {
            // The cookie is 0 until one is assigned.
            m_dwCookie = 0;
        }
    }
}
