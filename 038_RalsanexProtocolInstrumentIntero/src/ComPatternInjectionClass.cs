/*
 * Wraps the injection coclass so that managed code can create it with new and call it directly.
 * Each extern member is forwarded by the runtime to the COM object. The methods carry the same
 * decimal DispIds as the hex ones on ComPatternInjection. The properties add alarm and error type
 * selection, settings for automated and manual error generation, and burst mode and status
 * switches. The class keeps no managed state, so every read and write goes to the COM object.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Activation uses the Guid as the class identifier, and ClassInterface value 0 stops the
    /// runtime from generating a class interface. The null-separated ComSourceInterfaces string
    /// lists the event interfaces whose events this class exposes.
    /// </summary>
    [ComImport]
    [ClassInterface((short) 0)]
    [Guid("EB679940-E5A5-4FA4-8695-411A1D71E882")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPatternInjectionEvents\0Ralsanex.Protocol" +
        ".Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBase" +
        "ObjectEvents2\0\0")]
    public class ComPatternInjectionClass : IPatternInjection, ComPatternInjection, IPatternInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Subscribing or unsubscribing is passed on to the COM object's event source, because the
        /// extern event has no managed backing field.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        /// <summary>
        /// This method reads the state of the whole object as an EObjectState, while GetMemberState
        /// asks the same for a single member named by a BSTR identifier.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The clone is returned as IDispatch. Casting it to ComPatternInjection triggers
        /// QueryInterface and throws InvalidCastException if the object does not support that
        /// interface.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// This method takes no input and returns nothing, so success shows only as the absence of
        /// an exception.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendManualError();
        
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComBurstInjectionModeList GetAvailableAlarmBurstModes();
        
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComBurstInjectionUnitList GetAvailableAlarmBurstUnits();
        
        /// <summary>
        /// The burst getters return an IBurst while the setters take a unit and a double. The alarm
        /// members use DispIds 53 to 56, and their error counterparts sit 8 higher, at 61 to 64.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IBurst GetAlarmBurstDuration();
        
        /// <summary>
        /// The unit and the duration always travel together in one call, so changing only the unit
        /// still means sending a duration value with it.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAlarmBurstDuration([In] EBurstInjectionUnit alarmBurstUnit, [In] double alarmBurstDuration);
        
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IBurst GetAlarmBurstPeriod();
        
        /// <summary>
        /// This setter uses the same unit-plus-value form as the duration setter and sits at DispId
        /// 56, next to its getter at 55.
        /// </summary>
        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAlarmBurstPeriod([In] EBurstInjectionUnit alarmBurstUnit, [In] double alarmBurstPeriod);
        
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComBurstInjectionModeList GetAvailableErrorBurstModes();
        
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComBurstInjectionUnitList GetAvailableErrorBurstUnits();
        
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IBurst GetErrorBurstDuration();
        
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetErrorBurstDuration([In] EBurstInjectionUnit errorBurstUnit, [In] double errorBurstDuration);
        
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IBurst GetErrorBurstPeriod();
        
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetErrorBurstPeriod([In] EBurstInjectionUnit errorBurstUnit, [In] double errorBurstPeriod);
        
        /// <summary>
        /// The alarm type lists come in two forms, one for plain alarms and one for burst alarms.
        /// Both return ComAlarmTypeList, which matches the EPatternAlarmType used by the AlarmType
        /// and AlarmBurstType properties below.
        /// </summary>
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();
        
        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmBurstTypes();
        
        /// <summary>
        /// Only this type list takes a generation mode, the same EErrorGenerationMode argument that
        /// GetErrorType and SetErrorType use.
        /// </summary>
        [DispId(68)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        
        [DispId(69)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComErrorTypeList GetAvailableErrorBurstTypes();
        
        /// <summary>
        /// The error type is read and written on each call together with an EErrorGenerationMode.
        /// ErrorBurstType below, by contrast, is a plain property with no mode.
        /// </summary>
        [DispId(70)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EPatternErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        
        [DispId(71)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EPatternErrorType errorType);
        /// <summary>
        /// AlarmType and AlarmBurstType use EPatternAlarmType, and ErrorBurstType uses
        /// EPatternErrorType. In each property the getter and setter share one DispId and are told
        /// apart by invoke kind.
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        public virtual extern EPatternAlarmType AlarmType { [System.Runtime.InteropServices.DispId(72)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(72)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(73)]
        public virtual extern EPatternAlarmType AlarmBurstType { [System.Runtime.InteropServices.DispId(73)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(73)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(74)]
        public virtual extern EPatternErrorType ErrorBurstType { [System.Runtime.InteropServices.DispId(74)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(74)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// AlarmGenerationStatus, AutomatedErrorGenerationStatus and
        /// AutomatedErrorContinuousModeStatus are boolean switches at DispIds 26 to 28, directly
        /// after SendManualError at 25.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// AmountOfManualErrors is an int with no bounds checked in managed code. A value that the
        /// COM object refuses comes back as a failing HRESULT, which the runtime raises from the
        /// setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The rate is passed as a double without change. For example, setting 1e-6 sends exactly
        /// that value, with no rounding or scaling done in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The burst properties pair a mode with an on/off status, once for alarms and once for
        /// errors: AlarmBurstMode goes with AlarmBurstStatus, and ErrorBurstMode goes with
        /// ErrorBurstStatus.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65)]
        public virtual extern EBurstInjectionMode AlarmBurstMode { [System.Runtime.InteropServices.DispId(65)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(65)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(66)]
        public virtual extern bool AlarmBurstStatus { [System.Runtime.InteropServices.DispId(66)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(66)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(67)]
        public virtual extern EBurstInjectionMode ErrorBurstMode { [System.Runtime.InteropServices.DispId(67)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(67)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(68)]
        public virtual extern bool ErrorBurstStatus { [System.Runtime.InteropServices.DispId(68)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(68)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
