/*
 * Declares a COM interface with two read-only integer properties that give a mono-module
 * instrument's logical unit number and slot index.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.GuidAttribute("11C78847-7D2D-4E2B-922B-3947172263A3")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMonoModuleInstrumentAdditionalInfo {
        /// <summary>
        /// Both are int, which is wider than the short Unit and Slot used by GetLocation, and this
        /// code does not convert between them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        int UnitLogicalNumber {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678273)]
        int SlotIndex {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
