/*
 * Declares a vtable-bound COM interface that exposes acquisition progress as three read-only
 * values: time remaining, time elapsed and the current EAcquisitionState.
 */
namespace Ralsanex.Otdr.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("559E1D42-B9B4-4778-B7CB-D1418B853B43")]
    internal interface IStatus
    {
        
        [DispId(0x60010000)]
        int TimeRemaining { get; }
        
        [DispId(0x60010001)]
        int TimeElapsed { get; }
        
        [DispId(0x60010002)]
        EAcquisitionState AcquisitionState { get; }
    }
}
