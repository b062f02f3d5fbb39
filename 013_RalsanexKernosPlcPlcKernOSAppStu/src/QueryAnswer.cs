namespace Ralsanex.Kernos.Plc.PlcKernOSAppStub.Interop {
    
    /// <summary>
    /// The answer object the platform hands to QueryEndSession; the handler gives its answer by
    /// setting Value during the call.
    /// </summary>
    public interface QueryAnswer {
        
        bool Value { get; set; }
    }
}
