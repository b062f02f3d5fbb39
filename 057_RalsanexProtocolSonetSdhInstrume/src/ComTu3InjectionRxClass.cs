/*
 * Sets what a TU3 object expects and monitors over COM: the expected trace and its format, the
 * path signal label, and TIM and PLM monitoring. DispIds 1 to 5 give the same state, limit and
 * member queries as the injection class. NotifyUpdate comes from the event interfaces named in
 * ComSourceInterfaces, and each member is an extern stub forwarded to the COM object by the
 * runtime.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Both event interface names sit in one null-separated string ending with two nulls. Of these
    /// events, only NotifyUpdate is declared here.
    /// </summary>
    [ComImport, Guid("8866FE44-0776-47E9-9688-AD1F4E872E73"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITu3InjectionRxEvents\0\0")]
    public class ComTu3InjectionRxClass : ITu3InjectionRx, ComTu3InjectionRx, IBaseObjectEvents_Event, ITu3InjectionRxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Returns a VARIANT marshalled to object, so the type of the minimum depends on the member
        /// id given.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// Returned as a COM interface pointer rather than a managed array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComPathSignalLabelList GetAvailablePathSignalLabels();
        public virtual extern ETraceFormat ExpectedTraceFormat
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)] get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)] [param: In] set;
        }
        /// <summary>
        /// DispId 0x20 sits apart from the 0x1a to 0x1f run used by the surrounding members. Keep
        /// it unchanged, since late-bound callers bind by id.
        /// </summary>
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComTraceFormatList GetAvailableTraceFormats();
        /// <summary>
        /// The format is an argument, so an expected trace can be read or, through
        /// SetExpectedTrace, written in a format other than ExpectedTraceFormat. Strings cross as
        /// BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetExpectedTrace([In] ETraceFormat TraceFormat);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        public virtual extern void SetExpectedTrace([In] ETraceFormat TraceFormat, [In, MarshalAs(UnmanagedType.BStr)] string strExpectedTrace);
        public virtual extern bool TimMonitoringStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)] get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)] [param: In] set;
        }
        /// <summary>
        /// Get and put share DispId 30 (0x1e), and the value is an SDH-specific label enum.
        /// </summary>
        public virtual extern EPathSignalLabelSdh PathSignalLabel
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)] get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)] [param: In] set;
        }
        /// <summary>
        /// TimMonitoringStatus and PlmMonitoringStatus are independent booleans, each with its own
        /// DispId pair.
        /// </summary>
        public virtual extern bool PlmMonitoringStatus
        {
            [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set;
        }
    }
}
