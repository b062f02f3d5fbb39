/*
 * A managed wrapper for a read-only COM statistics class. Beyond the shared DispId 1 to 6 calls it
 * has two calls that return ComBandwidthRate objects and one that returns a bool per traffic
 * stream. ObjectChanged is its only exposed event.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    
    
    [ComSourceInterfaces(typeof(ISatBandwidthsStatisticEvents), typeof(IBaseObjectEvents2))]
    [Guid("63DDE49D-1149-47F2-928D-8E815A6E1EB5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public partial class ComSatBandwidthsStatisticClass : ISatBandwidthsStatistic, ComSatBandwidthsStatistic, ISatBandwidthsStatisticEvents_Event, IBaseObjectEvents2_Event {
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// Returns a COM interface wrapped as ComBandwidthRate, not a number, so the caller reads
        /// the rate from that object. GetTotalEnabledBandwidth returns the same type.
        /// </summary>
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComBandwidthRate GetTotalAvailableBandwidth();
        
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComBandwidthRate GetTotalEnabledBandwidth();
        
        /// <summary>
        /// The stream is picked by an ETrafficStreamIdentifier value, which crosses as its integer
        /// form. The result is a plain bool.
        /// </summary>
        [DispId(52)]
        public virtual extern bool GetStreamEnableStatus([In()] ETrafficStreamIdentifier streamIdetifier);
    }
}
