namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("EABC1A5E-99C5-5E8D-9155-32AC5F63CE9B"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IGfpStatisticRx : IBaseObject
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
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm([In] EGfpAlarmTypeRx AlarmType);
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComError GetError([In] EGfpErrorTypeRx errorType);
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICounter GetCounter([In] EGfpCounterTypeRx counterType);
        [DispId(28)]
        double BandwidthUsage { get; }
        [DispId(29)]
        double MappingEfficiency { get; }
    }
}
