/*
 * Exposes a COM threshold object to .NET. Each threshold is addressed by a member name string and
 * has a value and a unit, read and written through separate get and set methods. Besides those
 * four calls, the class provides the shared state, limit and clone queries and two events wired to
 * the COM object.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The source-interface string lists three event interfaces, separated by null characters and
    /// ended by a double null.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("3E32EA96-1816-4A17-AA90-EEF369F5BD83"), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorThresholdInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ComImport]
    public class ComOpticalConnectorThresholdInjectionClass : IOpticalConnectorThresholdInjection, ComOpticalConnectorThresholdInjection, IOpticalConnectorThresholdInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        /// <summary>
        /// GetAvailableMembers returns the COM list that supplies the names the threshold methods
        /// below take as memberName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// Late-bound callers use DispIds, not declaration order. The numbers run GetThresholdValue
        /// 25 (0x19), SetThresholdValue 26, GetThresholdUnit 27 and SetThresholdUnit 28.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetThresholdValue([MarshalAs(UnmanagedType.BStr), In] string memberName);
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EThresholdUnit GetThresholdUnit([MarshalAs(UnmanagedType.BStr), In] string memberName);
        /// <summary>
        /// Value and unit are set in separate calls, so each call changes only its own part of the
        /// threshold. Whether the COM object reinterprets the value after a unit change is not
        /// decided here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void SetThresholdValue([MarshalAs(UnmanagedType.BStr), In] string memberName, [In] double value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        public virtual extern void SetThresholdUnit([MarshalAs(UnmanagedType.BStr), In] string memberName, [In] EThresholdUnit theUnit);
    }
}
