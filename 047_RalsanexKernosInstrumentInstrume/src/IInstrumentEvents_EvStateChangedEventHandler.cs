/*
 * Delegate type that a managed subscriber supplies to receive EvStateChanged. It is hidden from
 * COM and takes the new EInstrumentState value.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IInstrumentEvents_EvStateChangedEventHandler(
                [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Ralsanex.Kernos.Instrument.InstrumentDef.Interop.EInstrumentState")] Ralsanex.Kernos.Instrument.InstrumentDef.Interop.EInstrumentState NewState);
}
