/*
 * Declares a hidden COM event sink for simplified test configuration events; its only state is a
 * public int cookie.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class ISimplifiedTestConfigurationEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.ISimplifiedTestConfigurationEvents
    {
        public int m_dwCookie;
        internal ISimplifiedTestConfigurationEvents_SinkHelper()
        {
            // Starts at zero, and nothing in this class changes it afterward.
            m_dwCookie = 0;
        }
    }
}
