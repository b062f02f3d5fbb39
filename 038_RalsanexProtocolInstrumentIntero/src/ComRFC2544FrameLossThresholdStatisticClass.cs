/*
 * Declares a read-only COM wrapper for frame-loss threshold statistics. Besides the object queries
 * it shares with the other wrappers here, it adds one call that returns an ECrossingIndication for
 * a named member. Every member is extern and forwards to the COM object created from the class
 * Guid. The two events come from the source interfaces listed on the class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Ralsanex.Protocol.Instrument.Interop
{
    [ComImport, ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544FrameLossThresholdStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ClassInterface((short)0), Guid("8FE22223-77B6-4ADA-9E1B-2631B74E3F23")]
    public class ComRFC2544FrameLossThresholdStatisticClass : IRFC2544FrameLossThresholdStatistic, ComRFC2544FrameLossThresholdStatistic, IRFC2544FrameLossThresholdStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
        /// <summary>
        /// The member name is marshalled as a BSTR. The returned enum comes straight from the COM
        /// object, so its values are defined there and not in this wrapper.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ECrossingIndication GetThresholdCrossingIndication([MarshalAs(UnmanagedType.BStr), In] string memberName);
    }
}
