/*
 * Declares a COM-imported class whose members are all extern, so the interop runtime forwards
 * every call to the COM object named by the GUID and no managed body runs. Members with DispIds 1
 * to 5 are a base set of state, bound and member-list queries that recur with the same ids in the
 * other classes here. Ids from 0x19 up hold this class's own operations, alongside three
 * read-write properties. Change notices arrive through the NotifyUpdate event, which is tied to
 * the event source interfaces named in the class attribute.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The source interface list is one string of names separated by a null character and ended by
    /// a double null. ClassInterfaceType.None means no class interface is generated, so callers
    /// reach the members only through the implemented interfaces.
    /// </summary>
    [ComImport, Guid("3034F643-BE0B-445E-89B9-44060C302791"), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IVcgInjectionRxEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class ComVcgInjectionRxClass : IVcgInjectionRx, ComVcgInjectionRx, IBaseObjectEvents_Event, IVcgInjectionRxEvents_Event
    {
        /// <summary>
        /// Adding a handler connects to the COM object's event source, so the handler runs when the
        /// COM side raises the update.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The bound comes back as an object marshalled from a COM VARIANT, so the caller must cast
        /// it to the member's actual type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern void RenumberExpectedSequenceIndicator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        public virtual extern void ApplyNewExpectedSequenceIndicator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComVcgMemberList GetMembersWithInvalidExpectedSequenceIndicators();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        public virtual extern void SynchronizeExpectedWithAcceptedSequenceIndicators();
        public virtual extern int LoaThreshold
        {
            get;
            [param: In] set;
        }
        public virtual extern string ManualDiffDelayReferenceMember
        {
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        public virtual extern bool AutomaticDiffDelayReferenceMemberStatus
        {
            get;
            [param: In] set;
        }
    }
}
