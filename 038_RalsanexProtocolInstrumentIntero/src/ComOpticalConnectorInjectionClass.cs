/*
 * Exposes a COM injection object to .NET. The four properties are read and written on the COM
 * object at each access. The methods fetch the alarm-type list and the frequency offset object,
 * set the offset, and provide the shared state, limit and clone queries. The two declared events
 * are wired to the event interfaces named in the class attributes.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The null-separated string lists three event interfaces and is ended by a double null. The
    /// runtime uses it to attach managed event handlers to the COM object.
    /// </summary>
    [ComImport, ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ClassInterface(ClassInterfaceType.None), Guid("994F9882-A605-4A3B-BA7B-6B4F9056C717")]
    public class ComOpticalConnectorInjectionClass : IOpticalConnectorInjection, ComOpticalConnectorInjection, IOpticalConnectorInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Subscribing to either event makes the runtime connect a sink to the COM object's
        /// matching event interface.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The returned ComMemberList is a separate COM object that supplies the member ids the
        /// other per-member methods take.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// 0x19 is 25, the first DispId after the shared block of 1 to 6 in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();
        /// <summary>
        /// 0x1c and 0x1d are 28 and 29, just before the properties that start at 30. The getter
        /// returns a ComFrequencyOffset object, while the setter takes the unit and value as
        /// separate arguments.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComFrequencyOffset GetFrequencyOffset();
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFrequencyOffset([In] EFrequencyOffset theUnit, [In] double optConnFrequencyOffset);
        /// <summary>
        /// Get and set share DispId 30. Late-bound callers pick one by the invoke flag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The type is EOpticalConnAlarmTypeRx, the same enum that GetAlarm on
        /// ComOpticalConnectorStatisticRxClass takes, so a value read here can be passed there
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern EOpticalConnAlarmTypeRx AlarmType { [System.Runtime.InteropServices.DispId(31)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(31)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern bool FrequencyOffsetStatus { [System.Runtime.InteropServices.DispId(32)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(32)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Like the other properties, this flag has no managed copy. Assigning it sends the bool to
        /// the COM object straight away.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern bool LaserStatus { [System.Runtime.InteropServices.DispId(33)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(33)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
