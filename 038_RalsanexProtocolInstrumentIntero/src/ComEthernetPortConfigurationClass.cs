/*
 * Wraps a COM object that holds an Ethernet port's configuration. Every member is extern with
 * InternalCall, so the runtime forwards each call to the COM object, and the DispId identifies the
 * member on that object. The first six methods and the two events give the generic state, range,
 * member-list and clone queries that each wrapper class in this namespace repeats. The
 * GetAvailable methods return list objects whose names match the settable FlowControl, Speed,
 * Duplex and LocalClock properties. The COM object, not this class, decides which values it
 * accepts.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
    /// <summary>
    /// ComImport with ClassInterfaceType.None means that new on this class asks COM to create the
    /// object registered under the Guid, and no extra class interface is generated. The
    /// ComSourceInterfaces string lists the event interfaces as full names separated by \0 and
    /// closed by a double \0. An entry added without its separator would run two names together.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("094E47B4-A2D0-4AC7-959D-332F100D35EE")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IEthernetPortConfigurationEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    public class ComEthernetPortConfigurationClass : IEthernetPortConfiguration, ComEthernetPortConfiguration, IEthernetPortConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Adding or removing a handler goes through the COM connection point of the matching
        /// source interface listed on the class.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        /// <summary>
        /// Uses the same connection-point mechanism as NotifyUpdate, bound to the second base event
        /// interface.
        /// </summary>
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// The DispId must equal the number that the COM type exposes for this member, because
        /// calls through IDispatch are resolved by that number and not by the method name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        /// <summary>
        /// memberId crosses to COM as a BSTR. The state returned belongs to one member, whereas
        /// GetObjectState covers the whole object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)] [In] string memberId);

        /// <summary>
        /// The result comes back as a VARIANT unboxed to object, so its .NET type depends on what
        /// the COM object returns for memberId. Callers must check or convert it before comparing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);

        /// <summary>
        /// Counterpart of GetMemberMinValue, with the same VARIANT unboxing rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);

        /// <summary>
        /// The returned list is a COM interface pointer wrapped by the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// The clone arrives through IDispatch as a plain object. Casting it to a wrapper interface
        /// performs a QueryInterface on the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();

        /// <summary>
        /// DispIds from 51 upward are specific to this type and are not in numeric order here.
        /// Their values, not their position in the class, decide the binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComSpeedList GetAvailableSpeeds();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComDuplexList GetAvailableDuplexs();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComFlowControlList GetAvailableFlowControls();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComLocalClockList GetAvailableLocalClocks();
        /// <summary>
        /// Both accessors carry the same DispId because IDispatch tells a property get from a put
        /// by the call flags, not by a separate number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        public virtual extern EFlowControl FlowControl { [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern bool AutoNegotiationStatus { [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern ESpeed Speed { [System.Runtime.InteropServices.DispId(61)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(61)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only here: no setter is declared, so assigning AutoSpeed does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern ESpeed AutoSpeed { [System.Runtime.InteropServices.DispId(62)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern EDuplex Duplex { [System.Runtime.InteropServices.DispId(63)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(63)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Settable like Speed and Duplex. GetAvailableLocalClocks returns the list type whose name
        /// pairs with this property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern ELocalClock LocalClock { [System.Runtime.InteropServices.DispId(64)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(64)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
