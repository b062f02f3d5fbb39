namespace Ralsanex.Kernos.Hardware.NetworkModel.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The network model's trace events (module, charger, battery, platform power), as
    /// _IHaNetworkModelSpyEvents_SinkHelper receives them. The GUID is the one
    /// _IHaNetworkModelSpyEvents_EventProvider asks the connection point for.
    /// </summary>
    [ComImport, Guid("2D84F985-52FB-4B4B-A5E1-4B333452CF40"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IHaNetworkModelSpyEvents
    {
        void OnModule([MarshalAs(UnmanagedType.BStr)] string info);

        void OnCharger([MarshalAs(UnmanagedType.BStr)] string info);

        void OnBattery([MarshalAs(UnmanagedType.BStr)] string info);

        void OnPowerPlatformUse([MarshalAs(UnmanagedType.BStr)] string info);

        void OnPowerPlatformAvailable([MarshalAs(UnmanagedType.BStr)] string info);
    }

    /// <summary>
    /// The event side of _IHaNetworkModelSpyEvents, which the runtime routes to
    /// _IHaNetworkModelSpyEvents_EventProvider (its add_/remove_ methods); nothing in the tree subscribes.
    /// </summary>
    [ComEventInterface(typeof(_IHaNetworkModelSpyEvents), typeof(_IHaNetworkModelSpyEvents_EventProvider)), ComVisible(false)]
    public interface _IHaNetworkModelSpyEvents_Event
    {
    }

    [ComVisible(false)]
    public delegate void _IHaNetworkModelSpyEvents_OnModuleEventHandler(string info);

    [ComVisible(false)]
    public delegate void _IHaNetworkModelSpyEvents_OnChargerEventHandler(string info);

    [ComVisible(false)]
    public delegate void _IHaNetworkModelSpyEvents_OnBatteryEventHandler(string info);

    [ComVisible(false)]
    public delegate void _IHaNetworkModelSpyEvents_OnPowerPlatformUseEventHandler(string info);

    [ComVisible(false)]
    public delegate void _IHaNetworkModelSpyEvents_OnPowerPlatformAvailableEventHandler(string info);
}
