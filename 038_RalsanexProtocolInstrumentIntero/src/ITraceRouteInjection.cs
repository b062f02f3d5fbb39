/*
 * Declares a COM interface for a trace-route injection built on IBaseInjection. It has a command
 * to send a manual error, plus read-write activation status, destination address, timeout and
 * maximum hop count. The six members redeclared with new lead the vtable, followed by
 * SendManualError and then each property's accessors in declaration order.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType((short) 0x1040), Guid("FD86FEDC-BCDE-4F2F-B725-002668545122"), ComImport]
    public interface ITraceRouteInjection : IBaseInjection
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
        void SendManualError();
        [System.Runtime.InteropServices.DispId(26)]
        bool ActivationStatus { get; set; }

        /// <summary>
        /// DestinationIp has no MarshalAs attribute, so it uses the default COM string marshaling,
        /// which is a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        string DestinationIp { get; set; }

        /// <summary>
        /// No range is declared for Timeout or MaxHopCount, so the managed side passes any int
        /// straight to the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        int Timeout { get; set; }

        [System.Runtime.InteropServices.DispId(29)]
        int MaxHopCount { get; set; }
    }
}
