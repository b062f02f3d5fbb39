namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Initialises the instrument by name (demo or simulated target).
    /// </summary>
    [ComImport, Guid("A0224926-AE6B-58AF-83B8-CD584754DD93"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInitializeInstrument
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In] [MarshalAs(UnmanagedType.BStr)] string bstrInstrumentName, [In] [MarshalAs(UnmanagedType.BStr)] string SpecificParams);
    }
}
