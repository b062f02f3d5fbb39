namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComMacStatisticTxClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("1527BFBB-FB01-5495-AC7C-86F785579A54"), TypeLibType((short)4160)]
    public interface IMacStatisticTx : IBaseStatistic
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(2)]
        new EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(3)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(4)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(5)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(6)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(50)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICounter GetCounter([System.Runtime.InteropServices.InAttribute()] EMacCounter counterType);
        [MethodImpl(MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(52)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ComError GetError([System.Runtime.InteropServices.InAttribute()] EMacErrorType errorType);
        [System.Runtime.InteropServices.DispId(7)]
        ComPauseTime PauseTime { get; }

        [System.Runtime.InteropServices.DispId(8)]
        double UtilizationTx { get; }

        [System.Runtime.InteropServices.DispId(9)]
        double BandwidthTx { get; }
    }
}
