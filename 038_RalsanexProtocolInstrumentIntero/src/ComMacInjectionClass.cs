/*
 * Exposes a COM object that controls MAC-level error injection and pause sending to .NET code. The
 * object is created through COM from the class Guid, and every extern member is forwarded to it.
 * The first group of methods (DispIds 1 to 6) reports object and member state, value limits, the
 * member names and a clone. The later members inject errors by hand, choose an error type per
 * generation mode, send pause frames, and switch or tune automated error generation through
 * read-write properties. Two events, NotifyUpdate and ObjectChanged, let callers react to changes
 * that the server raises.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// ComSourceInterfaces lists the event source interfaces as one string. Each name ends with \0
    /// and the whole list ends with \0\0, so the three names here give three event sources.
    /// Subscribing to an event hooks a handler to the matching source on the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IMacInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("6A685D93-399A-429B-A3DB-E27E1F60BA06")]
    public class ComMacInjectionClass : IMacInjection, ComMacInjection, IMacInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// An extern event: adding or removing a handler is forwarded to the COM event source
        /// rather than kept in a managed delegate field.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// DispIds 1 to 6 are shared by the object classes here. IDispatch callers bind by these
        /// numbers, so they must match what the server exposes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();

        /// <summary>
        /// memberId is marshaled as a BSTR. Names from GetAvailableMembers are the identifiers this
        /// method and the min and max getters accept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The result is marshaled as a VARIANT, so the boxed type depends on the member asked for,
        /// and callers must cast it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// Returns the server's member list as a COM interface pointer wrapped in ComMemberList,
        /// which can be counted, indexed and enumerated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// Returned through IDispatch as object, so the caller casts it to the interface it needs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetClone();

        /// <summary>
        /// Takes no arguments. How many errors and which type are set elsewhere, for example
        /// through AmountOfManualErrors and SetErrorType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern void SendManualError();

        /// <summary>
        /// The mode argument selects which list comes back, so offered error types can differ
        /// between generation modes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ComErrorTypeList GetAvailableErrorTypes([System.Runtime.InteropServices.InAttribute()] EErrorGenerationMode errorInjectionMode);

        /// <summary>
        /// GetErrorType and SetErrorType both take the generation mode first, so a read and a write
        /// for the same mode use the same first argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern EMacErrorType GetErrorType([System.Runtime.InteropServices.InAttribute()] EErrorGenerationMode errorInjectionMode);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern void SetErrorType([System.Runtime.InteropServices.InAttribute()] EErrorGenerationMode errorInjectionMode, [System.Runtime.InteropServices.InAttribute()] EMacErrorType errorType);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern void SendPause();

        /// <summary>
        /// The unit and the time value travel in one call, so the server receives them together and
        /// never sees one without the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern void SetPauseFrameTime([System.Runtime.InteropServices.InAttribute()] EPauseTimeUnit timeUnit, [System.Runtime.InteropServices.InAttribute()] double PauseFrameTime);
        /// <summary>
        /// The get and set accessors share DispId 26. IDispatch tells a read from a write by the
        /// invoke flags, not by a separate ID.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A read-write int on DispId 29. The shown code sets no range, so limits can be queried
        /// with GetMemberMinValue and GetMemberMaxValue.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A double on DispId 30. The server decides the unit and the valid range, and the min and
        /// max getters report them by member name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
