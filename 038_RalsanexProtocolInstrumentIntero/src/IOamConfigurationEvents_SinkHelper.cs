/*
 * Sink class implementing IOamConfigurationEvents, carrying the cookie of its connection-point
 * registration.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]


    public sealed class IOamConfigurationEvents_SinkHelper :
    IOamConfigurationEvents
    {
        public int m_dwCookie;

        /// <summary>
        /// The internal constructor limits creation to this assembly.
        /// </summary>
        internal IOamConfigurationEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
