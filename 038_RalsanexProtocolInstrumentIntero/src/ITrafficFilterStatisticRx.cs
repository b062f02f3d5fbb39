namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComTrafficFilterStatisticRxClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("670EE535-8FE9-58AF-AEF0-44C6031AB1D4"), TypeLibType((short)4160)]
    public interface ITrafficFilterStatisticRx : IBaseStatistic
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
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(50)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ICounter GetCounter([global::System.Runtime.InteropServices.In] global::Ralsanex.Protocol.Instrument.Interop.ETrafficFilterCounter counterType);
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(55)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComError GetError([global::System.Runtime.InteropServices.In] global::Ralsanex.Protocol.Instrument.Interop.ETrafficFilterErrorType errorType);
    }
}
