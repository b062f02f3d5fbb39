namespace Ralsanex.Kernos.Plc.PlcKernOSAppStub.Interop {
    
    /// <summary>
    /// The event methods of _IKernOSApplicationStubEvents_Event on the coclass; the runtime routes
    /// them to _IKernOSApplicationStubEvents_EventProvider.
    /// </summary>
    public partial class AppStubClass {
        
        public virtual extern void add_ChangeUsageMode(_IKernOSApplicationStubEvents_ChangeUsageModeEventHandler eventHandler);
        
        public virtual extern void remove_ChangeUsageMode(_IKernOSApplicationStubEvents_ChangeUsageModeEventHandler eventHandler);
        
        public virtual extern void add_QueryEndSession(_IKernOSApplicationStubEvents_QueryEndSessionEventHandler eventHandler);
        
        public virtual extern void remove_QueryEndSession(_IKernOSApplicationStubEvents_QueryEndSessionEventHandler eventHandler);
    }
}
