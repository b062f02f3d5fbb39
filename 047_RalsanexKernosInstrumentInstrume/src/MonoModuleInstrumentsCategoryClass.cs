/*
 * Declares the managed wrapper for the mono-module COM instrument class. It adds location-based
 * initialization to IInstrument and reports its state through IInstrumentEvents. Its extern
 * methods have no managed body and are carried out by the COM object registered under this GUID.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.GuidAttribute("7BC233B1-B32D-47DC-A7BD-68EC5C7D3666")]
    [System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInstrumentEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class MonoModuleInstrumentsCategoryClass : IInstrument, 
        MonoModuleInstrumentsCategory, IInstrumentEvents_Event, IInitializeInstrumentLocation {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RestoreDefaultConfig();
        
        /// <summary>
        /// Takes the module's card, link, unit and slot as shorts, plus the controller CLSID and
        /// extra parameters as strings. This matches IInitializeInstrumentLocation, so calls
        /// through that interface land here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Initialize(
                [System.Runtime.InteropServices.In()] short Card, [System.Runtime.InteropServices.In()] short Link, [System.Runtime.InteropServices.In()] short Unit, [System.Runtime.InteropServices.In()] short Slot, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClsidModuleController, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SpecificParams);
    }
}
