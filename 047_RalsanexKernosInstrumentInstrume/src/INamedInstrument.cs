/*
 * Declares a COM interface with one read-only property that returns the instrument's name as a
 * BSTR marshaled into a string.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.GuidAttribute("17246BDD-7B16-4379-8A5C-37DB8C4025E0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface INamedInstrument {
        /// <summary>
        /// IInitializeInstrument.Initialize also takes a name as its first argument, but nothing in
        /// this code links the two values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        string InstrumentName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
}
