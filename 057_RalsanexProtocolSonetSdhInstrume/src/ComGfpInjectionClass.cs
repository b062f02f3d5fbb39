/*
 * Declares a managed proxy for a COM object that controls GFP error and alarm injection. Every
 * member is extern with InternalCall, so the runtime forwards each call over COM to the object
 * created from the class GUID, and no managed logic runs here. Dispatch ids 1 to 5 query object
 * state, member state, value ranges and the member list. Ids 25 to 30 trigger a manual error and
 * read or write the alarm and error-generation settings. Ids 50 to 56 list the alarm and error
 * types on offer and set the error, alarm and reserved PLI choices, and changes are reported
 * through NotifyUpdate.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;
    using Ralsanex.Kernos.Instrument.IcRemoteServerDef.Interop;

    /// <summary>
    /// ClassInterfaceType.None exposes no generated class interface, so callers reach members
    /// through the implemented interfaces. ComSourceInterfaces names two event source interfaces in
    /// one string, each ended by a null character, with a second null ending the list.
    /// </summary>
    [Guid("D23D6AE9-0322-4F42-8F3B-9B7BD5698969")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpInjectionEvents\0\0")]
    [ComImport]
    public class ComGfpInjectionClass : IGfpInjection, ComGfpInjection, IBaseObjectEvents_Event, IGfpInjectionEvents_Event {
        /// <summary>
        /// Adding or removing a handler is forwarded to the COM object's event connection rather
        /// than kept in a managed field.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The bound comes back as a VARIANT converted to a boxed managed value, so its runtime
        /// type depends on the member named by memberId and callers must cast it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void SendManualError();

        [DispId(26)]
        public virtual extern bool AlarmGenerationStatus {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
            // [param: In] marks the new value as passed only into the COM object, with nothing
            // copied back.
            [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
        }

        [DispId(27)]
        public virtual extern bool AutomatedErrorGenerationStatus {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
        }

        [DispId(28)]
        public virtual extern bool AutomatedErrorContinuousModeStatus {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
        }

        [DispId(29)]
        public virtual extern int AmountOfManualErrors {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
        }

        [DispId(30)]
        public virtual extern double AutomatedErrorRate {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorGenerationMode);

        /// <summary>
        /// The mode argument picks which error type is read; SetErrorType below takes the same mode
        /// together with the new value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern EGfpErrorTypeTx GetErrorType([In] EErrorGenerationMode errorGenerationMode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern void SetErrorType([In] EErrorGenerationMode errorGenerationMode, [In] EGfpErrorTypeTx errorType);

        [DispId(54)]
        public virtual extern EGfpAlarmTypeTx AlarmType {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
        }

        [DispId(55)]
        public virtual extern EGfpReservedPli ReservedPliType {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern void SendReservedPli();
    }
}
