/*
 * Declares a COM-imported class with the same member names and DispIds as the Rx configuration
 * class: 1 to 5 for state, limits and member list, and 50 to 52 for Cid and two bool settings. It
 * differs in its Guid, so new activates another COM class, and in its second source interface,
 * IGfpChannelConfigurationTxEvents. Every member is an extern call into the COM object; the class
 * keeps no state of its own. Code that caches DispIds by number therefore finds the same numbers
 * here, but the two objects are separate instances with separate values.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    /// <summary>
    /// The order of these attributes does not matter; what binds the class to its COM counterpart
    /// is the Guid, and the \0-separated, \0\0-ended string names the event interfaces the runtime
    /// connects to.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents" +
        "\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelConfigurationTxEve" +
        "nts\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("2B436E5F-26AB-46A4-9D19-C506DCD2F370")]
    public class ComGfpChannelConfigurationTxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelConfigurationTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComGfpChannelConfigurationTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelConfigurationTxEvents_Event
    {
        /// <summary>
        /// A handler added here listens only to this object; Rx and Tx instances raise NotifyUpdate
        /// separately, so each needs its own subscription.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        /// <summary>
        /// The returned EObjectState is whatever integer the COM object reports, and C# accepts a
        /// value with no named member without error.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

        /// <summary>
        /// The string is marshaled as a BSTR; the declaration applies no check to it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The VARIANT result is boxed by its variant type; for a bool member a VT_BOOL limit would
        /// arrive as a boxed bool, not an int, so convert rather than cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// Pair this with GetMemberMinValue for the same memberId; the two calls are separate COM
        /// calls, so their results are not read as one snapshot.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The returned ComMemberList is a runtime callable wrapper around a COM interface pointer,
        /// held until collected or released.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();

        /// <summary>
        /// Accessor pairs share a DispId and together form one property. Changing one DispId
        /// without the other splits the property for IDispatch callers.
        /// </summary>
        /// <summary>
        /// No managed validation is done. Any range enforcement and error reporting happen in the
        /// COM object and surface as a COM exception.
        /// </summary>
        public virtual extern int Cid
        {
            // Each get is a fresh COM call, so two reads can differ if the object changes in
            // between.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(50)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(50)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// bool is marshaled as VARIANT_BOOL by default in COM interop; the getter and setter both
        /// use DispId 51.
        /// </summary>
        public virtual extern bool ClientDataPfiGenerationStatus
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(51)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(51)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// A separate member at DispId 52; it must not share 51 with ClientDataPfiGenerationStatus,
        /// or late-bound writes reach the wrong setting.
        /// </summary>
        public virtual extern bool ClientMgtPfiGenerationStatus
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(52)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(52)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }

    }
}
