/*
 * Wraps a COM object for expert-mode statistics. It reports a verdict per criterion and one global
 * verdict, on top of the shared base block of state, range, member-list, clone and event members.
 * GetCriteriaVerdict takes a criterion's member name as a BSTR and returns an EVerdict.
 * GlobalVerdict is a get-only EVerdict read from the same object. Nothing in this class sets a
 * verdict, so both values are only read here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Ralsanex.Protocol.Instrument.Interop {
    /// <summary>
    /// The Guid picks the registered COM class that new creates. The double-\0-terminated list
    /// names the event sources for NotifyUpdate and ObjectChanged.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("CE57CABB-6780-4114-B9B4-77DED517DDB2")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IExpertModeStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    public class ComExpertModeStatisticClass : IExpertModeStatistic, ComExpertModeStatistic, IExpertModeStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// DispIds 1 to 6 repeat the base block found in the other wrapper classes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)] [In] string memberId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();

        /// <summary>
        /// memberName names one criterion. The same names go to the injection wrapper's
        /// GetCriteriaStatus, though this class does not enforce that.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern EVerdict GetCriteriaVerdict([MarshalAs(UnmanagedType.BStr)] [In] string memberName);
        /// <summary>
        /// Get-only, with no setter declared. Its value comes from the COM object on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern EVerdict GlobalVerdict { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
