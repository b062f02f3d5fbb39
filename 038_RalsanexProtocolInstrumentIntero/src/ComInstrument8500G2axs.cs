namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Instrument8500G2axs.
    /// </summary>
    [ComImport, Guid("F8536BD2-F901-5591-8ADC-4027B502ACC2"), CoClass(typeof(ComInstrument8500G2axsClass))]
    public interface ComInstrument8500G2axs : IInstrument8500G2axs, IProtocolInstrumentEvents_Event
    {
    }
}
