namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("57AE1210-D2DB-5EA1-BCB5-83FD37FC8A90"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITestTreeNodeConfiguration
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodeConfiguration AddChild([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETestTreeNodeType NodeType, [In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
        [DispId(2)]
        void RemoveChild([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETestTreeNodeType NodeType, [In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
        [DispId(3)]
        void ModifyNodePosition([In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
        [DispId(4)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodeInformation NodeInformation { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodeConfiguration Parent { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodeConfigurationList ActiveChildren { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeChildNodeAvailabilityList AvailableChildren { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
