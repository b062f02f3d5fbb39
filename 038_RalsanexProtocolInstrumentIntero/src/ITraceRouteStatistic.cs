namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComTraceRouteStatisticClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("7202419B-4F98-5CA2-82B5-07E385C7A308"), TypeLibType((short)4160)]
    public interface ITraceRouteStatistic : IBaseStatistic
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(3)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(4)]
        new object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(6)]
        new object GetClone();
        [System.Runtime.InteropServices.DispId(7)]
        object TxPacketCount { get; }

        [System.Runtime.InteropServices.DispId(8)]
        object RxPacketCount { get; }
        [System.Runtime.InteropServices.DispId(9)]
        int MinRoundTrip { get; }

        [System.Runtime.InteropServices.DispId(10)]
        int MaxRoundTrip { get; }

        [System.Runtime.InteropServices.DispId(11)]
        int AvgRoundTrip { get; }

        [System.Runtime.InteropServices.DispId(12)]
        ComTraceRouteRecordList RecordList { get; }

        [System.Runtime.InteropServices.DispId(13)]
        int RecordCount { get; }
    }
}
