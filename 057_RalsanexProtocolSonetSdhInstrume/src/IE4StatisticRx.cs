namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3E947361-2D7B-5CF4-81E9-84E6FFD8BCF5"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IE4StatisticRx : IBaseObject
    {
        [DispIdAttribute(1)]
        new EObjectState GetObjectState();
        [DispIdAttribute(2)]
        new EObjectState GetMemberState([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispIdAttribute(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm([InAttribute()] EE4AlarmType AlarmType);
        [DispIdAttribute(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComError GetError([InAttribute()] EE4ErrorType errorType);
        int SpareBitG751 { [DispIdAttribute(27)] get; }
        int SpareBitG751Mask { [DispIdAttribute(28)] get; }
    }
}
