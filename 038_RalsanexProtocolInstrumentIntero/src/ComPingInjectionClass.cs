/*
 * Wraps a COM object that configures and triggers ping generation. Its properties cover activation
 * and continuous mode, a destination and a quick-ping destination given as strings, and integer
 * timing and packet settings. SendManualError triggers a single manual action. Every member is
 * extern and forwards to the COM class identified by the Guid. A second group of properties at the
 * end repeats the error-generation settings found on the injection class.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The event source list follows the same null-separated, double-null-terminated format as the
    /// other classes and names IPingInjectionEvents first.
    /// </summary>
    [Guid("994D654A-5360-4A2D-B75B-7DB2CC742E97"), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPingInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ComPingInjectionClass : IPingInjection, ComPingInjection, IPingInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Handlers attached to these base events are registered with the COM object and fire only
        /// when it raises them.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetClone();
        /// <summary>
        /// 0x19 is 25, so SendManualError sits just before the property block that starts at
        /// dispatch ID 26.
        /// </summary>
        [DispId(0x19)]
        public virtual extern void SendManualError();
        /// <summary>
        /// The get and set accessors share dispatch ID 26 and act as one property get/put pair on
        /// the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern bool ActivationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// QuickPingStatus works together with QuickPingDestIp, which holds its own destination
        /// separate from DestinationIp.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern bool QuickPingStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// ContinuousModeStatus is a plain bool flag whose effect depends on the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern bool ContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The address is exchanged as a string, so the wrapper does no parsing or format check and
        /// any text reaches the COM object as is.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern string DestinationIp { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// This destination is a string like DestinationIp and is stored separately from it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern string QuickPingDestIp { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Timeout and the integer settings after it are exchanged as 32-bit ints, and the wrapper
        /// adds no range checks, so any limits come from the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern int Timeout { [System.Runtime.InteropServices.DispId(31)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(31)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Ttl and Tos are passed through unchanged as ints.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern int Ttl { [System.Runtime.InteropServices.DispId(32)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(32)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern int Tos { [System.Runtime.InteropServices.DispId(33)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(33)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// AttemptCount and AttemptDelay are separate integer settings, each with its own get/put
        /// pair.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern int AttemptCount { [System.Runtime.InteropServices.DispId(34)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(34)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern int AttemptDelay { [System.Runtime.InteropServices.DispId(35)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(35)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// FrameSize is an int handed straight to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern int FrameSize { [System.Runtime.InteropServices.DispId(36)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(36)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// StreamIndex is an int handed straight to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern int StreamIndex { [System.Runtime.InteropServices.DispId(37)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(37)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// UsingInterface is a bool flag with its own get/put pair.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern bool UsingInterface { [System.Runtime.InteropServices.DispId(38)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(38)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// FlowLabel closes the first property block at dispatch ID 39.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        public virtual extern int FlowLabel { [System.Runtime.InteropServices.DispId(39)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(39)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// AlarmGenerationStatus through AutomatedErrorRate carry the same names, types and
        /// dispatch IDs 26 to 30 as the matching properties of ComPcsInjectionClass.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The rate is a double, and the other properties in this group are bools or an int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
