/*
 * Hidden COM sink with no class interface; m_dwCookie holds 0 until a connection-point cookie is
 * assigned.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IExpertModeStatisticEvents_SinkHelper : IExpertModeStatisticEvents
    {
        public int m_dwCookie;

        internal IExpertModeStatisticEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
