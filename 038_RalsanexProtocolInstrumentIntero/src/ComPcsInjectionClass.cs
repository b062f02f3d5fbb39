/*
 * Wraps a COM object that controls error and alarm generation so that .NET code can call it like
 * an ordinary class. There are no managed method bodies. Creating the class activates the COM
 * class whose ID is the Guid below, and every extern member forwards to that object through the
 * interfaces the class lists. The members with dispatch IDs 1 to 6 and the two base events repeat
 * in the other injection and statistic classes of this namespace. The error-type methods take an
 * EErrorGenerationMode argument, so each generation mode is queried and set separately.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComSourceInterfaces takes one string in which each event interface name ends with a null
    /// character and the whole list ends with an extra null. Adding or removing an event interface
    /// means editing that string and keeping the double null at the end.
    /// </summary>
    [Guid("A2E730B5-B1BB-4967-B77C-F66E74298211"), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPcsInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class ComPcsInjectionClass : IPcsInjection, ComPcsInjection, IPcsInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// These two events come from the base event interfaces named in ComSourceInterfaces. A
        /// handler attached here listens to the COM object, not to managed state, so it only fires
        /// when that object raises the event.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// Dispatch IDs 1 to 6 identify these members to late-bound IDispatch callers, so changing
        /// a number breaks callers that invoke by ID.
        /// </summary>
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        /// <summary>
        /// The member identifier string is marshaled as a BSTR, and the returned state is whatever
        /// the COM object reports for that member.
        /// </summary>
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The result is marshaled as a VARIANT and arrives as a boxed object whose runtime type
        /// depends on the member, so callers must check the type before casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The list comes back as a COM interface pointer wrapped in the ComMemberList type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// GetClone is marshaled as IDispatch, so it is typed object and must be cast to a concrete
        /// interface before early-bound use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetClone();
        [DispId(25)]
        public virtual extern void SendManualError();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(50)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();
        /// <summary>
        /// 0x34 is 52, so the three error-type methods take dispatch IDs 52, 53 and 54, following
        /// GetAvailableAlarmTypes at 50.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x34)]
        public virtual extern ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        [DispId(0x35)]
        public virtual extern EPcsErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        /// <summary>
        /// SetErrorType takes the same mode argument as GetErrorType, so reading back a type after
        /// setting it has to pass the same mode.
        /// </summary>
        [DispId(0x36)]
        public virtual extern void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EPcsErrorType errorType);
        /// <summary>
        /// The getter and setter share dispatch ID 26 and form one property get/put pair on the COM
        /// side, while MethodImpl InternalCall marks each accessor as implemented by the runtime
        /// rather than in IL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Unlike the flag and count properties before it, this rate is a double, so its value
        /// crosses the boundary as a floating-point number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
