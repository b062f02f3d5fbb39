/*
 * Sink object for ISdtinjectionRxEvents that keeps the advise cookie, starting at zero.
 */
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ISdtinjectionRxEvents_SinkHelper: ISdtinjectionRxEvents {
        internal ISdtinjectionRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
        /// <summary>
        /// Public so that the cookie returned by Advise can be stored here.
        /// </summary>
        public int m_dwCookie;
    }
}
