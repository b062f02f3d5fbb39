namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComExpertModeStatisticClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("77877C64-53E5-5EAE-9647-791E9CC6660C"), TypeLibType((short)4160)]
    public interface IExpertModeStatistic : IBaseStatistic
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
        new EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)]
        EVerdict GetCriteriaVerdict([MarshalAs(UnmanagedType.BStr)] [In] string memberName);
        [System.Runtime.InteropServices.DispId(26)]
        EVerdict GlobalVerdict { get; }
    }
}
