namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("AE09037A-A59B-562B-A552-18CA7A573530"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITestTreeNodeDataPath
    {
        string DataPath { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        ETestTreeNodeDirection Direction { [DispId(2)] get; }
    }
}
