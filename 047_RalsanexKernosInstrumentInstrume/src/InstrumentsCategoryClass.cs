/*
 * Declares the managed wrapper for a COM instrument class, selected by its class GUID, that
 * implements IInstrument and raises IInstrumentEvents as its event source.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.GuidAttribute("B3C978F3-6360-40F0-9E0A-41FCFDFE9947")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInstrumentEvents\0\0")]
    public partial class InstrumentsCategoryClass : IInstrument, InstrumentsCategory, 
        IInstrumentEvents_Event {
        /// <summary>
        /// Extern with no managed body, so the call goes to the COM object's RestoreDefaultConfig.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RestoreDefaultConfig();
    }
}
