/*
 * Sink type exposing only its interface to COM and hidden in type libraries; m_dwCookie stays 0
 * until Advise supplies a cookie.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IOpticalConnectorStatisticRxEvents_SinkHelper : IOpticalConnectorStatisticRxEvents
    {
        public int m_dwCookie;

        internal IOpticalConnectorStatisticRxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
