/*
 * Sink implementing ISdtinjectionRxEvents, carrying the cookie of its connection-point
 * registration.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]


    public sealed class ISdtinjectionRxEvents_SinkHelper :
    ISdtinjectionRxEvents
    {
        /// <summary>
        /// Starts at 0 until a cookie is stored.
        /// </summary>
        public int m_dwCookie;

        internal ISdtinjectionRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
