/*
 * Event sink with no generated class interface and hidden from type-library browsers; m_dwCookie
 * is 0 until an Advise cookie is stored.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IDefaultTestPreferencesEthernetEvents_SinkHelper : IDefaultTestPreferencesEthernetEvents
    {
        public int m_dwCookie;

        internal IDefaultTestPreferencesEthernetEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
