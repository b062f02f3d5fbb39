namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComTrafficStreamInjectionRxClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("52FB75A0-79F4-5C7F-965A-DC9ADCD71AF3"), TypeLibType((short)4160)]
    public interface ITrafficStreamInjectionRx : IBaseInjection
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(1)]
        new Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(2)]
        new Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(3)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(4)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(5)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(6)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(25)]
        new void SendManualError();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(51)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamThroughputCriteriaList GetAvailableThroughputCriteriaList();
        [System.Runtime.InteropServices.DispId(52)]
        ETrafficStreamThroughputCriteria ThroughputCriteria { get; set; }
    }
}
