namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Initialises the instrument at its module bus location.
    /// </summary>
    [ComImport, Guid("5D13D57C-E5DC-5E91-B717-31B7D527F3C9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInitializeInstrumentLocation
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In] short Card, [In] short Link, [In] short Unit, [In] short Slot, [In] [MarshalAs(UnmanagedType.BStr)] string ClsidModuleController, [In] [MarshalAs(UnmanagedType.BStr)] string SpecificParams);
    }
}
