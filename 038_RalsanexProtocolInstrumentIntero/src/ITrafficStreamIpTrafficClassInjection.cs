namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComTrafficStreamIpTrafficClassInjectionClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("B6F85E9D-3DF5-5125-99D0-A996F79DE5EC"), TypeLibType((short)4160)]
    public interface ITrafficStreamIpTrafficClassInjection : IBaseObject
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
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(38)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadTosPrecedenceList GetAvailableTosPrecedences();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(39)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadTosDelayList GetAvailableTosDelays();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(40)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadTosThroughputList GetAvailableTosThroughputs();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(41)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadTosReliabilityList GetAvailableTosReliabilities();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(42)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadTosMonetaryCostList GetAvailableTosMonetaryCosts();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(43)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadTosReservedBitList GetAvailableTosReservedBits();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(29)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadDsDscpCodePointList GetAvailableDsDscpCodePoints();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(30)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadDsEcnList GetAvailableDsEcns();
    }
}
