/*
 * Only the IDs1StatisticRxEvents interface exposes this sealed object to COM, since
 * ClassInterfaceType.None suppresses a class interface.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IDs1StatisticRxEvents_SinkHelper : IDs1StatisticRxEvents
    {
        /// <summary>
        /// Starts at zero; public so other code can assign it.
        /// </summary>
        public int m_dwCookie;
        internal IDs1StatisticRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
