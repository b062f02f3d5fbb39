namespace Ralsanex.Kernos.Plc.PlcKernOSAppStub.Interop {
    
    /// <summary>
    /// Events of _IKernOSApplicationStubEvents, as their add_/remove_ methods: the runtime hands
    /// these calls to _IKernOSApplicationStubEvents_EventProvider, which connects each handler to
    /// the COM object's connection point.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_IKernOSApplicationStubEvents), typeof(_IKernOSApplicationStubEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(16)))]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _IKernOSApplicationStubEvents_Event {
        
        void add_ChangeUsageMode(_IKernOSApplicationStubEvents_ChangeUsageModeEventHandler eventHandler);
        
        void remove_ChangeUsageMode(_IKernOSApplicationStubEvents_ChangeUsageModeEventHandler eventHandler);
        
        void add_QueryEndSession(_IKernOSApplicationStubEvents_QueryEndSessionEventHandler eventHandler);
        
        void remove_QueryEndSession(_IKernOSApplicationStubEvents_QueryEndSessionEventHandler eventHandler);
    }
}
