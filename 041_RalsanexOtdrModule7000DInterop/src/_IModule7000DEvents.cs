namespace Ralsanex.Otdr.Module7000D.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The 7000D module's source interface: the events it raises through its connection point,
    /// which _IModule7000DEvents_SinkHelper receives.
    /// </summary>
    [ComImport]
    [Guid("B20C2E12-CCC5-4C53-8A01-23FF553BE8D5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IModule7000DEvents
    {
        [DispId(1)]
        void Error([In, MarshalAs(UnmanagedType.BStr)] string AdditionalInfo, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] int Number, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string HelpFile, [In] int HelpContext, [In, MarshalAs(UnmanagedType.BStr)] string Interface);

        [DispId(2)]
        void InitDone();

        [DispId(3)]
        void FirstConnectorCheckFailed();

        [DispId(4)]
        void FirstConnectorCheckPass();

        [DispId(5)]
        void AcquisitionStarted();

        [DispId(6)]
        void AcquisitionIsReady();

        [DispId(7)]
        void AcquisitionCompleted();

        [DispId(8)]
        void LaserCoolingStarted();

        [DispId(9)]
        void LaserCoolingCompleted();

        [DispId(10)]
        void AutoSettingsWorkingAt([In] double Range, [In] double Pulse);

        [DispId(11)]
        void AutoSettingsCompleted([In] double Range, [In] double Pulse, [In] int Time);

        [DispId(12)]
        void AutoSettingsAborted();

        [DispId(13)]
        void LiveFiberDetected();

        [DispId(14)]
        void AutoSettingsStarted();

        [DispId(15)]
        void FirstConnectorCheckStarted();

        [DispId(1000)]
        void DisconnectedFromModule();

        [DispId(1001)]
        void ConnectedToModule();

        [DispId(1002)]
        void ModuleChanged();

        [DispId(1003)]
        void ModuleNotPresent();

        [DispId(1004)]
        void ConnectingToModule();

        [DispId(1005)]
        void SourceModeStopped();

        [DispId(1006)]
        void VflStopped();

    }

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_ErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string AdditionalInfo, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] int Number, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string HelpFile, [In] int HelpContext, [In, MarshalAs(UnmanagedType.BStr)] string Interface);

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_InitDoneEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_FirstConnectorCheckFailedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_FirstConnectorCheckPassEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_AcquisitionStartedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_AcquisitionIsReadyEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_AcquisitionCompletedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_LaserCoolingStartedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_LaserCoolingCompletedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_AutoSettingsWorkingAtEventHandler([In] double Range, [In] double Pulse);

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_AutoSettingsCompletedEventHandler([In] double Range, [In] double Pulse, [In] int Time);

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_AutoSettingsAbortedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_LiveFiberDetectedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_AutoSettingsStartedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_FirstConnectorCheckStartedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_DisconnectedFromModuleEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_ConnectedToModuleEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_ModuleChangedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_ModuleNotPresentEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_ConnectingToModuleEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_SourceModeStoppedEventHandler();

    [ComVisible(false)]
    public delegate void _IModule7000DEvents_VflStoppedEventHandler();
}
