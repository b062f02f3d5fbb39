namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("66D71E02-9E17-5715-95B7-9A4ECA04208B"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITestTreeChildNodeAvailability
    {
        [DispId(1)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETestTreeNodeType NodeType { get; }
        [DispId(2)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodePositionList AvailableNodePosition { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodePositionList UnavailableNodePosition { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodePosition MaximumPosition { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
