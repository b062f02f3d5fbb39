namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("37CAA22C-CF83-5D45-8AFC-484E0310A5B0"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITestStatistic : IBaseObject
    {
        [DispId(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [DispId(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        [DispId(25)]
        object StartTime { [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(26)]
        object RunningTimer { [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(29)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETestState TestState { get; }
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETestAlarms AlarmType);
    }
}
