/*
 * Lets managed code use an unmanaged COM class, found by the GUID on the class, that offers only
 * the common base set of dispatch members 1 to 6. These members return the object's state, a
 * member's state, its minimum and maximum values, the available member list and a clone. Each is
 * an extern call that the runtime forwards to the COM object, and events come from the three
 * source interfaces named on the class.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The source list separates the three event interfaces with null characters and ends with a
    /// double null, which is the form the runtime parses to find them.
    /// </summary>
    [ComImport]
    [Guid("EEB0A586-97BC-441F-ADFF-498B7FD9FCD2")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITestTimerStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0\0")]
    public class ComTestTimerStatisticClass : ITestTimerStatistic, ComTestTimerStatistic, ITestTimerStatisticEvents_Event, IBaseObjectEvents2_Event, IBaseObjectEvents_Event
    {
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;

        /// <summary>
        /// The class has no field of its own, so this state, like every result here, comes from the
        /// COM object at call time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// The clone is returned as an IDispatch-based object, so the caller must cast it before
        /// using any typed member.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
    }
}
