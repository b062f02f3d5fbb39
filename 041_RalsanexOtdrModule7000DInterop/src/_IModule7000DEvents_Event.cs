namespace Ralsanex.Otdr.Module7000D.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The managed face of _IModule7000DEvents, which _IModule7000DEvents_EventProvider
    /// implements: one add and one remove method per event.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_IModule7000DEvents), typeof(_IModule7000DEvents_EventProvider))]
    public interface _IModule7000DEvents_Event
    {
        void add_Error(_IModule7000DEvents_ErrorEventHandler handler);
        void remove_Error(_IModule7000DEvents_ErrorEventHandler handler);
        void add_InitDone(_IModule7000DEvents_InitDoneEventHandler handler);
        void remove_InitDone(_IModule7000DEvents_InitDoneEventHandler handler);
        void add_FirstConnectorCheckFailed(_IModule7000DEvents_FirstConnectorCheckFailedEventHandler handler);
        void remove_FirstConnectorCheckFailed(_IModule7000DEvents_FirstConnectorCheckFailedEventHandler handler);
        void add_FirstConnectorCheckPass(_IModule7000DEvents_FirstConnectorCheckPassEventHandler handler);
        void remove_FirstConnectorCheckPass(_IModule7000DEvents_FirstConnectorCheckPassEventHandler handler);
        void add_AcquisitionStarted(_IModule7000DEvents_AcquisitionStartedEventHandler handler);
        void remove_AcquisitionStarted(_IModule7000DEvents_AcquisitionStartedEventHandler handler);
        void add_AcquisitionIsReady(_IModule7000DEvents_AcquisitionIsReadyEventHandler handler);
        void remove_AcquisitionIsReady(_IModule7000DEvents_AcquisitionIsReadyEventHandler handler);
        void add_AcquisitionCompleted(_IModule7000DEvents_AcquisitionCompletedEventHandler handler);
        void remove_AcquisitionCompleted(_IModule7000DEvents_AcquisitionCompletedEventHandler handler);
        void add_LaserCoolingStarted(_IModule7000DEvents_LaserCoolingStartedEventHandler handler);
        void remove_LaserCoolingStarted(_IModule7000DEvents_LaserCoolingStartedEventHandler handler);
        void add_LaserCoolingCompleted(_IModule7000DEvents_LaserCoolingCompletedEventHandler handler);
        void remove_LaserCoolingCompleted(_IModule7000DEvents_LaserCoolingCompletedEventHandler handler);
        void add_AutoSettingsWorkingAt(_IModule7000DEvents_AutoSettingsWorkingAtEventHandler handler);
        void remove_AutoSettingsWorkingAt(_IModule7000DEvents_AutoSettingsWorkingAtEventHandler handler);
        void add_AutoSettingsCompleted(_IModule7000DEvents_AutoSettingsCompletedEventHandler handler);
        void remove_AutoSettingsCompleted(_IModule7000DEvents_AutoSettingsCompletedEventHandler handler);
        void add_AutoSettingsAborted(_IModule7000DEvents_AutoSettingsAbortedEventHandler handler);
        void remove_AutoSettingsAborted(_IModule7000DEvents_AutoSettingsAbortedEventHandler handler);
        void add_LiveFiberDetected(_IModule7000DEvents_LiveFiberDetectedEventHandler handler);
        void remove_LiveFiberDetected(_IModule7000DEvents_LiveFiberDetectedEventHandler handler);
        void add_AutoSettingsStarted(_IModule7000DEvents_AutoSettingsStartedEventHandler handler);
        void remove_AutoSettingsStarted(_IModule7000DEvents_AutoSettingsStartedEventHandler handler);
        void add_FirstConnectorCheckStarted(_IModule7000DEvents_FirstConnectorCheckStartedEventHandler handler);
        void remove_FirstConnectorCheckStarted(_IModule7000DEvents_FirstConnectorCheckStartedEventHandler handler);
        void add_DisconnectedFromModule(_IModule7000DEvents_DisconnectedFromModuleEventHandler handler);
        void remove_DisconnectedFromModule(_IModule7000DEvents_DisconnectedFromModuleEventHandler handler);
        void add_ConnectedToModule(_IModule7000DEvents_ConnectedToModuleEventHandler handler);
        void remove_ConnectedToModule(_IModule7000DEvents_ConnectedToModuleEventHandler handler);
        void add_ModuleChanged(_IModule7000DEvents_ModuleChangedEventHandler handler);
        void remove_ModuleChanged(_IModule7000DEvents_ModuleChangedEventHandler handler);
        void add_ModuleNotPresent(_IModule7000DEvents_ModuleNotPresentEventHandler handler);
        void remove_ModuleNotPresent(_IModule7000DEvents_ModuleNotPresentEventHandler handler);
        void add_ConnectingToModule(_IModule7000DEvents_ConnectingToModuleEventHandler handler);
        void remove_ConnectingToModule(_IModule7000DEvents_ConnectingToModuleEventHandler handler);
        void add_SourceModeStopped(_IModule7000DEvents_SourceModeStoppedEventHandler handler);
        void remove_SourceModeStopped(_IModule7000DEvents_SourceModeStoppedEventHandler handler);
        void add_VflStopped(_IModule7000DEvents_VflStoppedEventHandler handler);
        void remove_VflStopped(_IModule7000DEvents_VflStoppedEventHandler handler);
    }
}
