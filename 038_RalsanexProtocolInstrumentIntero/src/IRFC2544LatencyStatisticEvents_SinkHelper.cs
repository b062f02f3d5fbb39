/*
 * COM sink for IRFC2544LatencyStatisticEvents whose cookie identifies its connection-point
 * registration.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// Exposes no class interface to COM and is hidden in type libraries.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]


    public sealed class IRFC2544LatencyStatisticEvents_SinkHelper :
    IRFC2544LatencyStatisticEvents
    {
        public int m_dwCookie;

        internal IRFC2544LatencyStatisticEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
