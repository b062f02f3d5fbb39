namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8863F1D9-79D1-5EDA-8EF9-43BE974ED919"), CoClass(typeof(ComE3InjectionClass))]
    public interface ComE3Injection : IE3Injection, IE3InjectionEvents_Event
    {
    }
}
