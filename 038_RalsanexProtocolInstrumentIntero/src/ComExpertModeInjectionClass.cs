/*
 * Wraps a COM object for expert-mode injection settings. It adds a per-criterion on/off switch and
 * an analyzer flag to the shared base block of state, range, member-list, clone and event members.
 * Each criterion is addressed by a member name passed as a BSTR. GetCriteriaStatus reads the
 * switch and SetCriteriaStatus writes it, so the two must be given the same name to affect the
 * same criterion. Which names are valid is decided by the COM object. GetAvailableMembers is the
 * base-block call that returns a member list.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Ralsanex.Protocol.Instrument.Interop {
    /// <summary>
    /// Attribute order differs from the sibling wrappers, but it has no effect. Guid still selects
    /// the COM class that new creates, and the \0-separated source list still names the event
    /// interfaces.
    /// </summary>
    [ComImport]
    [Guid("D4A7E8A2-2450-4844-A7C5-DFE47AA25079")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IExpertModeInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    public class ComExpertModeInjectionClass : IExpertModeInjection, ComExpertModeInjection, IExpertModeInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Both events are hooked through the COM connection points of the interfaces listed on the
        /// class.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// DispIds 1 to 6 are the base block shared with the other wrappers.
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
        /// memberName is a BSTR. An unknown name is handled by the COM object, which surfaces any
        /// error as a COM exception rather than a false return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern bool GetCriteriaStatus([MarshalAs(UnmanagedType.BStr)] [In] string memberName);

        /// <summary>
        /// Writes the switch read by GetCriteriaStatus. Status is passed as an in-parameter and
        /// nothing is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void SetCriteriaStatus([MarshalAs(UnmanagedType.BStr)] [In] string memberName, [In] bool Status);
        /// <summary>
        /// A read-write bool whose get and set share DispId 28, separated only by the IDispatch
        /// call flags.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern bool AnalyzerStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
