/*
 * Declares a COM interface that initializes an instrument by position rather than by name. It
 * takes four 16-bit location numbers, the CLSID of a module controller as a string, and a string
 * of extra parameters.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("2C489EB3-0972-4C6A-A15E-B7967537ABE7")]
    public interface IInitializeInstrumentLocation {
        /// <summary>
        /// Card, Link, Unit and Slot are in-only shorts, so no value above 32767 can be passed.
        /// IMonoModuleInstrument.GetLocation returns four values with these same names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Initialize(
                    [System.Runtime.InteropServices.InAttribute()] short Card, [System.Runtime.InteropServices.InAttribute()] short Link, [System.Runtime.InteropServices.InAttribute()] short Unit, [System.Runtime.InteropServices.InAttribute()] short Slot, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClsidModuleController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SpecificParams);
    }
}
