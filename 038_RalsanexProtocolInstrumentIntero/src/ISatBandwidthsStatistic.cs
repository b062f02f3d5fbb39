namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComSatBandwidthsStatisticClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("3A51E9FE-8958-5779-9C22-1DE1B570EB4E"), TypeLibType((short)4160)]
    public interface ISatBandwidthsStatistic : IBaseStatistic
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
        new EObjectState GetMemberState([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(50)] [return: MarshalAs(UnmanagedType.Interface)]
        ComBandwidthRate GetTotalAvailableBandwidth();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(51)] [return: MarshalAs(UnmanagedType.Interface)]
        ComBandwidthRate GetTotalEnabledBandwidth();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)]
        bool GetStreamEnableStatus([In()] ETrafficStreamIdentifier streamIdetifier);
    }
}
