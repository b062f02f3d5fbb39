/*
 * Makes a COM object for transmit-side external timing settings usable from .NET as a class with
 * no managed method bodies. Every method, property accessor and the event is extern and
 * InternalCall, so each call passes through the runtime's COM interop layer to the object
 * registered under the class GUID. Dispatch IDs 1 to 5 report object and member state, a member's
 * minimum and maximum by string name, and a member list. IDs 50 to 54 return list objects for
 * clock modes, framings, line codings, interface types and LBOs. IDs 55 to 59 read and write the
 * current settings as 32-bit integers typed as enums.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    
    /// <summary>
    /// ClassInterfaceType.None exposes no extra class interface, so callers reach members only
    /// through the interfaces in the declaration. ComSourceInterfaces names two event source
    /// interfaces, separated by NUL characters and ended by a double NUL. ComImport with the GUID
    /// makes the runtime create or wrap the COM class rather than building a managed object.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Proto" +
        "col.SonetSdh.Instrument8100.Interop.IExternalTimingConfigurationTxEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("DC340AAB-4525-4B1A-B5B8-14EC65A05783")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class ComExternalTimingConfigurationTxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IExternalTimingConfigurationTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComExternalTimingConfigurationTx, IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IExternalTimingConfigurationTxEvents_Event {
        /// <summary>
        /// Adding a handler subscribes to the COM object's event source named in
        /// ComSourceInterfaces, and removing it unsubscribes. The handler runs only when the COM
        /// object raises the notification.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        /// Dispatch ID 1. The state crosses as a 32-bit integer (I4) and is typed as EObjectState.
        /// An integer that matches no enum name still arrives as that raw value, so a switch over
        /// the names needs a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// memberId is marshalled as a BSTR, and the COM object decides which names it accepts. If
        /// it returns a failing HRESULT, interop raises that as a .NET exception instead of
        /// returning a state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The limit crosses as a VARIANT (UnmanagedType.Struct) and arrives boxed in object. Its
        /// .NET type follows the VARIANT type the COM object fills in, so check the type before
        /// casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Uses the same BSTR-in, VARIANT-out marshalling as GetMemberMinValue under dispatch ID 4.
        /// Read both limits to get the range for one member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The returned interface pointer is wrapped by the runtime, so the list is a COM object
        /// separate from this one, with its own calls for count and items.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Dispatch IDs jump from 5 to 50 here. IDs 1 to 5 carry the same methods in every class in
        /// this document that has the base members. The 50 to 59 range holds the members specific
        /// to this object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComExternalTimingClockModeList GetAvailableClockModes();
        
        /// <summary>
        /// Returns a framing list as a wrapped COM interface. Its items are read through calls on
        /// that list, not on this object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComFramingList GetAvailableFramings();
        
        /// <summary>
        /// Dispatch ID 52. It returns a line-coding list wrapped by the runtime, in the same way as
        /// the other GetAvailable calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComLineCodingList GetAvailableLineCodings();
        
        /// <summary>
        /// The returned ComExternalTimingInterfaceTypeList exposes its items as plain ints.
        /// Comparing them with InterfaceType needs a cast between int and the enum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComExternalTimingInterfaceTypeList GetAvailableInterfaceTypes();
        
        /// <summary>
        /// Dispatch ID 54, the last of the list-returning calls. It returns the LBO list that goes
        /// with the Lbo property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComLboList GetAvailableLbos();
        
        /// <summary>
        /// Each read and each write is a separate call to the COM object, and the value crosses as
        /// a 32-bit integer. Whether a value missing from GetAvailableInterfaceTypes is accepted is
        /// decided by the COM object; a failing HRESULT comes back as an exception.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EExternalTimingInterfaceType InterfaceType {
            // Getter and setter share dispatch ID 55, as property get and put do under IDispatch.
            // Late-bound callers tell them apart by the invoke kind, not by the ID.
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            // The In attribute marks the value as passed only into the call; nothing is marshalled
            // back to the caller.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [param: System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
        
        /// <summary>
        /// Dispatch ID 56 serves both get and put. The setter passes the enum as an I4, so any
        /// integer cast to EExternalTimingClockMode reaches the COM object unchecked on the managed
        /// side.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EExternalTimingClockMode ClockMode {
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            [param: System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
        
        /// <summary>
        /// Dispatch ID 57. It uses the same I4 get and put pattern as ClockMode;
        /// GetAvailableFramings returns the matching list.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EExternalTimingFraming Framing {
            [System.Runtime.InteropServices.DispIdAttribute(57)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(57)]
            [param: System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
        
        /// <summary>
        /// Dispatch ID 58. ELineCoding crosses as a 32-bit integer in both directions.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ELineCoding LineCoding {
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [param: System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
        
        /// <summary>
        /// Dispatch ID 59, the highest ID on this class. Lbo follows the same get and put pattern
        /// as the other settings.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ELbo Lbo {
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [param: System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
    }
}
