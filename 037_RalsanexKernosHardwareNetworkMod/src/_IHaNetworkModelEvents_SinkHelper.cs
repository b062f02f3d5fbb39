/*
 * Receives callbacks through the _IHaNetworkModelEvents interface and passes each one to the
 * delegate field that matches it. Each of the four methods checks its own delegate and, if one is
 * assigned, calls it with the same argument. The code holding this object picks which
 * notifications it hears by setting those public fields. A callback whose delegate is unset does
 * nothing.
 */
namespace Ralsanex.Kernos.Hardware.NetworkModel.Interop
{
    /// <summary>
    /// ClassInterfaceType.None means COM sees only the implemented event interface, not an
    /// automatically generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IHaNetworkModelEvents_SinkHelper
        : Ralsanex.Kernos.Hardware.NetworkModel.Interop._IHaNetworkModelEvents
    {
        /// <summary>
        /// Integer cookie that stays zero from the constructor until a caller stores a value here.
        /// </summary>
        public int m_dwCookie;

        public Ralsanex.Kernos.Hardware.NetworkModel.Interop._IHaNetworkModelEvents_DeviceChangedEventHandler m_DeviceChangedDelegate;
        public Ralsanex.Kernos.Hardware.NetworkModel.Interop._IHaNetworkModelEvents_EstimatedTimeLeftChangedEventHandler m_EstimatedTimeLeftChangedDelegate;
        public Ralsanex.Kernos.Hardware.NetworkModel.Interop._IHaNetworkModelEvents_CurrentCapacityChangedEventHandler m_CurrentCapacityChangedDelegate;
        public Ralsanex.Kernos.Hardware.NetworkModel.Interop._IHaNetworkModelEvents_AcLineStatusChangedEventHandler m_AcLineStatusChangedDelegate;

        /// <summary>
        /// Calls the delegate only when one is assigned; otherwise the notification is dropped
        /// without error.
        /// </summary>
        public void DeviceChanged()
        {
            if (null != m_DeviceChangedDelegate)
            {
                m_DeviceChangedDelegate();
            }
        }

        public void EstimatedTimeLeftChanged(int timeLeft)
        {
            if (null != m_EstimatedTimeLeftChangedDelegate)
            {
                m_EstimatedTimeLeftChangedDelegate(timeLeft);
            }
        }

        public void CurrentCapacityChanged(int capacity)
        {
            if (null != m_CurrentCapacityChangedDelegate)
            {
                m_CurrentCapacityChangedDelegate(capacity);
            }
        }

        public void AcLineStatusChanged(bool acLineStatus)
        {
            if (null != m_AcLineStatusChangedDelegate)
            {
                m_AcLineStatusChangedDelegate(acLineStatus);
            }
        }

        internal _IHaNetworkModelEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_DeviceChangedDelegate = null;
            m_EstimatedTimeLeftChangedDelegate = null;
            m_CurrentCapacityChangedDelegate = null;
            m_AcLineStatusChangedDelegate = null;
        }
    }
}
