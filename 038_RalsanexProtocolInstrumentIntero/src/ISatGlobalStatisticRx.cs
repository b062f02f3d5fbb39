namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComSatGlobalStatisticRxClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("15C73669-4726-523F-AA42-9D751F685A19"), TypeLibType((short)4160)]
    public interface ISatGlobalStatisticRx : IBaseStatistic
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
        [System.Runtime.InteropServices.DispId(7)]
        bool GlobalVerdict { get; }

        [System.Runtime.InteropServices.DispId(8)]
        bool get_SubTest1ServiceVerdict(int streamId);

        [System.Runtime.InteropServices.DispId(9)]
        ESatGlobalVerdict SatSubTest1Verdict { get; }

        [System.Runtime.InteropServices.DispId(10)]
        ESatGlobalVerdict SatSubTest2Verdict { get; }

        [System.Runtime.InteropServices.DispId(11)]
        ESatGlobalVerdict SatSubTest1DTSVerdict { get; }

        [System.Runtime.InteropServices.DispId(12)]
        ESatGlobalVerdict SatSubTest2DTSVerdict { get; }
    }
}
