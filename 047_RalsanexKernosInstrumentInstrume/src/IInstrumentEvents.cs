/*
 * Declares the outgoing event interface that the instrument COM classes list as their source
 * interface. It has one callback for a new state and one for a new text description of the state.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.GuidAttribute("0846AE18-750F-47A3-86E1-1231FD790AC5")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IInstrumentEvents {
        /// <summary>
        /// NewState arrives as an EInstrumentState value, and the sink helper passes it unchanged
        /// to the subscribed delegate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EvStateChanged(
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Ralsanex.Kernos.Instrument.InstrumentDef.Interop.EInstrumentState")] Ralsanex.Kernos.Instrument.InstrumentDef.Interop.EInstrumentState NewState);
        
        /// <summary>
        /// The description is a BSTR reported apart from the state, so a client that wants both
        /// must handle both callbacks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EvStateDescriptionChanged([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string NewDescription);
    }
}
