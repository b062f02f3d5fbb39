/*
 * Exposes a COM object's connector error and alarm injection members so managed code can create
 * it, call it and subscribe to its updates. The ComImport and Guid attributes make constructing
 * this class create the registered COM object. Every extern member has no managed body: the
 * runtime forwards each call to that object through the implemented interfaces, and a failing
 * HRESULT is raised as an exception. Settings are written through read-write properties and
 * SetErrorType, GetErrorType and the list methods read them back, and NotifyUpdate carries updates
 * from the object. The five members with dispatch ids 1 to 5 appear unchanged in the statistic
 * wrappers of this namespace.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    
    /// <summary>
    /// ComImport marks the class as defined by COM rather than by managed code. The Guid is the
    /// class id used when the object is created, so the COM class must be registered on the machine
    /// or construction throws a COMException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A85B593C-DE7B-4744-BEEE-61A9CBD4D73B")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorInjectionEvents\0\0")]
    public class ComElectricalConnectorInjectionClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComElectricalConnectorInjection, IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorInjectionEvents_Event {
        /// <summary>
        /// Declared extern with no managed backing field, so the class keeps no handler list of its
        /// own. Adding and removing handlers is routed through IBaseObjectEvents_Event.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        /// Returns the state of the whole object as an EObjectState. GetMemberState below gives the
        /// same kind of value for a single named member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// memberId is an input-only BSTR. A null string crosses as a null BSTR, and the COM object
        /// decides what an unknown id yields.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The bound comes back as a VARIANT boxed into object, so its runtime type depends on the
        /// member, for example a boxed int or double, and an empty VARIANT arrives as null. Check
        /// the type before unboxing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Uses the same marshaling as GetMemberMinValue. Together the two give the bounds the
        /// object reports for a member, and no managed code here checks values against them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The interface pointer is wrapped in a runtime callable wrapper typed as ComMemberList.
        /// That wrapper holds a COM reference until it is released or garbage-collected.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Takes no arguments and returns nothing. Dispatch ids jump from 5 to 25 here, where the
        /// members that differ between the wrappers begin.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SendManualError();
        
        /// <summary>
        /// Getter and setter share dispatch id 26 and are told apart by the invoke kind, as with
        /// every read-write property below.
        /// </summary>
        public virtual extern bool AlarmGenerationStatus
        {
            [System.Runtime.InteropServices.DispIdAttribute(26)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(26)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// A plain bool passed straight through. No managed code ties this flag to
        /// AlarmGenerationStatus or AutomatedErrorContinuousModeStatus, so any combination can be
        /// written and the COM object decides how they interact.
        /// </summary>
        public virtual extern bool AutomatedErrorGenerationStatus
        {
            [System.Runtime.InteropServices.DispIdAttribute(27)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(27)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// Like the other status flags, it is written with no managed check or ordering
        /// requirement.
        /// </summary>
        public virtual extern bool AutomatedErrorContinuousModeStatus
        {
            [System.Runtime.InteropServices.DispIdAttribute(28)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(28)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// No managed check limits this count: zero, negative or very large ints reach the COM
        /// object unchanged, and it decides whether to accept them.
        /// </summary>
        public virtual extern int AmountOfManualErrors
        {
            [System.Runtime.InteropServices.DispIdAttribute(29)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(29)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// The double is passed as it is, including NaN or infinity. Any bounds on it can only come
        /// from the COM object, for example through GetMemberMinValue and GetMemberMaxValue if the
        /// object reports this member there.
        /// </summary>
        public virtual extern double AutomatedErrorRate
        {
            [System.Runtime.InteropServices.DispIdAttribute(30)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(30)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// Dispatch ids restart at 50 for the alarm and error type members. The returned list is
        /// wrapped the same way as in GetAvailableMembers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes();
        
        /// <summary>
        /// The mode argument selects which list is returned. The list's entries are ints, so
        /// passing one to SetErrorType needs a cast to EElectricalConnErrorType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        
        /// <summary>
        /// Takes the mode as its argument, so an error type is read per mode rather than as one
        /// shared value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EElectricalConnErrorType GetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        
        /// <summary>
        /// Mode comes first and the error type second. Both are input-only enums passed through
        /// with no managed check that the pair appears in GetAvailableErrorTypes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EElectricalConnErrorType errorType);
        
        /// <summary>
        /// Typed with the same EElectricalConnAlarmTypeRx enum that the receive statistic wrapper's
        /// GetAlarm takes, so one value fits both.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EElectricalConnAlarmTypeRx AlarmType
        {
            [System.Runtime.InteropServices.DispIdAttribute(54)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(54)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
    }
}
