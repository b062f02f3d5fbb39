/*
 * Declares the base COM instrument interface, whose only member resets the instrument's
 * configuration. InstrumentsCategoryClass and MonoModuleInstrumentsCategoryClass both implement
 * it.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.GuidAttribute("F70D073B-27BF-4047-9BAE-4D3A34A6458D")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInstrument {
        /// <summary>
        /// Takes no arguments and returns nothing, so failure shows only as an exception from the
        /// COM error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RestoreDefaultConfig();
    }
}
