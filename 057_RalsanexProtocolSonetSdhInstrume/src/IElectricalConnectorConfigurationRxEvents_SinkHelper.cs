/*
 * This sealed object reaches COM only through IElectricalConnectorConfigurationRxEvents, because
 * ClassInterfaceType.None keeps a class interface from being generated.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IElectricalConnectorConfigurationRxEvents_SinkHelper : IElectricalConnectorConfigurationRxEvents
    {
        public int m_dwCookie;
        /// <summary>
        /// Internal constructor, so only this assembly can create it; cookie begins at zero.
        /// </summary>
        internal IElectricalConnectorConfigurationRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
