namespace Ralsanex.Kernos.Hardware.NetworkModel.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The network model's power and device events, as _IHaNetworkModelEvents_SinkHelper receives
    /// them. The GUID is the one _IHaNetworkModelEvents_EventProvider asks the connection point for.
    /// </summary>
    [ComImport, Guid("56A02A28-C4FD-4EFF-869F-AD9C7194E88C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IHaNetworkModelEvents
    {
        void DeviceChanged();

        void EstimatedTimeLeftChanged(int timeLeft);

        void CurrentCapacityChanged(int capacity);

        void AcLineStatusChanged(bool acLineStatus);
    }

    /// <summary>
    /// The event side of _IHaNetworkModelEvents, which the runtime routes to
    /// _IHaNetworkModelEvents_EventProvider (its add_/remove_ methods); nothing in the tree subscribes.
    /// </summary>
    [ComEventInterface(typeof(_IHaNetworkModelEvents), typeof(_IHaNetworkModelEvents_EventProvider)), ComVisible(false)]
    public interface _IHaNetworkModelEvents_Event
    {
    }

    [ComVisible(false)]
    public delegate void _IHaNetworkModelEvents_DeviceChangedEventHandler();

    [ComVisible(false)]
    public delegate void _IHaNetworkModelEvents_EstimatedTimeLeftChangedEventHandler(int timeLeft);

    [ComVisible(false)]
    public delegate void _IHaNetworkModelEvents_CurrentCapacityChangedEventHandler(int capacity);

    [ComVisible(false)]
    public delegate void _IHaNetworkModelEvents_AcLineStatusChangedEventHandler(bool acLineStatus);
}
