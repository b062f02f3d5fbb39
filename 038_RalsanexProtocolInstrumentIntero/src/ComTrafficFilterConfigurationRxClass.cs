/*
 * Lets managed code use an unmanaged COM class, found by the GUID on the class, for receive-side
 * traffic filter settings. After the base set at dispatch IDs 1 to 6, three calls return lists of
 * the filter types, logic operator types and frame formats. Every member is an extern call
 * forwarded to the COM object, and events come from the three source interfaces named on the
 * class.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The source-interface string is a null-separated list ended by a double null, which the
    /// runtime reads to find the event interfaces.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficFilterConfigurationRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [Guid("921BFC9A-7762-4566-A398-8CE87801F773")]
    public class ComTrafficFilterConfigurationRxClass : ITrafficFilterConfigurationRx, ComTrafficFilterConfigurationRx, ITrafficFilterConfigurationRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Adding a handler makes the interop layer connect a sink to the COM object's matching
        /// connection point.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// The state comes from the COM object at call time, and a failing HRESULT becomes a
        /// managed exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The minimum value is a boxed VARIANT that must be cast to the member's type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The member list is a runtime-wrapped COM interface, not a managed copy.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ComMemberList GetAvailableMembers();
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// 0x40 is 64; the returned filter list can be enumerated, indexed and counted like the
        /// other COM lists in this namespace.
        /// </summary>
        [DispId(0x40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ComTrafficFilterFilterList GetAvailableFilterTypes();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ITrafficFilterLogicSetOperatorList GetAvailableOperatorTypes();
        /// <summary>
        /// 0x88 is 136, the highest dispatch ID in this class.
        /// </summary>
        [DispId(0x88)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ITrafficFilterFrameFormatList GetAvailableFrameFormats();
    }
}
