/*
 * Controls error, alarm and trace injection on a TU3 object through COM. Members with DispIds 1 to
 * 5 query object and member state, value limits and the member list. The rest switch alarm and
 * error generation, set manual error counts and automated rates, choose alarm and error types, and
 * read or write trace strings in a chosen format. NotifyUpdate is raised through the event
 * interfaces named in ComSourceInterfaces, and each extern member is forwarded by the runtime to
 * the COM object.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComSourceInterfaces takes event interface names separated by null characters and ended by a
    /// double null. Listing both names lets the wrapper sink base object events and TU3 injection
    /// events.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITu3InjectionEvents\0\0"), Guid("B8D6FFEE-5FD9-4072-8617-5A0D4624B4FB")]
    public class ComTu3InjectionClass : ITu3Injection, ComTu3Injection, IBaseObjectEvents_Event, ITu3InjectionEvents_Event
    {
        /// <summary>
        /// Comes from the COM object's event source; adding a handler makes the runtime hook a
        /// connection point sink.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The limit comes back as a VARIANT, so its managed type depends on the member asked for,
        /// and callers must cast or convert it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendManualError();
        /// <summary>
        /// Each read-write property uses one DispId for both its get and its put, as COM property
        /// pairs do, so getter and setter must keep matching ids.
        /// </summary>
        public virtual extern bool AlarmGenerationStatus
        {
            [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)] [param: In] set;
        }
        public virtual extern bool AutomatedErrorGenerationStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)] get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)] [param: In] set;
        }
        public virtual extern bool AutomatedErrorContinuousModeStatus
        {
            [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set;
        }
        public virtual extern int AmountOfManualErrors
        {
            [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set;
        }
        /// <summary>
        /// No range is enforced on the managed side; the double goes straight to the COM object.
        /// </summary>
        public virtual extern double AutomatedErrorRate
        {
            [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set;
        }
        [DispId(0x32), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();
        /// <summary>
        /// The offered error types depend on the mode passed in. Pass the same mode here and to
        /// SetErrorType so the chosen type is one listed for that mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        /// <summary>
        /// Error type is kept per EErrorGenerationMode, since GetErrorType and SetErrorType take
        /// the mode as a key. AlarmType, by contrast, is a single property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
        public virtual extern EPathErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EPathErrorType errorType);
        public virtual extern EPathAlarmType AlarmType
        {
            [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set;
        }
        public virtual extern ETraceFormat TraceFormat
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)] get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)] [param: In] set;
        }
        /// <summary>
        /// DispIds here do not follow declaration order (0x3b comes before 0x39 and 0x38).
        /// Late-bound callers bind by these ids, so keep the numbers unchanged.
        /// </summary>
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComTraceFormatList GetAvailableTraceFormats();
        /// <summary>
        /// Reads the trace in the format given as argument, which need not match the TraceFormat
        /// property. The string returns as a BSTR.
        /// </summary>
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTrace([In] ETraceFormat TraceFormat);
        /// <summary>
        /// Takes format and string together, so the trace is written for an explicit format rather
        /// than through the TraceFormat property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)]
        public virtual extern void SetTrace([In] ETraceFormat TraceFormat, [In, MarshalAs(UnmanagedType.BStr)] string strExpectedTrace);
        public virtual extern bool TraceStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3a)] get;
            [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set;
        }
    }
}
