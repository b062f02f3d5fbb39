/*
 * Declares a COM-imported class with no managed bodies: the runtime forwards every call to a COM
 * object created from the class's Guid. DispIds 1 to 5 report the object's state, a named member's
 * state, that member's minimum and maximum values, and a ComMemberList. Three properties at
 * DispIds 50 to 52 read and write one int and two bool values. The class holds no fields, so every
 * read goes to the COM object. NotifyUpdate subscribes to that object's events through the source
 * interfaces named on the class.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    /// <summary>
    /// ComImport with this Guid makes new ComGfpChannelConfigurationRxClass() activate the COM
    /// class with that CLSID, and an unregistered class fails as a COMException. The
    /// source-interface string lists full interface names separated by \0 and ended by \0\0. The
    /// compiler does not check these names, so a misspelt one shows up only at run time.
    /// ClassInterfaceType.None means no class interface is generated, so calls go through the
    /// listed interfaces.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("6CD30119-377A-442F-9B60-02ED307A4C57")]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents" +
        "\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelConfigurationRxEve" +
        "nts\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComGfpChannelConfigurationRxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelConfigurationRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComGfpChannelConfigurationRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelConfigurationRxEvents_Event
    {
        /// <summary>
        /// NotifyUpdate has no DispId of its own; it implements IBaseObjectEvents_Event, and adding
        /// a handler connects it to the COM object's event source.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        /// <summary>
        /// extern with InternalCall means the runtime makes the call through the COM interface, and
        /// a failing HRESULT is raised as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

        /// <summary>
        /// memberId is marshaled as a BSTR; which strings are accepted is decided by the COM
        /// object, not by this declaration.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The limit comes back as a VARIANT and is boxed by its variant type, so a VT_I4 arrives
        /// as a boxed int and a VT_R8 as a boxed double. Convert.ToInt32 avoids an
        /// InvalidCastException when the type differs from the one expected.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// Marshaled like GetMemberMinValue; a VT_EMPTY result arrives as null, so test for it
        /// before converting.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The interface pointer is wrapped in a runtime callable wrapper, which keeps a COM
        /// reference until it is collected or released with Marshal.ReleaseComObject.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();

        /// <summary>
        /// get_/set_ pairs that share a DispId form one property. SpecialName marks them as
        /// accessors. The getter and setter must keep the same DispId, or late-bound callers see
        /// two unrelated members.
        /// </summary>
        /// <summary>
        /// The value is passed as a 32-bit int with no range check here. Use GetMemberMinValue and
        /// GetMemberMaxValue to find the accepted range before setting it.
        /// </summary>
        public virtual extern int Cid
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(50)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(50)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// In COM interop a bool is marshaled by default as VARIANT_BOOL, -1 for true and 0 for
        /// false; DispIds 51 and 52 must stay distinct, or late-bound calls reach the wrong
        /// setting.
        /// </summary>
        public virtual extern bool ClientDataPfiGenerationStatus
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(51)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(51)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        public virtual extern bool ClientMgtPfiGenerationStatus
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(52)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(52)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }

    }
}
