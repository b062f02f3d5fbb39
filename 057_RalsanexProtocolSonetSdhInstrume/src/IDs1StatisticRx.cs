namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("001FF055-E6C0-5058-AFB5-6A385183E6F1"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IDs1StatisticRx : IBaseObject
    {
        [DispIdAttribute(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [DispIdAttribute(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        [DispIdAttribute(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs1AlarmType AlarmType);
        [DispIdAttribute(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComError GetError([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs1ErrorType errorType);
    }
}
