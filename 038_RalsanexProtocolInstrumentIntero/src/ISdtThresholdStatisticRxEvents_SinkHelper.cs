/*
 * Hidden COM event sink with no class interface; m_dwCookie starts as 0 and is meant to receive
 * the Advise cookie.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ISdtThresholdStatisticRxEvents_SinkHelper : ISdtThresholdStatisticRxEvents
    {
        public int m_dwCookie;

        internal ISdtThresholdStatisticRxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
