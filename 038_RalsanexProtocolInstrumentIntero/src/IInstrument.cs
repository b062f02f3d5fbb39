namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Instrument interface of the coclass; no member of it is called through this type.
    /// </summary>
    [ComImport, Guid("C37A7889-8323-5DD3-B280-D277085EC432"), TypeLibType((short)4160)]
    public interface IInstrument
    {
		[System.Runtime.InteropServices.DispId(7)]
		EInstrumentState InstrumentState { get; }
    }
}
