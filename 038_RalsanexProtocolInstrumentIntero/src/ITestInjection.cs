namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComTestInjectionClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("639DD1E0-E8D6-5C80-A8F0-B1D0AC03FA33"), TypeLibType((short)4160)]
    public interface ITestInjection : IBaseObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetHistories();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetStatistics();
        [System.Runtime.InteropServices.DispId(7)]
        EToolSelection ToolSelection { get; set; }

        [System.Runtime.InteropServices.DispId(8)]
        bool RunningStatus { get; set; }
    }
}
