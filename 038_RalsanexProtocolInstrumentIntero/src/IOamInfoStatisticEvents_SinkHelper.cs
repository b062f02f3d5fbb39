/*
 * COM event sink hidden from type libraries with no class interface; m_dwCookie is 0 until an
 * Advise cookie is written into it.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IOamInfoStatisticEvents_SinkHelper : IOamInfoStatisticEvents
    {
        public int m_dwCookie;

        internal IOamInfoStatisticEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
