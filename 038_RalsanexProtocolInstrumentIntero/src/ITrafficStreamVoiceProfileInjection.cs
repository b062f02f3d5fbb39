/*
 * Configures error and alarm injection for a voice-profile traffic stream, with the same layout as
 * the video-profile injection interface. The six object methods and the IBaseInjection members at
 * ids 25, 50 and 51 come first. Its own error-type accessors, codec list and the alarm, codec and
 * call-count properties follow. Each error-type read or write names an EErrorGenerationMode, so
 * the chosen type is handled per mode.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The configuration of a TrafficStreamVoiceProfile
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "This code is generated")]
    [Guid("367B9F9D-1D22-457E-A7DD-1BDEA2DD4B24")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITrafficStreamVoiceProfileInjection : IBaseInjection
    {
        /// <summary>
        /// These base methods are redeclared with new so the vtable slots for ids 1 to 6 come
        /// first, as the COM layout expects.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetObjectState();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        /// <summary>
        /// Has no parameters and no result. A COM failure from the server arrives as a COMException
        /// rather than as a return value.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void SendManualError();
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComAlarmTypeList GetAvailableAlarmTypes();
        /// <summary>
        /// The mode argument means the available error types are asked for one EErrorGenerationMode
        /// at a time.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        /// <summary>
        /// Returns the voice-specific ETrafficStreamVoiceProfileErrorType enum for the mode given.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ETrafficStreamVoiceProfileErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        /// <summary>
        /// Writes the error type for one mode. The mode and the type are both passed in, so each
        /// mode is set by its own call.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] ETrafficStreamVoiceProfileErrorType errorType);
        /// <summary>
        /// Hands back the server's codec list wrapped as ComTrafficStreamVoiceProfileCodecList.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComTrafficStreamVoiceProfileCodecList GetAvailableCodecs();
        /// <summary>
        /// Read-write alarm type and codec at ids 58 and 59. Ids 54 to 56 are unused here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(58)]
        ETrafficStreamVoiceProfileAlarmType AlarmType { get; set; }

        [System.Runtime.InteropServices.DispId(59)]
        ETrafficStreamVoiceProfileCodec Codec { get; set; }

        /// <summary>
        /// An int with no range declared. Any limit on the number of calls is left to the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(60)]
        int NumberOfCalls { get; set; }
    }
}
