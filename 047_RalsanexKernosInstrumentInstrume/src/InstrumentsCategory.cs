namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    /// <summary>
    /// The coclass interface of InstrumentsCategoryClass: its default interface IInstrument (whose IID it
    /// carries) with the instrument events.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.GuidAttribute("F70D073B-27BF-4047-9BAE-4D3A34A6458D")]
    [System.Runtime.InteropServices.CoClass(typeof(InstrumentsCategoryClass))]
    public interface InstrumentsCategory : IInstrument, IInstrumentEvents_Event {
    }
}
