/*
 * Declares a COM interface with a single read-only property that returns another view of the
 * instrument as a late-bound object.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("7F67B2D3-1EAB-49F5-90B7-FA202C0C1E4B")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IInstrumentAccess {
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        object ReadOnlyFacade {
            // The result is marshaled as IDispatch, so callers get a plain object. To reach its
            // members they must use late binding or cast it to a known interface.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }
}
