/*
 * Lets managed code drive an unmanaged COM class, which is found by the GUID on the class. No
 * member has a managed body: each is an extern call that the runtime forwards to the COM object
 * under its dispatch ID. Dispatch IDs 1 to 6 form a common base set that reports the object's
 * state, each member's state and limits, the available members and a clone. The other members
 * start, enable and disable a timer and get or set its start time, stop time, duration, duration
 * type and three status flags. The class has no fields, so every property read goes to the
 * unmanaged object.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport makes the runtime create the object from the COM class registered under this GUID.
    /// ClassInterfaceType.None means callers reach the object only through the interfaces it
    /// implements. The source-interface string names the event interfaces, separated by null
    /// characters and ended by a double null, and it must keep that form if an interface is added.
    /// </summary>
    [ComImport]
    [Guid("973011E6-2460-4CF9-955F-98F9D221D9B9")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITestTimerInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0\0")]
    public class ComTestTimerInjectionClass : ITestTimerInjection, ComTestTimerInjection, ITestTimerInjectionEvents_Event, IBaseObjectEvents2_Event, IBaseObjectEvents_Event
    {
        /// <summary>
        /// Adding a handler makes the interop layer connect a sink to the COM object's connection
        /// point for the event interface that declares this event.
        /// </summary>
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;

        /// <summary>
        /// The state is read from the COM object at call time. A failing HRESULT from the call
        /// surfaces as an exception in managed code.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        /// <summary>
        /// memberId is marshalled as a BSTR, so a null string reaches the COM side as a null BSTR,
        /// and the state returned is for that one member.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The return value is a VARIANT unpacked into a boxed object, so the caller must cast it
        /// to the member's own type before comparing values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Together with GetMemberMinValue, this gives the two ends of a member's range for the
        /// same memberId, and both come back as boxed VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        /// <summary>
        /// The list arrives as a COM interface pointer that the runtime wraps, not as a managed
        /// copy, so reading it makes further calls into the COM object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// The clone is returned through IDispatch as a plain object, so casting it to an interface
        /// makes the runtime query the COM object for that interface.
        /// </summary>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
        /// <summary>
        /// 0x19 is 25, which places TimerStart after the base set that ends at 6 and before the
        /// timer properties at 35 to 41.
        /// </summary>
        [DispId(0x19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TimerStart();
        /// <summary>
        /// 0x21 and 0x22 are 33 and 34, so EnableTimer and DisableTimer sit just below the status
        /// properties that start at 35.
        /// </summary>
        [DispId(0x21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableTimer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x22)]
        public virtual extern void DisableTimer();
        /// <summary>
        /// A property's getter and setter share one dispatch ID, so a late-bound caller reads and
        /// writes it by the same ID, and the call kind tells the two apart.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern bool StartTimeStatus { [System.Runtime.InteropServices.DispId(35)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(35)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern bool StopTimeStatus { [System.Runtime.InteropServices.DispId(36)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(36)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern bool DurationStatus { [System.Runtime.InteropServices.DispId(37)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(37)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// StartTime and StopTime are typed object, so a value set here must be one the marshaller
        /// can turn into a VARIANT, and a value read back is boxed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern object StartTime { [System.Runtime.InteropServices.DispId(38)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(38)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(39)]
        public virtual extern object StopTime { [System.Runtime.InteropServices.DispId(39)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(39)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Duration is a plain 32-bit integer passed unchanged to the COM setter, with no range
        /// check on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern int Duration { [System.Runtime.InteropServices.DispId(40)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(40)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An enum value like DurationType crosses to COM as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        public virtual extern ETestTimerDurationType DurationType { [System.Runtime.InteropServices.DispId(41)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(41)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
