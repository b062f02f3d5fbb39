/*
 * Sink for IPatternConfigurationRxEvents that records the cookie of its connection-point
 * registration.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// Hidden in type libraries and exposes no class interface to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]


    public sealed class IPatternConfigurationRxEvents_SinkHelper :
    IPatternConfigurationRxEvents
    {
        public int m_dwCookie;

        internal IPatternConfigurationRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
