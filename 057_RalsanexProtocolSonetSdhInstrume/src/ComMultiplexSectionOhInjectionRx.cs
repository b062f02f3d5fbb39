namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5256B6D2-D046-5AA6-9E00-3EDF4683689F"), CoClass(typeof(ComMultiplexSectionOhInjectionRxClass))]
    public interface ComMultiplexSectionOhInjectionRx : IMultiplexSectionOhInjectionRx, IMultiplexSectionOhInjectionRxEvents_Event
    {
    }
}
