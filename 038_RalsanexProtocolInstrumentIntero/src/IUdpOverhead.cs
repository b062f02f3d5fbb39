/*
 * Declares a COM object that holds UDP source and destination ports, and it is the base of
 * ITrafficStreamUdpInjection. It redeclares the six IBaseObject methods at ids 1 to 6 and then
 * adds the two ports as read-write ints at ids 7 and 8.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The configuration of a base object
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "This code is generated")]
    [Guid("EBE3FF23-3E49-45ED-B9F2-A2C1ED37BD41")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IUdpOverhead : IBaseObject
    {
        /// <summary>
        /// The six methods repeat IBaseObject's signatures and ids with new, so their slots come
        /// before the port properties in this interface's layout.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetObjectState();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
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
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        /// <summary>
        /// Ports are plain ints, and the declaration imposes no 0 to 65535 range. An out-of-range
        /// value is only rejected, if at all, by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        int SourcePort { get; set; }

        [System.Runtime.InteropServices.DispId(8)]
        int DestinationPort { get; set; }
    }
}
