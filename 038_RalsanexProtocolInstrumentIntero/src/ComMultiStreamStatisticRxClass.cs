/*
 * Declares a runtime-callable wrapper for a COM statistics object. Each extern member goes
 * straight to the COM method with the matching dispatch ID, and nothing is cached or computed on
 * the managed side. Beside the shared calls for object state, per-member limits, cloning and the
 * two change events, it exposes two list calls returning ComThroughputMultiStreamDataList and four
 * read-only double properties.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("42D1EFED-CBF4-4BBD-8475-8009F6ACF629"), ComSourceInterfaces(typeof(IMultiStreamStatisticRxEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
    public class ComMultiStreamStatisticRxClass : IMultiStreamStatisticRx, ComMultiStreamStatisticRx, IMultiStreamStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Handlers are attached through the COM event sources listed in ComSourceInterfaces, so
        /// they run when the COM object raises NotifyUpdate or ObjectChanged.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetClone();

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The limit comes back as a VARIANT boxed into object, so the caller must check the boxed
        /// runtime type before unboxing rather than assume a numeric type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// Both list calls return the same wrapper type and differ only in dispatch ID, 25 here and
        /// 26 below, so swapping the two IDs would swap the results without any compile error.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(25)]
        public virtual extern ComThroughputMultiStreamDataList GetAllTrafficStreamStatsInBps();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(26)]
        public virtual extern ComThroughputMultiStreamDataList GetAllTrafficStreamStatsInPercent();
        /// <summary>
        /// Each of the four double getters is a separate COM call with no caching, so two reads can
        /// differ if the object changes in between.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern double TotalEnabledBandwidthValue { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern double TotalEnabledBandwidthValueInBps { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern double Utilization { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern double UtilizationInBps { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
