namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComMultiStreamStatisticRxClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("E4C6EBF5-B597-597C-9730-F0952CC47D20"), TypeLibType((short)4160)]
    public interface IMultiStreamStatisticRx : IBaseStatistic
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(6)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(3)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(4)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(5)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(25)]
        ComThroughputMultiStreamDataList GetAllTrafficStreamStatsInBps();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(26)]
        ComThroughputMultiStreamDataList GetAllTrafficStreamStatsInPercent();
        [System.Runtime.InteropServices.DispId(27)]
        double TotalEnabledBandwidthValue { get; }

        [System.Runtime.InteropServices.DispId(28)]
        double TotalEnabledBandwidthValueInBps { get; }

        [System.Runtime.InteropServices.DispId(29)]
        double Utilization { get; }

        [System.Runtime.InteropServices.DispId(30)]
        double UtilizationInBps { get; }
    }
}
