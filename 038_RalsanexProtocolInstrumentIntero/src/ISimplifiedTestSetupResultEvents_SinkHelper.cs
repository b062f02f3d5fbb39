/*
 * COM-visible sink exposing only its interface and hidden from type libraries; m_dwCookie holds 0
 * until set from an Advise call.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ISimplifiedTestSetupResultEvents_SinkHelper : ISimplifiedTestSetupResultEvents
    {
        public int m_dwCookie;

        internal ISimplifiedTestSetupResultEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
