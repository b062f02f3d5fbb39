/*
 * Declares a managed handle to the COM object that injects errors and alarms into the transmitted
 * pattern. It shares the first five state and limit queries with the other objects in this
 * namespace. Beyond those, it sends manual errors on demand and switches alarm generation and
 * automated error generation on or off. It also sets how many manual errors to send and the
 * automated error rate. Error types are read and written per error generation mode, and the lists
 * of alarm and error types on offer come from the COM object. The runtime forwards every extern
 * member by its dispatch ID, and COM side updates arrive through NotifyUpdate.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// The Guid is the class id used when this class is constructed. ComSourceInterfaces lists
    /// IBaseObjectEvents and IPatternInjectionEvents as NUL-separated names ending with a double
    /// NUL; they must match the `_Event` interfaces in the base list.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Prot" +
        "ocol.SonetSdh.Instrument8100.Interop.IPatternInjectionEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("499FF61A-7AA7-4734-B53B-BF27ADC12864")]
    public class ComPatternInjectionClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPatternInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternInjectionEvents_Event {
        /// <summary>
        /// Handlers attached here are wired by the runtime to the COM object's IBaseObjectEvents
        /// source rather than stored in managed code.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        #region IPatternInjection Members
        /// <summary>
        /// Dispatch IDs 1 to 5 match those of the other objects in this document, so state and
        /// limit queries work the same way here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// The member id is marshalled as a BSTR. GetMemberMinValue and GetMemberMaxValue below
        /// take the same string and return VARIANT values that callers must convert.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// A call with no arguments, at dispatch ID 25. What it sends is decided by the COM object;
        /// the count in AmountOfManualErrors is a separate property, and no link between the two is
        /// made in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SendManualError();
        
        /// <summary>
        /// Like every property in this class, the getter and setter share a single dispatch ID, and
        /// COM picks between them by property-get or property-put invocation.
        /// </summary>
        public virtual extern bool AlarmGenerationStatus
        {
            [System.Runtime.InteropServices.DispIdAttribute(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// The flag is passed as a COM boolean; the managed bool conversion is done by the runtime
        /// marshaller.
        /// </summary>
        public virtual extern bool AutomatedErrorGenerationStatus
        {
            [System.Runtime.InteropServices.DispIdAttribute(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// A separate switch, at dispatch ID 28, from AutomatedErrorGenerationStatus at 27; setting
        /// one does not set the other in managed code.
        /// </summary>
        public virtual extern bool AutomatedErrorContinuousModeStatus
        {
            [System.Runtime.InteropServices.DispIdAttribute(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// A plain int with no managed bounds check; the accepted range can be asked for through
        /// GetMemberMinValue and GetMemberMaxValue with this member's id.
        /// </summary>
        public virtual extern int AmountOfManualErrors
        {
            [System.Runtime.InteropServices.DispIdAttribute(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// Passed as a double; no rounding or validation happens in managed code before the value
        /// reaches the COM object.
        /// </summary>
        public virtual extern double AutomatedErrorRate
        {
            [System.Runtime.InteropServices.DispIdAttribute(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// Dispatch ID 50 begins the alarm and error type members. The returned list comes from the
        /// COM object as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes();
        
        /// <summary>
        /// The list depends on the mode passed in, so a type offered for one EErrorGenerationMode
        /// may not be offered for another.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        
        /// <summary>
        /// The error type is stored per mode. For example, after SetErrorType(modeA, typeX),
        /// reading with a different mode does not return typeX through this call alone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPatternErrorType GetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        
        /// <summary>
        /// Takes the mode first and the type second, both as enums marshalled by value, and pairs
        /// with GetErrorType at dispatch ID 52.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPatternErrorType errorType);
        
        /// <summary>
        /// Uses the EPatternAlarmType enum that ComPatternStatisticRxClass.GetAlarm also takes, so
        /// the same value names an alarm on both the send side and the receive side.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPatternAlarmType AlarmType
        {
            [System.Runtime.InteropServices.DispIdAttribute(54)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(54)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        #endregion
    }
}
