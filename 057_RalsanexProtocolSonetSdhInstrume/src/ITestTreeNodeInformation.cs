namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4056AD07-BD1C-5F7A-A875-83134F3E84E0"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITestTreeNodeInformation
    {
        ETestTreeNodeType NodeType { [DispId(1)] get; }
        ComTestTreeNodePosition NodePosition { [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        ComTestTreeNodeDataPathList DatapathList { [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
