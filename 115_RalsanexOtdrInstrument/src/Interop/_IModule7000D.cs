/*
 * Declares a dispatch-only COM interface for reading temperatures. Calls go through IDispatch by
 * DispId, so those values, not member order, must match the object.
 */
namespace Ralsanex.Otdr.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("A416181A-F94B-4924-92DD-425EF1FE59DE")]
    internal interface _IModule7000D
    {
        
        [DispId(0x60020059)]
        double ReadApdTemperature([In()] short ApdPosition);
        
        [DispId(0x60020097)]
        double ReadModuleTemperature();
    }
}
