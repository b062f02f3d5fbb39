/*
 * Declares a vtable-bound COM interface with three read/write properties: an Enable switch, a
 * Modulation switch and a numeric ModulationValue. Declaration order sets the vtable slots.
 */
namespace Ralsanex.Otdr.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0FE1B31D-A095-4CB6-BD87-87DB625A545E")]
    internal interface IVfl
    {
        
        [DispId(0x60010000)]
        bool Enable { get; set; }
        
        [DispId(0x60010002)]
        bool Modulation { get; set; }
        
        [DispId(0x60010004)]
        double ModulationValue { get; set; }
    }
}
