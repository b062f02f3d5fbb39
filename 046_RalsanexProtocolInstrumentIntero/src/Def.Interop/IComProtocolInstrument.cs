namespace Ralsanex.Protocol.Instrument.Def.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The instrument as the instrument framework drives it: start-up (on the module bus or in demo mode), state, firmware update, its database objects, commands, test setup and console.
    /// </summary>
    [ComImport, Guid("42A4A56F-8876-58CD-8DB4-36208A95447D")]
    public interface IComProtocolInstrument
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In] short sCard, [In] short sLink, [In] short sUnit, [In] short sSlot, [In, MarshalAs(UnmanagedType.BStr)] string szConfigurationFileLocation, [In, MarshalAs(UnmanagedType.BStr)] string szParams, [In, MarshalAs(UnmanagedType.BStr)] string szApplicationDataPath);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeDemoMode([In, MarshalAs(UnmanagedType.BStr)] string szInstrumentName, [In, MarshalAs(UnmanagedType.BStr)] string szConfigurationFileLocation, [In, MarshalAs(UnmanagedType.BStr)] string szParams, [In, MarshalAs(UnmanagedType.BStr)] string szApplicationDataPath);
        [MethodImpl(MethodImplOptions.InternalCall)]
        EComInstrumentState GetInstrumentState();
        [MethodImpl(MethodImplOptions.InternalCall)]
        EComFirmwareUpdateState GetFirmwareUpdateState();
        [MethodImpl(MethodImplOptions.InternalCall)]
        byte GetFirmwareUpdateProgress();
        [MethodImpl(MethodImplOptions.InternalCall)]
        EComInstrumentLastError GetInstrumentLastError();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] Ralsanex.Protocol.Instrument.TestSetup.Interop.IComTestSetup GetTestSetup();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] IComSerializedDbObjectProvider GetSerializedDbObjectProvider();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] IComDbCommander GetDbCommander();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] ComConsole GetConsole();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)] object GetInterfaceInstance([In, MarshalAs(UnmanagedType.BStr)] string interfaceKey);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Suspend([In] bool exitFromCriticalPower);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Resume();
    }
}
