/*
 * Exposes a COM object's receive-side members for an electrical connector: alarm and error lookups
 * by type, an input flag, frequency values and level readings. As with the injection wrapper,
 * constructing the class creates the registered COM object by its class id. Each extern member
 * forwards to that object, and failures are raised as exceptions. All members after the five
 * shared ones are read-only properties or lookups. GetAlarm and GetError return separate wrapper
 * objects for one alarm or error type.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    
    /// <summary>
    /// Its own class id, distinct from the injection wrapper's. The class must be registered for
    /// construction to succeed.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F95A0E6D-15ED-46FD-92E3-400B34B8E957")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorStatisticRxEvents\0\0")]
    public class ComElectricalConnectorStatisticRxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorStatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComElectricalConnectorStatisticRx, IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorStatisticRxEvents_Event {
        /// <summary>
        /// Extern event routed through IBaseObjectEvents_Event, the same way as in the injection
        /// wrapper.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Returns a ComAlarm wrapper for the one alarm type passed. Each call crosses into COM, so
        /// a caller reading several of that alarm's properties can keep the wrapper instead of
        /// calling again.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EElectricalConnAlarmTypeRx AlarmType);
        
        /// <summary>
        /// Takes the same EElectricalConnErrorType enum as the injection wrapper's SetErrorType. It
        /// returns a ComError wrapper whose state, counters and rate are read separately.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComError GetError([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EElectricalConnErrorType errorType);
        
        /// <summary>
        /// Read-only with no setter, so assigning to it does not compile.
        /// </summary>
        public virtual extern bool InputStatus
        {
            [System.Runtime.InteropServices.DispIdAttribute(27)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// Frequency values are VARIANTs boxed into object, so the COM object chooses their numeric
        /// type. Read this and the offset properties below with a type check or Convert rather than
        /// a fixed cast.
        /// </summary>
        public virtual extern object Frequency
        {
            [System.Runtime.InteropServices.DispIdAttribute(28)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] get;
        }
        
        public virtual extern object NominalFrequency
        {
            [System.Runtime.InteropServices.DispIdAttribute(29)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] get;
        }
        
        public virtual extern object FrequencyOffset
        {
            [System.Runtime.InteropServices.DispIdAttribute(30)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] get;
        }
        
        /// <summary>
        /// Positive and negative offsets are separate reads alongside FrequencyOffset. Managed code
        /// does not derive any of the three from the others.
        /// </summary>
        public virtual extern object FrequencyPositiveOffset
        {
            [System.Runtime.InteropServices.DispIdAttribute(31)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] get;
        }
        
        public virtual extern object FrequencyNegativeOffset
        {
            [System.Runtime.InteropServices.DispIdAttribute(32)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] get;
        }
        
        /// <summary>
        /// Unlike the frequency members, power level and amplitude are plain doubles, so they never
        /// come back as null and need no unboxing.
        /// </summary>
        public virtual extern double PowerLevel
        {
            [System.Runtime.InteropServices.DispIdAttribute(33)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// Fetched by its own COM call with dispatch id 34. Nothing in the wrapper reads it
        /// together with PowerLevel as one snapshot.
        /// </summary>
        public virtual extern double Amplitude
        {
            [System.Runtime.InteropServices.DispIdAttribute(34)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
    }
}
