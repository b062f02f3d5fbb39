/*
 * Declares the dispatch interface for an error and alarm injection object. It carries the shared
 * base members for state, member limits, member list and cloning, then adds calls that send a
 * manual error, list the available burst modes, units, alarm types and error types, and read or
 * write burst durations and periods. Calls go through IDispatch by DispId. Each hex value here
 * equals the decimal one on ComPatternInjectionClass, for example 0x19 is 25 and 0x33 is 51.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    [Guid("E17CE748-3931-47E5-8536-062C7E66C2BD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ComPatternInjection : IPatternInjection, _IBaseObject, IPatternInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();

        /// <summary>
        /// This method takes no arguments and returns nothing, so its effect shows only on the COM
        /// object, and a failure surfaces as an exception.
        /// </summary>
        [DispId(0x19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendManualError();

        /// <summary>
        /// The alarm members use DispIds 50 to 56 and the error members use 58 to 64. Each error
        /// member sits 8 above its alarm counterpart, for example modes at 50 and 58, and period
        /// setters at 56 and 64.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComBurstInjectionModeList GetAvailableAlarmBurstModes();

        [DispId(0x33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComBurstInjectionUnitList GetAvailableAlarmBurstUnits();

        /// <summary>
        /// A duration is read back as an IBurst but written as a separate unit and number, so reads
        /// go through an interface while writes take two plain arguments.
        /// </summary>
        [DispId(0x35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBurst GetAlarmBurstDuration();

        /// <summary>
        /// The double is passed by value with no managed range check. For example,
        /// SetAlarmBurstDuration(unit, 2.5) sends the unit's enum integer and 2.5 to the COM object
        /// as they are.
        /// </summary>
        [DispId(0x36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetAlarmBurstDuration([In] EBurstInjectionUnit alarmBurstUnit, [In] double alarmBurstDuration);

        [DispId(0x37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBurst GetAlarmBurstPeriod();

        [DispId(0x38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetAlarmBurstPeriod([In] EBurstInjectionUnit alarmBurstUnit, [In] double alarmBurstPeriod);

        [DispId(0x3a)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComBurstInjectionModeList GetAvailableErrorBurstModes();

        [DispId(0x3b)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComBurstInjectionUnitList GetAvailableErrorBurstUnits();

        [DispId(0x3d)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBurst GetErrorBurstDuration();

        [DispId(0x3e)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetErrorBurstDuration([In] EBurstInjectionUnit errorBurstUnit, [In] double errorBurstDuration);

        [DispId(0x3f)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBurst GetErrorBurstPeriod();

        [DispId(0x40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetErrorBurstPeriod([In] EBurstInjectionUnit errorBurstUnit, [In] double errorBurstPeriod);

        [DispId(0x42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarmTypeList GetAvailableAlarmTypes();

        [DispId(0x43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarmTypeList GetAvailableAlarmBurstTypes();

        /// <summary>
        /// This is the only type list that takes an EErrorGenerationMode, and it uses the same mode
        /// argument as GetErrorType and SetErrorType.
        /// </summary>
        [DispId(0x44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);

        [DispId(0x45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComErrorTypeList GetAvailableErrorBurstTypes();

        /// <summary>
        /// GetErrorType and SetErrorType both take the generation mode as their first argument,
        /// which selects the error type being read or written.
        /// </summary>
        [DispId(70)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EPatternErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);

        [DispId(0x47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EPatternErrorType errorType);
    }
}
