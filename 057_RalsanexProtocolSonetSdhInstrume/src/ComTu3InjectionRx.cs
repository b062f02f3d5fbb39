namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B66AC9E4-B7D5-5AE0-AC40-6052F90D4D6D"), CoClass(typeof(ComTu3InjectionRxClass))]
    public interface ComTu3InjectionRx : ITu3InjectionRx, ITu3InjectionRxEvents_Event
    {
    }
}
