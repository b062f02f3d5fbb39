/*
 * COM sink exposing only its implemented interface and hidden in type libraries; m_dwCookie is 0
 * until an Advise cookie is stored.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IUserPatternConfigurationEvents_SinkHelper : IUserPatternConfigurationEvents
    {
        public int m_dwCookie;

        internal IUserPatternConfigurationEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
