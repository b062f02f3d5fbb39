namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComSatMultiServiceConfigurationClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("671DF169-F9D5-550C-AF0F-A410843602A1"), TypeLibType((short)4160)]
    public interface ISatMultiServiceConfiguration : IBaseConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        new EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(3)] [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(4)] [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(5)] [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(6)] [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        new object GetClone();
        [System.Runtime.InteropServices.DispId(7)]
        int TestDuration { get; set; }
    }
}
