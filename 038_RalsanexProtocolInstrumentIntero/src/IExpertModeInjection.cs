namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComExpertModeInjectionClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("8D8590F3-208D-5A18-BF91-D43EC9CA3C11"), TypeLibType((short)4160)]
    public interface IExpertModeInjection : IBaseObject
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
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)]
        bool GetCriteriaStatus([MarshalAs(UnmanagedType.BStr)] [In] string memberName);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(27)]
        void SetCriteriaStatus([MarshalAs(UnmanagedType.BStr)] [In] string memberName, [In] bool Status);
        [System.Runtime.InteropServices.DispId(28)]
        bool AnalyzerStatus { get; set; }
    }
}
