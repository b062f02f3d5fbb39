/*
 * Sink for IPatternConfigurationTxEvents holding the cookie of its connection-point registration.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]


    public sealed class IPatternConfigurationTxEvents_SinkHelper :
    IPatternConfigurationTxEvents
    {
        public int m_dwCookie;

        /// <summary>
        /// Internal, so only this assembly creates instances; the cookie starts at 0.
        /// </summary>
        internal IPatternConfigurationTxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
