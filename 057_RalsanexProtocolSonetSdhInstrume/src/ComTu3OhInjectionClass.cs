/*
 * Wraps a COM object so managed code can drive Tu3Oh injection. Constructing the class makes the
 * runtime create the COM object from the class GUID, and each extern member is a stub that the
 * runtime forwards to it. The five shared members, dispatch ids 1 to 5, query object state and
 * per-member state and limits by a string member id. The rest read, write and reset EPathOhByte
 * values and get or set the path signal label.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None exposes no class interface, so calls go through the listed
    /// interfaces. ComSourceInterfaces takes both event source interfaces as one string, split by
    /// null characters and ended by a double null, so that text must keep its exact form.
    /// </summary>
    [Guid("B9684469-A260-42FC-9DB8-18D66EC3E2BB"), ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITu3OhInjectionEvents\0\0")]
    public class ComTu3OhInjectionClass : ITu3OhInjection, ComTu3OhInjection, IBaseObjectEvents_Event, ITu3OhInjectionEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The VARIANT result arrives as a boxed managed object whose type depends on the member,
        /// so check its type before casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// Class-specific members start at dispatch id 0x19, after the shared ids 1 to 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern int GetOhByte([In] EPathOhByte ohByte);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        public virtual extern void SetOhByte([In] EPathOhByte ohByte, [In] int ohByteValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        public virtual extern void RestoreDefaultOhBytes();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        public virtual extern ComPathSignalLabelList GetAvailablePathSignalLabels();
        [DispId(0x1d)]
        public virtual extern EPathSignalLabelSdh PathSignalLabel { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)] set; }
    }
}
