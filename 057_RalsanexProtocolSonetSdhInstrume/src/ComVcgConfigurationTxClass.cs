/*
 * Wraps the COM object for Tx-side Vcg configuration; the runtime creates it from the class GUID
 * and forwards each extern member to it. It matches ComVcgConfigurationRxClass member for member
 * and dispatch id for dispatch id. That means five shared state and limit queries keyed by a
 * string member id, a settable LcasStatus, the member list, and group type and size as text and as
 * separate values. Only the GUID, the implemented interfaces and the event source interface
 * differ.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("36E4B900-756C-40D9-97A6-410777D0556D"), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IVcgConfigurationTxEvents\0\0"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ComVcgConfigurationTxClass : IVcgConfigurationTx, ComVcgConfigurationTx, IBaseObjectEvents_Event, IVcgConfigurationTxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// A set goes through the setter stub at dispatch id 50, the same id as the getter. It
        /// changes the flag inside the COM object and nothing on the managed side.
        /// </summary>
        [DispId(50)]
        public virtual extern bool LcasStatus { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)] set; }
        /// <summary>
        /// Returns the member list as a ComVcgMemberList interface that the runtime wraps; nothing
        /// is cached on the managed side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        public virtual extern ComVcgMemberList GetMembers();
        /// <summary>
        /// This string comes back as a BSTR. The GroupType and GroupSize getters below are separate
        /// calls, so reading all three means three trips into the COM object.
        /// </summary>
        [DispId(0x34)]
        public virtual extern string GroupTypeAndSize { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)] get; }
        [DispId(0x35)]
        public virtual extern EVcgMemberType GroupType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)] get; }
        [DispId(0x36)]
        public virtual extern int GroupSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)] get; }
    }
}
