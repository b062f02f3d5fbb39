namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>The module inventory: its module descriptions, hardware options and software packages.</summary>
    [ComImport, Guid("1ADBC44D-774D-57D1-9937-00AA4B9B5531"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IModuleInventory : IBaseObject
    {
        [DispId(25)]
        ComModuleDescriptionList ModuleDescriptionList { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(26)]
        ComHardwareOptionList HardwareOptionList { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(27)]
        ComSoftwarePackageList SoftwarePackageList { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
