/*
 * Wraps the COM object for Tu3 statistics on the Rx side; the runtime creates it from the class
 * GUID and forwards each extern member to it. Besides the five shared state and limit queries,
 * keyed by a string member id, it returns alarm and error objects chosen by enum type. It also
 * exposes read-only trace format, trace text, trace validity and path signal label. Changes are
 * announced through NotifyUpdate.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("49A15B2B-3549-4593-8B6C-337A3BE75AB0"), ComImport, ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITu3StatisticRxEvents\0\0")]
    public class ComTu3StatisticRxClass : ITu3StatisticRx, ComTu3StatisticRx, IBaseObjectEvents_Event, ITu3StatisticRxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// Returns a COM interface pointer for the requested alarm type, wrapped by the runtime as
        /// ComAlarm; each call crosses into the COM object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComAlarm GetAlarm([In] EPathAlarmType AlarmType);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComError GetError([In] EPathErrorType errorType);
        [DispId(0x1b)]
        public virtual extern ETraceFormat TraceFormat { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)] get; }
        /// <summary>
        /// The trace arrives as a BSTR that the marshaler turns into a managed string. TraceFormat
        /// and TraceValidityStatus are separate calls, so values read one after another need not
        /// describe the same moment.
        /// </summary>
        [DispId(0x1c)]
        public virtual extern string Trace { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)] get; }
        [DispId(0x1d)]
        public virtual extern bool TraceValidityStatus { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)] get; }
        /// <summary>
        /// This property is read-only here, under dispatch id 30, while the Tu3Oh injection class
        /// exposes a settable PathSignalLabel under id 0x1d.
        /// </summary>
        [DispId(30)]
        public virtual extern EPathSignalLabelSdh PathSignalLabel { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)] get; }
    }
}
