namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("0F7AD248-79A9-5B1E-9AE6-7E0F5E4EDCFD"), CoClass(typeof(ComHopInjectionClass))]
    public interface ComHopInjection : IHopInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHopInjectionEvents_Event
    {
    }
}
