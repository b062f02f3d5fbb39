/*
 * Exposes a COM configuration object to .NET. Reading or assigning a property such as
 * LaserWavelength or FramingType is passed by the runtime straight to the COM object, which keeps
 * the values. The GetAvailable methods return COM list objects, and the
 * SetFrequencyOffset/GetFrequencyOffset pair writes and reads the offset through separate calls.
 * The shared methods with DispIds 1 to 6 report object and member state, value limits and a clone.
 * Handlers added to NotifyUpdate or ObjectChanged are connected to the object's event interfaces.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The source-interface string names three event interfaces. A null character ends each name
    /// and a second one ends the list. The runtime uses these interfaces to connect managed
    /// handlers to the COM object's events.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorConfigurationTxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), Guid("428411A4-3839-42F5-BC2E-3A7498D9E200")]
    public class ComOpticalConnectorConfigurationTxClass : IOpticalConnectorConfigurationTx, ComOpticalConnectorConfigurationTx, IOpticalConnectorConfigurationTxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Adding a handler makes the runtime attach a sink to the matching COM event interface.
        /// The handler then runs when the COM object raises the event.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// Late-bound IDispatch callers reach this method by DispId 50. The result is passed as a
        /// COM interface pointer rather than a VARIANT, so it arrives already typed as the list
        /// interface.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComConfigurableLaserWavelengthList GetAvailableLaserWavelengths();
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        /// <summary>
        /// memberId is marshalled as a BSTR, and the COM object decides which ids it accepts.
        /// GetAvailableMembers returns the object's ComMemberList.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The limit comes back as a VARIANT. The managed result is therefore a boxed object whose
        /// runtime type is set by the COM side, and it must be checked before casting.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// Because the clone is marshalled as IDispatch, it arrives as a plain object and must be
        /// cast to a specific interface before typed use.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// 0x35 is 53. Hex and decimal DispIds in this class share one numbering, so this method
        /// sits between GetAvailableLaserWavelengths at 50 and the properties at 59 to 64.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComFrequencyOffset GetFrequencyOffset();
        /// <summary>
        /// The unit and the value go to the COM object in a single call. Reading back through
        /// GetFrequencyOffset yields a ComFrequencyOffset object, not a double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
        public virtual extern void SetFrequencyOffset([In] EFrequencyOffset theUnit, [In] double optConnFrequencyOffset);
        /// <summary>
        /// 0x38 is 56, and 0x3a on GetAvailableFramingTypes is 58.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComTransceiverModeList GetAvailableTransceiverModes();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComFramingTypeList GetAvailableFramingTypes();
        /// <summary>
        /// The getter and setter share DispId 59. An IDispatch caller tells them apart by the get
        /// or put flag, not by number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        public virtual extern double LaserWavelength { [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern EOpticalConnFramingType FramingType { [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern bool LaserStatus { [System.Runtime.InteropServices.DispId(61)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(61)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern bool WisStatus { [System.Runtime.InteropServices.DispId(62)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(62)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern bool InvertedPolarityStatus { [System.Runtime.InteropServices.DispId(63)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(63)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// No property here has a managed backing field. Each read asks the COM object again, so
        /// two reads can differ if the object changes in between.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern EOpticalConnTransceiverMode TransceiverMode { [System.Runtime.InteropServices.DispId(64)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(64)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
