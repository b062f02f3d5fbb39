/*
 * COM sink for IExpertModeInjectionEvents whose cookie field records its connection-point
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


    public sealed class IExpertModeInjectionEvents_SinkHelper :
    IExpertModeInjectionEvents
    {
        public int m_dwCookie;

        internal IExpertModeInjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
