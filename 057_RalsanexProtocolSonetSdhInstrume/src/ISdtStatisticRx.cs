namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("1D16971E-DC6F-5E5B-AC4F-0F5CD230AFFF"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ISdtStatisticRx : IBaseObject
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
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        new ComMemberList GetAvailableMembers();
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm([In] ESdtAlarmType AlarmType);
        object ShortestTime { [return: MarshalAs(UnmanagedType.Struct)] [DispId(26)] get; }
        object LongestTime { [return: MarshalAs(UnmanagedType.Struct)] [DispId(27)] get; }
        object LastTime { [DispId(28)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        object AverageTime { [DispId(29)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        object TotalCount { [return: MarshalAs(UnmanagedType.Struct)] [DispId(31)] get; }
        object TotalTime { [return: MarshalAs(UnmanagedType.Struct)] [DispId(30)] get; }
    }
}
