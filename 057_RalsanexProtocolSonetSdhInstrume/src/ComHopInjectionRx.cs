namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D9035CF2-F3CA-560F-B2DF-112AED5CC9DC"), CoClass(typeof(ComHopInjectionRxClass))]
    public interface ComHopInjectionRx : IHopInjectionRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHopInjectionRxEvents_Event
    {
    }
}
