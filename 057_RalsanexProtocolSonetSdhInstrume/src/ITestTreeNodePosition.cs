namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("6A7E26E6-BA9A-590A-AF0A-0E53B4A533A7"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITestTreeNodePosition
    {
        int FirstLevelNumber { [DispId(1)] get; }
        int SecondLevelNumber { [DispId(2)] get; }
        int ThirdLevelNumber { [DispId(3)] get; }
        int FourthLevelNumber { [DispId(4)] get; }
        int FifthLevelNumber { [DispId(5)] get; }
    }
}
