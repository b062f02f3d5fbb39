/*
 * Declares a managed handle to a COM object that configures the transmit test pattern.
 * Constructing the class creates the COM object registered under its GUID, and the runtime
 * forwards every extern member to that object through the dispatch ID on the member. The first
 * five methods read the object's state and a member's state and limits, looked up by a member id
 * string. The remaining members list the patterns on offer and get or set the active pattern, its
 * inversion and the user pattern index. Changes on the COM side reach managed code through the
 * NotifyUpdate event.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// ComImport together with the Guid makes `new ComPatternConfigurationTxClass()` create the COM
    /// object by that class id. ClassInterfaceType.None stops the runtime from building a class
    /// interface, so callers reach the object only through the interfaces listed in the base list.
    /// The ComSourceInterfaces string names two event interfaces, split by a NUL character and
    /// closed by a double NUL. Those names must match the `_Event` interfaces in the base list, or
    /// the events will not bind.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Prot" +
        "ocol.SonetSdh.Instrument8100.Interop.IPatternConfigurationTxEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("66AF96BA-4B33-4696-B676-79B33CAE611E")]
    public class ComPatternConfigurationTxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternConfigurationTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPatternConfigurationTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternConfigurationTxEvents_Event {
        /// <summary>
        /// Adding or removing a handler here is routed by the runtime to the COM object's
        /// IBaseObjectEvents source, so the COM object raises the event and managed code does not.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        #region IPatternConfigurationTx Members
        /// <summary>
        /// Dispatch IDs 1 to 5 form the same state and limit query set in every class in this
        /// document that declares GetObjectState, so code can query any of these objects the same
        /// way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// MarshalAs Struct returns a VARIANT, so the boxed value's runtime type depends on the
        /// member asked for; callers must check or convert it before comparing. GetMemberMaxValue
        /// below returns its result the same way.
        /// </summary>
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
        /// Dispatch ID 50 begins this object's own members. The list it returns is a
        /// ComPatternList, whose indexer yields int entries.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPatternList GetAvailablePatterns();
        
        /// <summary>
        /// The getter and setter share dispatch ID 51; COM tells them apart by property-get versus
        /// property-put invocation, not by ID.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPattern Pattern
        {
            [System.Runtime.InteropServices.DispIdAttribute(51)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(51)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        public virtual extern bool InvertedPatternStatus
        {
            [System.Runtime.InteropServices.DispIdAttribute(52)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(52)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// Nothing in this managed code checks bounds: a value set here goes straight to the COM
        /// object. GetMemberMinValue and GetMemberMaxValue are the shown means of asking for this
        /// member's limits by its member id.
        /// </summary>
        public virtual extern int CurrentUserPatternIndex
        {
            [System.Runtime.InteropServices.DispIdAttribute(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
            [System.Runtime.InteropServices.DispIdAttribute(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        #endregion
    }
}
