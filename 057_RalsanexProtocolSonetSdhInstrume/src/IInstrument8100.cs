namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5C732A13-901C-5331-A387-CC87394F12FB"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IInstrument8100
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetInterfaceInstance([In()] [MarshalAs(UnmanagedType.BStr)] string interfaceKey);
        Ralsanex.Kernos.Instrument.InstrumentDef.Interop.EInstrumentState InstrumentState { [return: ComAliasName("Ralsanex.Kernos.Instrument.InstrumentDef.Interop.EInstrumentState")] get; }
    }
}
