/*
 * Declares a COM-imported class whose extern members read and write a set of int values in a COM
 * object created from its Guid. The values are Pti, Pfi, Exi, Upi, Cid and Spare at DispIds 25 to
 * 30. RestoreToConfiguredOh at DispId 31 is a no-argument call. DispIds 1 to 5 give the shared
 * state queries, value limits and member list, and NotifyUpdate plus IGfpChannelOhInjectionEvents
 * carry the object's events. The class holds no fields, so every property access is a separate COM
 * call.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    /// <summary>
    /// ComImport binds the class to the CLSID in the Guid, so new activates that COM class. The
    /// source-interface string lists event interface names separated by \0 and ended by \0\0.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("A489BDB1-035F-4BD5-B3F6-339366D29EB5")]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents" +
        "\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelOhInjectionEvents" +
        "\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComGfpChannelOhInjectionClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelOhInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComGfpChannelOhInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelOhInjectionEvents_Event
    {
        /// <summary>
        /// Adding a handler subscribes to the COM object's IBaseObjectEvents source.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

        /// <summary>
        /// memberId is marshaled as a BSTR and checked only by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The limit is a VARIANT boxed by its type; an int member's limit would arrive as a boxed
        /// int under VT_I4, so Convert.ToInt32 is the robust read.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The list is returned as a runtime callable wrapper around a COM interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();

        /// <summary>
        /// All six int properties pass a full 32-bit signed value with no managed check; the COM
        /// object decides which values it accepts.
        /// </summary>
        public virtual extern int Pti
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(25)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(25)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// Getter and setter share DispId 26; keeping them equal keeps Pfi one property for
        /// late-bound callers.
        /// </summary>
        public virtual extern int Pfi
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(26)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(26)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// DispId 27; each read asks the COM object again rather than a cached value.
        /// </summary>
        public virtual extern int Exi
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(27)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(27)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// DispId 28; its limits come from GetMemberMinValue and GetMemberMaxValue, not from this
        /// declaration.
        /// </summary>
        public virtual extern int Upi
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(28)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(28)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// Cid here is DispId 29, while the configuration classes use 50 for their Cid. DispIds
        /// looked up by name on one class must not be reused on another.
        /// </summary>
        public virtual extern int Cid
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(29)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(29)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// The last int property, at DispId 30.
        /// </summary>
        public virtual extern int Spare
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(30)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(30)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// A void COM call with no arguments; any failure HRESULT is raised as an exception.
        /// Reading the int properties afterwards fetches whatever values the COM object then holds.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern void RestoreToConfiguredOh();
    }
}
