/*
 * Wraps the COM object for Vcg injection; the runtime creates it from the class GUID and forwards
 * each extern member to it. Beyond the five shared state and limit queries, keyed by a string
 * member id, it offers two actions on sequence indicators. It also has a query that returns the
 * members whose sequence indicators are invalid. None of these three take arguments, so their
 * effect depends wholly on the state held in the COM object.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("A51E5A55-F937-4BA0-90C1-A248C7597A7B"), ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IVcgInjectionEvents\0\0")]
    public class ComVcgInjectionClass : IVcgInjection, ComVcgInjection, IBaseObjectEvents_Event, IVcgInjectionEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// This action takes no arguments and returns nothing, so a failure shows only as an
        /// exception that the runtime raises from the COM result.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RenumberSequenceIndicator();
        /// <summary>
        /// Like RenumberSequenceIndicator, this takes no arguments, and any failure comes back as
        /// an exception rather than a return value.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ApplyNewSequenceIndicator();
        /// <summary>
        /// Returns the matching members as a ComVcgMemberList interface that the runtime wraps.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComVcgMemberList GetMembersWithInvalidSequenceIndicators();
    }
}
