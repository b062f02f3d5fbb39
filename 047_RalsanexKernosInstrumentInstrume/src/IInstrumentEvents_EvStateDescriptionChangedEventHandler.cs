/*
 * Delegate type for EvStateDescriptionChanged subscribers, hidden from COM, that takes the new
 * description string.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IInstrumentEvents_EvStateDescriptionChangedEventHandler(
                [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string NewDescription);
}
