namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComSatGlobalStatisticTxClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("0F621398-3C8D-5C90-A6B4-CA67E3CEC977"), TypeLibType((short)4160)]
    public interface ISatGlobalStatisticTx : IBaseStatistic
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
        int CurrentService { get; }

        [System.Runtime.InteropServices.DispId(8)]
        int CurrentStep { get; }

        [System.Runtime.InteropServices.DispId(9)]
        ESatSubTest CurrentSubTest { get; }

        [System.Runtime.InteropServices.DispId(10)]
        ESatGlobalStatus GlobalStatus { get; }

        [System.Runtime.InteropServices.DispId(11)]
        bool SingleServiceTestCompletionStatus { get; }

        [System.Runtime.InteropServices.DispId(12)]
        bool MultiServiceTestCompletionStatus { get; }
    }
}
