namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E626C715-E619-58CB-B6A9-CCE0D56D9FE8"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITestConfiguration : IBaseConfiguration
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComTestModeList GetAvailableTestModes();
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComClockModeList GetAvailableClockModes();
        [DispId(52)]
        byte[] SerializeToDataModel();
        [DispId(53)]
        void RestoreFromDataModel([In] byte[] savedTest);
        [DispId(54)]
        byte[] GenerateReportData();
        [DispId(55)]
        void Mount();
        [DispId(56)]
        void Clear();
        [DispId(57)]
        void ConfigureTestTree();
        [DispId(58)]
        ETestMode TestMode { get; [param: In] set; }
        [DispId(59)]
        EClockMode ClockMode { get; [param: In] set; }
        [DispId(60)]
        string TestName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(61)]
        ComTestTreeNodeConfiguration RootTestTreeNode { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(62)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComTestTreeNodeConfiguration GetTestTreeNode([In] [MarshalAs(UnmanagedType.BStr)] string interfaceKey);
        [DispId(63)]
        string TestDescription { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
