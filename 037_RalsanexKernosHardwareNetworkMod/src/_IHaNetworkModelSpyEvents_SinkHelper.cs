/*
 * Receives the five string-carrying callbacks of _IHaNetworkModelSpyEvents and passes each string
 * unchanged to the delegate field named for that callback. Every method makes the same null check,
 * so only callbacks with an assigned delegate reach a listener. Listeners are wired by setting the
 * public fields after construction, because the constructor leaves them all null.
 */
namespace Ralsanex.Kernos.Hardware.NetworkModel.Interop
{
    /// <summary>
    /// With ClassInterfaceType.None, COM callers reach this object only through the spy events
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IHaNetworkModelSpyEvents_SinkHelper
        : Ralsanex.Kernos.Hardware.NetworkModel.Interop._IHaNetworkModelSpyEvents
    {
        /// <summary>
        /// Integer cookie that stays zero after construction until a caller assigns it.
        /// </summary>
        public int m_dwCookie;

        public Ralsanex.Kernos.Hardware.NetworkModel.Interop._IHaNetworkModelSpyEvents_OnModuleEventHandler m_OnModuleDelegate;
        public Ralsanex.Kernos.Hardware.NetworkModel.Interop._IHaNetworkModelSpyEvents_OnChargerEventHandler m_OnChargerDelegate;
        public Ralsanex.Kernos.Hardware.NetworkModel.Interop._IHaNetworkModelSpyEvents_OnBatteryEventHandler m_OnBatteryDelegate;
        public Ralsanex.Kernos.Hardware.NetworkModel.Interop._IHaNetworkModelSpyEvents_OnPowerPlatformUseEventHandler m_OnPowerPlatformUseDelegate;
        public Ralsanex.Kernos.Hardware.NetworkModel.Interop._IHaNetworkModelSpyEvents_OnPowerPlatformAvailableEventHandler m_OnPowerPlatformAvailableDelegate;

        /// <summary>
        /// A null info string is passed on as it is, so the delegate decides how to handle it.
        /// </summary>
        public void OnModule(string info)
        {
            if (null != m_OnModuleDelegate)
            {
                m_OnModuleDelegate(info);
            }
        }

        public void OnCharger(string info)
        {
            if (null != m_OnChargerDelegate)
            {
                m_OnChargerDelegate(info);
            }
        }

        public void OnBattery(string info)
        {
            if (null != m_OnBatteryDelegate)
            {
                m_OnBatteryDelegate(info);
            }
        }

        public void OnPowerPlatformUse(string info)
        {
            if (null != m_OnPowerPlatformUseDelegate)
            {
                m_OnPowerPlatformUseDelegate(info);
            }
        }

        public void OnPowerPlatformAvailable(string info)
        {
            if (null != m_OnPowerPlatformAvailableDelegate)
            {
                m_OnPowerPlatformAvailableDelegate(info);
            }
        }

        /// <summary>
        /// Being internal, the constructor can only be called from this assembly, and every
        /// callback is ignored until its delegate is assigned.
        /// </summary>
        internal _IHaNetworkModelSpyEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnModuleDelegate = null;
            m_OnChargerDelegate = null;
            m_OnBatteryDelegate = null;
            m_OnPowerPlatformUseDelegate = null;
            m_OnPowerPlatformAvailableDelegate = null;
        }
    }
}
