/*
 * Exposes a COM object that drives error and alarm injection, with every member extern and
 * forwarded by the runtime to the COM server. Besides the common state and member-limit queries,
 * it offers boolean switches for alarm generation and automated error generation, a count of
 * manual errors, an automated error rate and a one-shot SendManualError call. Alarm types come
 * from a single list and a single AlarmType property. Error types are listed, read and written per
 * EErrorGenerationMode, so the mode must be passed on each error-type call.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The event source names are split by null characters and closed by a double null.
    /// ClassInterface 0 stops a class interface from being generated.
    /// </summary>
    [ComImport, Guid("1A72CEBA-6073-4FD1-BFBE-AB528E4B1ED0"), ClassInterface((short) 0), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs3InjectionEvents\0\0")]
    public class ComDs3InjectionClass : IDs3Injection, ComDs3Injection, IBaseObjectEvents_Event, IDs3InjectionEvents_Event
    {
        /// <summary>
        /// Handlers attach to the COM event source through the runtime, so subscribing opens a link
        /// to the server.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The limit arrives as a VARIANT in an object, so the caller casts it to the type the
        /// server chose.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// Takes no arguments and returns nothing; any settings it relies on must already be set on
        /// the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern void SendManualError();
        public virtual extern bool AlarmGenerationStatus
        {
            get;
            [param: In] set;
        }
        public virtual extern bool AutomatedErrorGenerationStatus
        {
            get;
            [param: In] set;
        }
        public virtual extern bool AutomatedErrorContinuousModeStatus
        {
            get;
            [param: In] set;
        }
        /// <summary>
        /// A 32-bit signed count, passed into the COM setter as given.
        /// </summary>
        public virtual extern int AmountOfManualErrors
        {
            get;
            [param: In] set;
        }
        /// <summary>
        /// A double passed by value into the COM setter.
        /// </summary>
        public virtual extern double AutomatedErrorRate
        {
            get;
            [param: In] set;
        }
        /// <summary>
        /// Returned as a COM interface pointer wrapped by the runtime.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();
        /// <summary>
        /// The result depends on the mode argument, so one list is fetched for each generation
        /// mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        /// <summary>
        /// Reads the error type stored for the given mode. Pair it with SetErrorType using the same
        /// mode to read back what was set.
        /// </summary>
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EDs3ErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        /// <summary>
        /// Both arguments are only passed in; setting the type for one mode leaves the call for
        /// another mode a separate request.
        /// </summary>
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EDs3ErrorType errorType);
        public virtual extern EDs3AlarmType AlarmType
        {
            get;
            // The alarm type is marshalled into the COM call only.
            [param: In] set;
        }
    }
}
