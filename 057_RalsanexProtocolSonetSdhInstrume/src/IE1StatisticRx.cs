namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D2184E35-6D8E-52FE-ABE5-3B22DDB87C12"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IE1StatisticRx : IBaseObject
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(0x19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm([In] EE1AlarmType AlarmType);
        [DispId(0x1a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComError GetError([In] EE1ErrorType errorType);
        int SpareBitSi0 { [DispId(0x1b)] get; }
        int SpareBitSi1 { [DispId(0x1c)] get; }
        int SpareBitSa4 { [DispId(0x1d)] get; }
        int SpareBitSa5 { [DispId(30)] get; }
        int SpareBitSa6 { [DispId(0x1f)] get; }
        int SpareBitSa7 { [DispId(60)] get; }
        int SpareBitSa8 { [DispId(0x21)] get; }
        int SpareBitTs16 { [DispId(0x22)] get; }
        int SpareBitSi0Mask { [DispId(0x23)] get; }
        int SpareBitSi1Mask { [DispId(0x24)] get; }
        int SpareBitSa4Mask { [DispId(0x25)] get; }
        int SpareBitSa5Mask { [DispId(0x26)] get; }
        int SpareBitSa6Mask { [DispId(0x27)] get; }
        int SpareBitSa7Mask { [DispId(40)] get; }
        int SpareBitSa8Mask { [DispId(0x29)] get; }
        int SpareBitTs16Mask { [DispId(0x2a)] get; }
    }
}
