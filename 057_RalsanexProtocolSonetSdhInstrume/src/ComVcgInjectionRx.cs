namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2414E4F1-5920-5F31-825E-3B1CC7D5BDA7"), CoClass(typeof(ComVcgInjectionRxClass))]
    public interface ComVcgInjectionRx : IVcgInjectionRx, IVcgInjectionRxEvents_Event
    {
    }
}
