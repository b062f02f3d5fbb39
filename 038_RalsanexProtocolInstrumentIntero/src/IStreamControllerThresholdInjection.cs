namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComStreamControllerThresholdInjectionClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("6A98737E-6CF1-5ACE-B8EA-27C65E0C5677"), TypeLibType((short)4160)]
    public interface IStreamControllerThresholdInjection : IBaseThresholdInjection
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
        new EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)]
        new double GetThresholdValue([In] [MarshalAs(UnmanagedType.BStr)] string memberName);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)]
        new void SetThresholdValue([In] [MarshalAs(UnmanagedType.BStr)] string memberName, [In] double value);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(27)]
        new EThresholdUnit GetThresholdUnit([In] [MarshalAs(UnmanagedType.BStr)] string memberName);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(28)]
        new void SetThresholdUnit([In] [MarshalAs(UnmanagedType.BStr)] string memberName, [In] EThresholdUnit theUnit);
    }
}
