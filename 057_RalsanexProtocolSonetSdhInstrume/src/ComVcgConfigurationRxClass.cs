/*
 * Wraps the COM object for Rx-side Vcg configuration; the runtime creates it from the class GUID
 * and forwards each extern member to it. After the five shared state and limit queries, keyed by a
 * string member id, it offers a settable LcasStatus flag and the member list. It also gives the
 * group type and size, both as one string and as separate EVcgMemberType and int values. It has
 * the same members and dispatch ids as ComVcgConfigurationTxClass.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("2B3CA05D-1F53-4984-A976-58C7487965D1"), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IVcgConfigurationRxEvents\0\0"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ComVcgConfigurationRxClass : IVcgConfigurationRx, ComVcgConfigurationRx, IBaseObjectEvents_Event, IVcgConfigurationRxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// This is the only writable member here. The getter and setter share dispatch id 50, and
        /// COM tells them apart by a get or put request, not by the id.
        /// </summary>
        [DispId(50)]
        public virtual extern bool LcasStatus { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)] set; }
        /// <summary>
        /// Returns the group's members as a ComVcgMemberList interface pointer that the runtime
        /// wraps; nothing is cached on the managed side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComVcgMemberList GetMembers();
        /// <summary>
        /// GroupTypeAndSize is a BSTR converted to a managed string. It is separate from the
        /// GroupType enum and the GroupSize int below, and each of the three is its own call into
        /// the COM object.
        /// </summary>
        [DispId(0x34)]
        public virtual extern string GroupTypeAndSize { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)] get; }
        [DispId(0x35)]
        public virtual extern EVcgMemberType GroupType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)] get; }
        [DispId(0x36)]
        public virtual extern int GroupSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)] get; }
    }
}
