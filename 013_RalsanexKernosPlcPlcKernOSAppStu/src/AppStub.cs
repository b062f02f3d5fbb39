namespace Ralsanex.Kernos.Plc.PlcKernOSAppStub.Interop {
    
    /// <summary>
    /// Coclass interface of AppStubClass: the stub interface plus its events.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D6D6C2C2-44EF-4F1F-ABBF-923F69C50F0F")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(AppStubClass))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface AppStub : IKernOSApplicationStub, _IKernOSApplicationStubEvents_Event {
    }
}
