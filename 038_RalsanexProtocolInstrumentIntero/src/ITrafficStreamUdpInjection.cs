/*
 * Declares the UDP part of a traffic stream's injection settings. It redeclares only the six
 * IBaseObject methods with ids 1 to 6 and adds no member of its own. SourcePort and
 * DestinationPort are reached through its base, IUdpOverhead.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The configuration of a TrafficStreamUdp
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "This code is generated")]
    [Guid("DAC3BBB9-1EAD-426D-BCC9-E16B3B2E5840")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITrafficStreamUdpInjection : IUdpOverhead
    {
        /// <summary>
        /// GetObjectState reports an EObjectState for the whole object. GetMemberState takes a
        /// member id, marshaled as a BSTR, and reports the state of that one member.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetObjectState();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Minimum and maximum values are returned as VARIANTs boxed into object because members
        /// differ in type, so unbox them according to the member asked for.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        /// <summary>
        /// Returns the copy as a raw IDispatch pointer typed object, so cast it to the interface
        /// you need before use.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
    }
}
