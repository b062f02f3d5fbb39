/*
 * Declares a runtime-callable wrapper for a COM statistic object. Beside the shared state, limit,
 * clone and member-list calls and the two change events, it has five getters that each return an
 * interface-marshalled wrapper. It also has GetAlarm, which picks one ComAlarm by an EOamAlarmType
 * value. No state is held in managed code; every call goes to COM under its dispatch ID.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("A85BD7C5-3630-4DC1-9D7A-3480C1EE790B"), ComSourceInterfaces(typeof(IOamInfoStatisticEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
    public class ComOamInfoStatisticClass : IOamInfoStatistic, ComOamInfoStatistic, IOamInfoStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetClone();

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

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
        /// Each Tlv getter returns a separate wrapper type through ordinary interface marshalling,
        /// with IDs 50 and 53 to 56.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(50)]
        public virtual extern ComOamInfoTlv GetInfoTlv();

        /// <summary>
        /// Dispatch IDs 51 and 52 are not used by any member in this class.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(53)]
        public virtual extern ComOamErroredSymbolPeriodTlv GetErroredSymbolPeriodTlv();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(54)]
        public virtual extern ComOamErroredFrameTlv GetOamErroredFrameTlv();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(55)]
        public virtual extern ComOamErroredFramePeriodTlv GetErroredFramePeriodTlv();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(56)]
        public virtual extern ComOamErroredFrameSecondsSummaryTlv GetErroredFrameSecondsSummaryTlv();

        /// <summary>
        /// The only call here with an argument other than a member id: the EOamAlarmType value is
        /// passed in, and a ComAlarm wrapper comes back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(57)]
        public virtual extern ComAlarm GetAlarm([In] EOamAlarmType oamAlarmType);
    }
}
