/*
 * Sink class with no generated class interface, hidden from type-library browsers; m_dwCookie
 * stays 0 until an Advise cookie is assigned.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ITrafficStreamThroughputStatisticRxEvents_SinkHelper : ITrafficStreamThroughputStatisticRxEvents
    {
        public int m_dwCookie;

        internal ITrafficStreamThroughputStatisticRxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
