namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ElectricalRj45ThresholdInjectionRx.
    /// </summary>
    [ComImport, Guid("8E8AD2AC-06D4-4FA6-8F85-6F4D3BDA667F"), CoClass(typeof(ComElectricalRj45ThresholdInjectionRxClass))]
    public interface ComElectricalRj45ThresholdInjectionRx : IElectricalRj45ThresholdInjectionRx, IElectricalRj45ThresholdInjectionRxEvents_Event
    {
    }
}
