namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8207E641-EE70-5F59-951B-45FF97CFEEE8"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IExternalEthernetStatisticTx : IBaseObject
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
        ComAlarm GetAlarm([In()] EExternalEthernetAlarmTypeTx AlarmType) ;
    }
}
