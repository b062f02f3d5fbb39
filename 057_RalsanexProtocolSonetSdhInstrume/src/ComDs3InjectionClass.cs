namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wrapper for DS3 injection; events come from IBaseObjectEvents and IDs3InjectionEvents.
    /// </summary>
    [ComImport, Guid("1A72CEBA-6073-4FD1-BFBE-AB528E4B1ED0"), ClassInterface((short) 0), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs3InjectionEvents\0\0")]
    public class ComDs3InjectionClass : IDs3Injection, ComDs3Injection, IBaseObjectEvents_Event, IDs3InjectionEvents_Event
    {
        /// <summary>
        /// DispIds 1 to 5 are the shared base-object members; the injection members start at 0x19.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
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
        /// Sends manual errors on demand; the count comes from the AmountOfManualErrors property at
        /// DispId 0x1d.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern void SendManualError();
        /// <summary>
        /// Each get_/set_ pair that shares a DispId forms one COM property; here
        /// AlarmGenerationStatus switches alarm generation.
        /// </summary>
        [SpecialName, DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_AlarmGenerationStatus();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x1a)]
        public virtual extern void set_AlarmGenerationStatus([In] bool pAlarmGenerationStatus);
        /// <summary>
        /// Switches automated error generation; its rate is AutomatedErrorRate and its continuous
        /// mode is the flag at 0x1c.
        /// </summary>
        [DispId(0x1b), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_AutomatedErrorGenerationStatus();
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_AutomatedErrorGenerationStatus([In] bool pAutomatedErrorGenerationStatus);
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern bool get_AutomatedErrorContinuousModeStatus();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        public virtual extern void set_AutomatedErrorContinuousModeStatus([In] bool pAutomatedErrorContinuousModeStatus);
        /// <summary>
        /// Manual error count is a 32-bit int; the allowed range can be read through
        /// GetMemberMinValue and GetMemberMaxValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d), SpecialName]
        public virtual extern int get_AmountOfManualErrors();
        [DispId(0x1d), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_AmountOfManualErrors([In] int pAmountOfManualErrors);
        /// <summary>
        /// The rate is a double; DispId 30 is decimal, while its neighbours are written in hex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(30)]
        public virtual extern double get_AutomatedErrorRate();
        [SpecialName, DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_AutomatedErrorRate([In] double pAutomatedErrorRate);
        /// <summary>
        /// DispId 50 here lists alarm types, unlike the configuration classes, where 50 lists
        /// framings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();
        /// <summary>
        /// The available error types depend on the generation mode, so query them for the same mode
        /// that is later passed to SetErrorType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        /// <summary>
        /// Error type is kept separately for each generation mode and is read with the same mode
        /// argument.
        /// </summary>
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EDs3ErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EDs3ErrorType errorType);
        /// <summary>
        /// AlarmType is a property at DispId 0x36 that takes an EDs3AlarmType.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)]
        public virtual extern EDs3AlarmType get_AlarmType();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x36)]
        public virtual extern void set_AlarmType([In] EDs3AlarmType pAlarmType);
    }
}
