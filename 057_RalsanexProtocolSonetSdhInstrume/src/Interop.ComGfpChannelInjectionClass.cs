/*
 * Declares a COM-imported class whose extern members read and write a channel's error-generation
 * settings in a COM object created from the class's Guid. One group holds bool switches for manual
 * generation, automated generation and continuous mode, an int count of manual errors and a double
 * rate. Error types are got and set per EErrorGenerationMode, and GetAvailableErrorTypes lists the
 * choices for one mode. A second group, DispIds 34 to 37, holds a management-frame switch, a UPI
 * value as an EGfpChannelCmfUpi, a user-defined UPI as an int, and an interval.
 * GetAvailableChannelCmfUpis returns a list for the enum values. DispIds 1 to 5 repeat the shared
 * state and limit members.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    /// <summary>
    /// ComImport with this Guid makes new activate the COM class by that CLSID; an unregistered
    /// class fails as a COMException. The source-interface string names IBaseObjectEvents and
    /// IGfpChannelInjectionEvents, separated by \0 and ended by \0\0.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("61CA9ABB-23D1-4C31-808A-14BB1B4763A0")]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents" +
        "\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelInjectionEvents\0" +
        "\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComGfpChannelInjectionClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComGfpChannelInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelInjectionEvents_Event
    {
        /// <summary>
        /// NotifyUpdate comes from IBaseObjectEvents_Event; handlers run when the COM object raises
        /// the event through its connection point.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        /// <summary>
        /// GetObjectState returns an EObjectState; a value the enum does not name still converts
        /// without error.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

        /// <summary>
        /// memberId is sent as a BSTR, and which ids exist is decided by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The minimum arrives as a boxed VARIANT value, e.g. a boxed double for a VT_R8 limit such
        /// as one for AutomatedErrorRate, so convert rather than cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// Marshaled like GetMemberMinValue; a VT_EMPTY result arrives as null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The returned list is a runtime callable wrapper around a COM interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();


        /// <summary>
        /// In this class the setter is declared before the getter, unlike the other accessor pairs.
        /// The shared DispId 25 still binds them into one property.
        /// </summary>
        /// <summary>
        /// Error-injection wrapper for a GFP channel. It is created by the CLSID below and raises
        /// the injection event interface. DispIds for its own members start at 25, above the shared
        /// base members 1 to 5.
        /// </summary>
        public virtual extern bool ManualErrorGenerationStatus
        {
            // The getter and setter both carry DispId 25, and each access is a separate COM call.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(25)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(25)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }

        /// <summary>
        /// A bool switch separate from ManualErrorGenerationStatus at DispId 26; the two are
        /// written by separate calls, so setting one does not set the other in this declaration.
        /// </summary>
        public virtual extern bool AutomatedErrorGenerationStatus
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(26)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(26)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// Another bool at DispId 27, marshaled as VARIANT_BOOL by default, -1 for true and 0 for
        /// false.
        /// </summary>
        public virtual extern bool AutomatedErrorContinuousModeStatus
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(27)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(27)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// A 32-bit signed int; this declaration passes negative or very large counts through
        /// unchecked, so the limits from GetMemberMinValue and GetMemberMaxValue are the way to
        /// learn the accepted range.
        /// </summary>
        public virtual extern int AmountOfManualErrors
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(28)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(28)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// Passed as an 8-byte IEEE double; a value such as 1e-6 reaches the COM object as is, with
        /// no managed rounding or range check.
        /// </summary>
        public virtual extern double AutomatedErrorRate
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(29)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(29)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// The mode argument selects which list comes back, so a type listed for one
        /// EErrorGenerationMode is not implied for another. The result is an interface pointer
        /// wrapped in a runtime callable wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes([global::System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorGenerationMode);

        /// <summary>
        /// Returns the type held for the given mode; the enum result can be an integer the
        /// EGfpChannelErrorTypeTx declaration does not name, and no error is raised.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpChannelErrorTypeTx GetErrorType([global::System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorGenerationMode);

        /// <summary>
        /// Both arguments are enums passed as integers; an out-of-range value made by a cast
        /// reaches the COM object unchecked here, and any rejection comes back as an exception from
        /// its HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern void SetErrorType([global::System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorGenerationMode, [global::System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpChannelErrorTypeTx errorType);

        /// <summary>
        /// Takes no arguments, unlike GetAvailableErrorTypes; the returned list wraps a COM
        /// interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComGfpChannelCmfUpiList GetAvailableChannelCmfUpis();

        /// <summary>
        /// A bool switch at DispId 34 that heads the management-frame group.
        /// </summary>
        public virtual extern bool ManagementFrameStatus
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(34)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(34)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// An EGfpChannelCmfUpi value; C# does not stop a cast integer outside the declared members
        /// from being sent.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpChannelCmfUpi ManagementFrameUpiValue
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(35)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(35)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// A plain int at DispId 36, separate from ManagementFrameUpiValue; writing one property
        /// does not write the other in this declaration.
        /// </summary>
        public virtual extern int ManagementFrameUserDefinedUpiValue
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(36)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(36)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }


        /// <summary>
        /// A 32-bit int with no managed range check; query GetMemberMinValue and GetMemberMaxValue
        /// for its limits.
        /// </summary>
        public virtual extern int ManagementFrameInterval
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(37)] get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispIdAttribute(37)] [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }

    }
}
