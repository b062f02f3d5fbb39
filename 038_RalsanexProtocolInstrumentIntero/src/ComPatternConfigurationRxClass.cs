/*
 * Exposes a COM pattern-configuration object to .NET. Besides the shared state, limit and clone
 * methods, its one extra call returns the object's ComPatternList. The two declared events are
 * connected to the COM event interfaces named in the attributes.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The attribute string names three event interfaces, each ended by a null character and the
    /// list by a second one.
    /// </summary>
    [Guid("EF21FBFD-F43F-446A-803D-E61571F8E19C"), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPatternConfigurationRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ComPatternConfigurationRxClass : IPatternConfigurationRx, ComPatternConfigurationRx, IPatternConfigurationRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Subscribing makes the runtime attach a sink to the COM object's matching event
        /// interface.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// DispId 50 is how late-bound callers reach this method. The list comes back as a COM
        /// interface pointer and is a separate COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComPatternList GetAvailablePatterns();
    }
}
