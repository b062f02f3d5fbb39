/*
 * Declares a vtable-bound COM interface with one read/write property that selects the module
 * startup mode as an EModuleStartupMode value.
 */
namespace Ralsanex.Otdr.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("16CDFE07-D7FC-4162-BA5D-EAC4BA8E7039")]
    internal interface IStartupOptions
    {
        [DispId(0x60010000)]
        EModuleStartupMode StartupMode { get; set; }
    }
}
