/*
 * Exposes a receive-side external timing statistics COM object to .NET. It shares the base state,
 * limit and member-list calls (dispatch IDs 1 to 5) and the NotifyUpdate event with the other
 * event-raising classes here. It adds GetAlarm, which fetches an alarm object by alarm type, and
 * three read-only values: Frequency, NominalFrequency and FrequencyOffset. Every member is extern
 * and InternalCall, so each read is a call into the COM object.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    
    /// <summary>
    /// The two event sources are the shared base events and the receive-statistics events, listed
    /// NUL-separated with a double NUL at the end.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Proto" +
        "col.SonetSdh.Instrument8100.Interop.IExternalTimingStatisticRxEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("E04DB73C-73F3-4119-8EA4-E8C0D68F93AF")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class ComExternalTimingStatisticRxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IExternalTimingStatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComExternalTimingStatisticRx, IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IExternalTimingStatisticRxEvents_Event {
        /// <summary>
        /// Subscribing connects the handler to the COM object's event source; the handler runs only
        /// when the COM object fires the notification.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        /// Dispatch ID 1. The state crosses as an I4, so an integer with no EObjectState name still
        /// arrives as its raw value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// memberId goes out as a BSTR. A failing HRESULT for a name the COM object rejects becomes
        /// a .NET exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The minimum comes back as a VARIANT boxed in object, so its .NET type depends on what
        /// the COM object returns for that member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The member list is a separate wrapped COM object with its own calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// AlarmType is passed as a 32-bit integer. The returned ComAlarm is a separate COM object
        /// wrapped by the runtime, so each alarm type needs its own call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EExternalTimingAlarmTypeRx AlarmType);
        
        /// <summary>
        /// Read-only and marshalled as a VARIANT into object, so its .NET type follows what the COM
        /// object returns. Check the type before casting.
        /// </summary>
        public virtual extern object Frequency {
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Dispatch ID 27. It uses the same VARIANT-to-object handling as Frequency and has no
        /// setter.
        /// </summary>
        public virtual extern object NominalFrequency {
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Each of the three properties is a separate call. Nothing in the calls ties three reads
        /// to one moment, so FrequencyOffset is not tied to the Frequency and NominalFrequency
        /// values just read.
        /// </summary>
        public virtual extern object FrequencyOffset {
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
    }
}
