namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("067AB975-846C-514C-A15C-7848C0253141"), CoClass(typeof(ComDs1InjectionClass))]
    public interface ComDs1Injection : IDs1Injection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1InjectionEvents_Event
    {
    }
}
