/*
 * Wraps an instrument's E4 error- and alarm-injection object as a COM import class. Every member
 * is an extern internal call, so the runtime forwards each call or property access to the COM
 * object by its DispId. DispIds 1–5 are base-object queries, 25–30 match ComE4Injection, and 50–56
 * match IE4Injection. Events reach .NET through the source interfaces listed on the class.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Ralsanex.Kernos.Instrument;
    
    
    /// <summary>
    /// ComImport with this GUID marks the type as a COM class, so creating it with new activates
    /// that COM class instead of managed code. For the same reason every member below must stay
    /// extern.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("9FA7F2AB-685B-4E9D-B95D-3F64C63FFF2A")]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex" +
        ".Protocol.SonetSdh.Instrument8100.Interop.IE4InjectionEvents\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ComE4InjectionClass : IE4Injection, ComE4Injection, IBaseObjectEvents_Event, IE4InjectionEvents_Event {
        /// <summary>
        /// Handlers attach through COM connection points on IBaseObjectEvents rather than a managed
        /// delegate field.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        /// DispIds 1–5 are the base-object members, and the other Com*Class wrappers repeat them
        /// with the same ids.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The result is marshalled as a VARIANT. Callers get a boxed value whose runtime type
        /// depends on memberId and must cast it to match.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        public virtual extern void SendManualError();
        
        /// <summary>
        /// The getter and setter share DispId 26, so both bind to one dispatch property. The same
        /// pattern holds for ids 27–30 and 54–55.
        /// </summary>
        public virtual extern bool AlarmGenerationStatus
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(26)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(26)] [param: InAttribute()] set;
        }
        
        
        public virtual extern bool AutomatedErrorGenerationStatus
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(27)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(27)] [param: InAttribute()] set;
        }
        
        
        public virtual extern bool AutomatedErrorContinuousModeStatus
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(28)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(28)] [param: InAttribute()] set;
        }
        
        
        public virtual extern int AmountOfManualErrors
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(29)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(29)] [param: InAttribute()] set;
        }
        
        
        public virtual extern double AutomatedErrorRate
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(30)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(30)] [param: InAttribute()] set;
        }
        
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComErrorTypeList GetAvailableErrorTypes([InAttribute()] EErrorGenerationMode errorInjectionMode);
        
        /// <summary>
        /// The mode argument names one of the two EErrorGenerationMode values, 117 or 118, as the
        /// one the call concerns. SetErrorType below takes the same pairing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(52)]
        public virtual extern EE4ErrorType GetErrorType([InAttribute()] EErrorGenerationMode errorInjectionMode);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(53)]
        public virtual extern void SetErrorType([InAttribute()] EErrorGenerationMode errorInjectionMode, [InAttribute()] EE4ErrorType errorType);
        
        public virtual extern EE4AlarmType AlarmType
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(54)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(54)] [param: InAttribute()] set;
        }
        
        
        /// <summary>
        /// SpareBitG751 can be read and written, while the mask next to it can only be read.
        /// </summary>
        public virtual extern int SpareBitG751
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(55)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(55)] [param: InAttribute()] set;
        }
        
        
        /// <summary>
        /// There is only a getter, so the mask cannot be assigned from .NET.
        /// </summary>
        public virtual extern int SpareBitG751Mask
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(56)] get;
        }
    }
}
