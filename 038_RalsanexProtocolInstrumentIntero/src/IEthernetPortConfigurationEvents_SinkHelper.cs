/*
 * Sink class exposing only its implemented interface to COM; m_dwCookie starts at 0 and later
 * receives the Advise cookie.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IEthernetPortConfigurationEvents_SinkHelper : IEthernetPortConfigurationEvents
    {
        public int m_dwCookie;

        internal IEthernetPortConfigurationEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
