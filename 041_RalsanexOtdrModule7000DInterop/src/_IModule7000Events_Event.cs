namespace Ralsanex.Otdr.Module7000D.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The managed face of the module's _IModule7000Events source interface, as this interop
    /// assembly exposes it: _IModule7000Events_EventProvider implements its events.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(Ralsanex.Otdr.Module7000.Interop._IModule7000Events), typeof(_IModule7000Events_EventProvider))]
    public interface _IModule7000Events_Event
    {
        event _IModule7000Events_ErrorEventHandler Error;
        event _IModule7000Events_InitDoneEventHandler InitDone;
        event _IModule7000Events_FirstConnectorCheckFailedEventHandler FirstConnectorCheckFailed;
        event _IModule7000Events_FirstConnectorCheckPassEventHandler FirstConnectorCheckPass;
        event _IModule7000Events_AcquisitionStartedEventHandler AcquisitionStarted;
        event _IModule7000Events_AcquisitionIsReadyEventHandler AcquisitionIsReady;
        event _IModule7000Events_AcquisitionCompletedEventHandler AcquisitionCompleted;
        event _IModule7000Events_LaserCoolingStartedEventHandler LaserCoolingStarted;
        event _IModule7000Events_LaserCoolingCompletedEventHandler LaserCoolingCompleted;
        event _IModule7000Events_AutoSettingsWorkingAtEventHandler AutoSettingsWorkingAt;
        event _IModule7000Events_AutoSettingsCompletedEventHandler AutoSettingsCompleted;
        event _IModule7000Events_AutoSettingsAbortedEventHandler AutoSettingsAborted;
        event _IModule7000Events_LiveFiberDetectedEventHandler LiveFiberDetected;
        event _IModule7000Events_AutoSettingsStartedEventHandler AutoSettingsStarted;
        event _IModule7000Events_FirstConnectorCheckStartedEventHandler FirstConnectorCheckStarted;
    }

    [ComVisible(false)]
    public delegate void _IModule7000Events_ErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string AdditionalInfo, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] int Number, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string HelpFile, [In] int HelpContext, [In, MarshalAs(UnmanagedType.BStr)] string Interface);

    [ComVisible(false)]
    public delegate void _IModule7000Events_InitDoneEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000Events_FirstConnectorCheckFailedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000Events_FirstConnectorCheckPassEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000Events_AcquisitionStartedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000Events_AcquisitionIsReadyEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000Events_AcquisitionCompletedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000Events_LaserCoolingStartedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000Events_LaserCoolingCompletedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000Events_AutoSettingsWorkingAtEventHandler([In] double Range, [In] double Pulse);

    [ComVisible(false)]
    public delegate void _IModule7000Events_AutoSettingsCompletedEventHandler([In] double Range, [In] double Pulse, [In] int Time);

    [ComVisible(false)]
    public delegate void _IModule7000Events_AutoSettingsAbortedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000Events_LiveFiberDetectedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000Events_AutoSettingsStartedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000Events_FirstConnectorCheckStartedEventHandler();
}
