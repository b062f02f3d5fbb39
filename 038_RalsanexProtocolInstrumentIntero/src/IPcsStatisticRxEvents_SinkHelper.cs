/*
 * COM sink with no class interface, hidden from type libraries; its public m_dwCookie starts at 0
 * and later holds an Advise cookie.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IPcsStatisticRxEvents_SinkHelper : IPcsStatisticRxEvents
    {
        public int m_dwCookie;

        internal IPcsStatisticRxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
