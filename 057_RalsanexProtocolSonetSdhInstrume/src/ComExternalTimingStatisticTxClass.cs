/*
 * Exposes a transmit-side external timing statistics COM object to .NET. It carries the shared
 * base calls (dispatch IDs 1 to 5) for object and member state, member limits and the member list.
 * It adds GetAlarm, keyed by the transmit alarm type, and the NotifyUpdate event. Unlike the
 * receive-side class it has no frequency values, and every member is forwarded to the COM object
 * through InternalCall.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    
    /// <summary>
    /// ComSourceInterfaces lists the base events and the transmit-statistics events, separated by
    /// NUL and ended by a double NUL. ComImport with the GUID binds this class to the COM class.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Proto" +
        "col.SonetSdh.Instrument8100.Interop.IExternalTimingStatisticTxEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("FB375154-D539-4E68-89F8-EED3F741D933")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class ComExternalTimingStatisticTxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IExternalTimingStatisticTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComExternalTimingStatisticTx, IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IExternalTimingStatisticTxEvents_Event {
        /// <summary>
        /// Adding a handler subscribes to the COM object's event source, and removing it
        /// unsubscribes.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        /// The state arrives as a 32-bit integer typed as EObjectState. Values outside the enum's
        /// names are passed through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// memberId is sent as a BSTR. A failing HRESULT from the COM object is raised as a .NET
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Returns a VARIANT boxed as object, so its .NET type depends on the member asked for.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Uses the same marshalling as GetMemberMinValue under dispatch ID 4.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Returns a wrapped COM list, separate from this object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Takes EExternalTimingAlarmTypeTx rather than the receive enum, passed as an I4. Each
        /// call returns its own wrapped ComAlarm object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EExternalTimingAlarmTypeTx AlarmType);
    }
}
