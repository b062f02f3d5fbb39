namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>The devices of a hardware option (items 1 to Count).</summary>
    [ComImport, Guid("93F8E20C-F996-56FF-8583-CD24A65F4571"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IDeviceList : System.Collections.IEnumerable
    {
        [DispId(0)]
        object this[[In] int index] { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1)]
        int Count { get; }
    }
}
