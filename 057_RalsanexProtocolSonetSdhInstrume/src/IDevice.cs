namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5BC93F9E-35FA-5973-9F14-952A7A5EC6DF"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IDevice
    {
        string HostingModuleShortName { [DispIdAttribute(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string PartNumber { [DispIdAttribute(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string SerialNumber { [DispIdAttribute(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Revision { [DispIdAttribute(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
