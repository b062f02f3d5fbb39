namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7A7B6439-E477-53BC-820C-E80A7C743089"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IOpticalConnectorStatisticRx : IBaseObject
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
        ComAlarm GetAlarm([In] EOpticalConnAlarmTypeRx AlarmType);
        bool InputStatus { [DispId(0x1a)] get; }
        object Frequency { [DispId(0x1b)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        object NominalFrequency { [DispId(0x1c)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        object FrequencyPositiveOffset { [DispId(0x1d)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        object FrequencyNegativeOffset { [DispId(30)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        double PowerLevel { [DispId(0x1f)] get; }
        object FrequencyOffset { [DispId(0x20)] [return: MarshalAs(UnmanagedType.Struct)] get; }
    }
}
