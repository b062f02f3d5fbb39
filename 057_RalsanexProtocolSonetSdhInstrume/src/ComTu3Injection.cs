namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("561DD483-0A9F-5E33-B484-A6880E3C5297"), CoClass(typeof(ComTu3InjectionClass))]
    public interface ComTu3Injection : ITu3Injection, ITu3InjectionEvents_Event
    {
    }
}
