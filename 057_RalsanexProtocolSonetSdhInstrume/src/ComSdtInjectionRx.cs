namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9E9B5EB1-B056-462E-84D1-CA8A2551255D"), CoClass(typeof(ComSdtInjectionRxClass))]
    public interface ComSdtInjectionRx : ISdtInjectionRx, ISdtinjectionRxEvents_Event
    {
    }
}
