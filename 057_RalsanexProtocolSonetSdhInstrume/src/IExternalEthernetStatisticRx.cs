namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7B2C3823-CAE5-5CEC-AACB-1326899FA9FF"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IExternalEthernetStatisticRx : IBaseObject
    {
        [DispId(1)]
        new EObjectState GetObjectState() ;
        [DispId(2)]
        new EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers() ;
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm([In()] EExternalEthernetAlarmTypeRx AlarmType) ;
    }
}
