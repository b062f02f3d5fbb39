namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DB74A76D-2F97-59A6-88C0-F33FA71F853C"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ISoftwarePackage
    {
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string Version { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
