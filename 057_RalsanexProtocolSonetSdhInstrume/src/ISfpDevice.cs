namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("07C23280-78D3-5ED0-AA62-C266239C64A0"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ISfpDevice
    {
        [DispId(1)]
        string HostingModuleShortName { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string PortNumber { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        string Vendor { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(4)]
        string PartNumber { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        string SerialNumber { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(6)]
        string Revision { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(7)]
        string ConnectorType { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(8)]
        string Speed { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(9)]
        string ReachType { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(10)]
        string Wavelength { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(11)]
        string FiberMode { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
