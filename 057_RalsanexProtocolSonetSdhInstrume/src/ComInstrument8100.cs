namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5C732A13-901C-5331-A387-CC87394F12FB"), CoClass(typeof(ComInstrument8100Class))]
    public interface ComInstrument8100 : IInstrument8100, IInstrument8100Events_Event, Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInstrumentEvents_Event
    {
    }
}
