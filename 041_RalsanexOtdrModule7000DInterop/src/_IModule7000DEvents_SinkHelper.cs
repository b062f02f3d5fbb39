/*
 * Receives event calls through the _IModule7000DEvents interface and forwards each one to a
 * delegate held in a public field. Each interface method checks its own field and, when it is set,
 * invokes it with the same arguments in the same order. When the field is null, the call returns
 * with no effect. The only other state is one integer, m_dwCookie. Because the constructor is
 * internal, instances are created by code in this assembly, which then assigns the delegate fields
 * it needs.
 */
namespace Ralsanex.Otdr.Module7000D.Interop {
    using System.Security.Permissions;
    
    
    /// <summary>
    /// FHidden marks the type as hidden in a type library built from this assembly.
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM clients
    /// reach the object only through the interfaces it implements, here _IModule7000DEvents.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IModule7000DEvents_SinkHelper : _IModule7000DEvents {
        
        /// <summary>
        /// Each m_...Delegate field is public and starts as null, and whoever holds the helper
        /// assigns it directly. Assigning a field replaces any handler stored there before rather
        /// than adding to it. A combined (multicast) delegate stored in a field runs each of its
        /// targets in order when that event arrives.
        /// </summary>
        public _IModule7000DEvents_ErrorEventHandler m_ErrorDelegate;
        
        public _IModule7000DEvents_InitDoneEventHandler m_InitDoneDelegate;
        
        public _IModule7000DEvents_FirstConnectorCheckFailedEventHandler m_FirstConnectorCheckFailedDelegate;
        
        public _IModule7000DEvents_FirstConnectorCheckPassEventHandler m_FirstConnectorCheckPassDelegate;
        
        public _IModule7000DEvents_AcquisitionStartedEventHandler m_AcquisitionStartedDelegate;
        
        public _IModule7000DEvents_AcquisitionIsReadyEventHandler m_AcquisitionIsReadyDelegate;
        
        public _IModule7000DEvents_AcquisitionCompletedEventHandler m_AcquisitionCompletedDelegate;
        
        public _IModule7000DEvents_LaserCoolingStartedEventHandler m_LaserCoolingStartedDelegate;
        
        public _IModule7000DEvents_LaserCoolingCompletedEventHandler m_LaserCoolingCompletedDelegate;
        
        public _IModule7000DEvents_AutoSettingsWorkingAtEventHandler m_AutoSettingsWorkingAtDelegate;
        
        public _IModule7000DEvents_AutoSettingsCompletedEventHandler m_AutoSettingsCompletedDelegate;
        
        public _IModule7000DEvents_AutoSettingsAbortedEventHandler m_AutoSettingsAbortedDelegate;
        
        public _IModule7000DEvents_LiveFiberDetectedEventHandler m_LiveFiberDetectedDelegate;
        
        public _IModule7000DEvents_AutoSettingsStartedEventHandler m_AutoSettingsStartedDelegate;
        
        public _IModule7000DEvents_FirstConnectorCheckStartedEventHandler m_FirstConnectorCheckStartedDelegate;
        
        public _IModule7000DEvents_DisconnectedFromModuleEventHandler m_DisconnectedFromModuleDelegate;
        
        public _IModule7000DEvents_ConnectedToModuleEventHandler m_ConnectedToModuleDelegate;
        
        public _IModule7000DEvents_ModuleChangedEventHandler m_ModuleChangedDelegate;
        
        public _IModule7000DEvents_ModuleNotPresentEventHandler m_ModuleNotPresentDelegate;
        
        public _IModule7000DEvents_ConnectingToModuleEventHandler m_ConnectingToModuleDelegate;
        
        public _IModule7000DEvents_SourceModeStoppedEventHandler m_SourceModeStoppedDelegate;
        
        public _IModule7000DEvents_VflStoppedEventHandler m_VflStoppedDelegate;
        
        /// <summary>
        /// The constructor sets this integer to 0, and none of the event methods in this class read
        /// or change it, so its value is whatever the code holding the helper stores there.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Error forwards all seven arguments unchanged and in position: string, string, int,
        /// string, string, int, string. An exception thrown by the handler is not caught here, so
        /// it propagates back to whoever called Error.
        /// </summary>
        public void Error(string a, string b, int c, string d, string e, int f, string g) {
            if ((this.m_ErrorDelegate != null)) {
                this.m_ErrorDelegate(a, b, c, d, e, f, g);
            }
            else {
            }
        }
        
        /// <summary>
        /// InitDone and the other parameterless methods below follow the same pattern. With no
        /// handler assigned, the notification is dropped rather than queued. A handler assigned
        /// later therefore never sees events that arrived before it was set.
        /// </summary>
        public void InitDone() {
            if ((this.m_InitDoneDelegate != null)) {
                this.m_InitDoneDelegate();
            }
            else {
            }
        }
        
        public void FirstConnectorCheckFailed() {
            if ((this.m_FirstConnectorCheckFailedDelegate != null)) {
                this.m_FirstConnectorCheckFailedDelegate();
            }
            else {
            }
        }
        
        public void FirstConnectorCheckPass() {
            if ((this.m_FirstConnectorCheckPassDelegate != null)) {
                this.m_FirstConnectorCheckPassDelegate();
            }
            else {
            }
        }
        
        public void AcquisitionStarted() {
            if ((this.m_AcquisitionStartedDelegate != null)) {
                this.m_AcquisitionStartedDelegate();
            }
            else {
            }
        }
        
        public void AcquisitionIsReady() {
            if ((this.m_AcquisitionIsReadyDelegate != null)) {
                this.m_AcquisitionIsReadyDelegate();
            }
            else {
            }
        }
        
        public void AcquisitionCompleted() {
            if ((this.m_AcquisitionCompletedDelegate != null)) {
                this.m_AcquisitionCompletedDelegate();
            }
            else {
            }
        }
        
        public void LaserCoolingStarted() {
            if ((this.m_LaserCoolingStartedDelegate != null)) {
                this.m_LaserCoolingStartedDelegate();
            }
            else {
            }
        }
        
        public void LaserCoolingCompleted() {
            if ((this.m_LaserCoolingCompletedDelegate != null)) {
                this.m_LaserCoolingCompletedDelegate();
            }
            else {
            }
        }
        
        /// <summary>
        /// AutoSettingsWorkingAt passes its two doubles straight through with no range check or
        /// conversion. Values such as NaN or infinity reach the handler exactly as the caller
        /// supplied them.
        /// </summary>
        public void AutoSettingsWorkingAt(double a, double b) {
            if ((this.m_AutoSettingsWorkingAtDelegate != null)) {
                this.m_AutoSettingsWorkingAtDelegate(a, b);
            }
            else {
            }
        }
        
        /// <summary>
        /// AutoSettingsCompleted forwards two doubles and then an int in the same order it received
        /// them. A handler bound to this field must match that three-argument shape to be assigned.
        /// </summary>
        public void AutoSettingsCompleted(double a, double b, int c) {
            if ((this.m_AutoSettingsCompletedDelegate != null)) {
                this.m_AutoSettingsCompletedDelegate(a, b, c);
            }
            else {
            }
        }
        
        public void AutoSettingsAborted() {
            if ((this.m_AutoSettingsAbortedDelegate != null)) {
                this.m_AutoSettingsAbortedDelegate();
            }
            else {
            }
        }
        
        public void LiveFiberDetected() {
            if ((this.m_LiveFiberDetectedDelegate != null)) {
                this.m_LiveFiberDetectedDelegate();
            }
            else {
            }
        }
        
        public void AutoSettingsStarted() {
            if ((this.m_AutoSettingsStartedDelegate != null)) {
                this.m_AutoSettingsStartedDelegate();
            }
            else {
            }
        }
        
        public void FirstConnectorCheckStarted() {
            if ((this.m_FirstConnectorCheckStartedDelegate != null)) {
                this.m_FirstConnectorCheckStartedDelegate();
            }
            else {
            }
        }
        
        /// <summary>
        /// DisconnectedFromModule, ConnectedToModule and ConnectingToModule each have a separate
        /// field. To observe the full connection sequence, all three fields have to be set;
        /// otherwise some of those notifications are silently skipped.
        /// </summary>
        public void DisconnectedFromModule() {
            if ((this.m_DisconnectedFromModuleDelegate != null)) {
                this.m_DisconnectedFromModuleDelegate();
            }
            else {
            }
        }
        
        public void ConnectedToModule() {
            if ((this.m_ConnectedToModuleDelegate != null)) {
                this.m_ConnectedToModuleDelegate();
            }
            else {
            }
        }
        
        public void ModuleChanged() {
            if ((this.m_ModuleChangedDelegate != null)) {
                this.m_ModuleChangedDelegate();
            }
            else {
            }
        }
        
        public void ModuleNotPresent() {
            if ((this.m_ModuleNotPresentDelegate != null)) {
                this.m_ModuleNotPresentDelegate();
            }
            else {
            }
        }
        
        public void ConnectingToModule() {
            if ((this.m_ConnectingToModuleDelegate != null)) {
                this.m_ConnectingToModuleDelegate();
            }
            else {
            }
        }
        
        public void SourceModeStopped() {
            if ((this.m_SourceModeStoppedDelegate != null)) {
                this.m_SourceModeStoppedDelegate();
            }
            else {
            }
        }
        
        /// <summary>
        /// VflStopped is the last of the 22 event methods, and each of them reads only its own
        /// field. A handler stored for one event therefore never receives another event, even when
        /// several fields hold the same delegate.
        /// </summary>
        public void VflStopped() {
            if ((this.m_VflStoppedDelegate != null)) {
                this.m_VflStoppedDelegate();
            }
            else {
            }
        }
        
        /// <summary>
        /// Sets the cookie to 0 and every delegate field to null. These are the same values the
        /// runtime gives by default, so a freshly built helper forwards nothing until fields are
        /// assigned. Being internal, it cannot be constructed from outside this assembly.
        /// </summary>
        internal _IModule7000DEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ErrorDelegate = null;
            this.m_InitDoneDelegate = null;
            this.m_FirstConnectorCheckFailedDelegate = null;
            this.m_FirstConnectorCheckPassDelegate = null;
            this.m_AcquisitionStartedDelegate = null;
            this.m_AcquisitionIsReadyDelegate = null;
            this.m_AcquisitionCompletedDelegate = null;
            this.m_LaserCoolingStartedDelegate = null;
            this.m_LaserCoolingCompletedDelegate = null;
            this.m_AutoSettingsWorkingAtDelegate = null;
            this.m_AutoSettingsCompletedDelegate = null;
            this.m_AutoSettingsAbortedDelegate = null;
            this.m_LiveFiberDetectedDelegate = null;
            this.m_AutoSettingsStartedDelegate = null;
            this.m_FirstConnectorCheckStartedDelegate = null;
            this.m_DisconnectedFromModuleDelegate = null;
            this.m_ConnectedToModuleDelegate = null;
            this.m_ModuleChangedDelegate = null;
            this.m_ModuleNotPresentDelegate = null;
            this.m_ConnectingToModuleDelegate = null;
            this.m_SourceModeStoppedDelegate = null;
            this.m_VflStoppedDelegate = null;
        }
    }
}
