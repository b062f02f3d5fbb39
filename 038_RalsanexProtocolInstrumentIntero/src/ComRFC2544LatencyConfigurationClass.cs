/*
 * Declares a COM wrapper for latency configuration that adds a maximum rate to the shared object
 * calls. The rate is read back as a ComBandwidthRate object but written as an EBandwidthRate kind
 * plus a double, so reading and writing use different shapes. All members are extern calls into
 * the COM object named by the class Guid.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Ralsanex.Protocol.Instrument.Interop
{
    [ComImport,ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyConfigurationEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"),ClassInterface((short)0),Guid("1651D359-6212-4E93-BF85-475B80883083")]
    public class ComRFC2544LatencyConfigurationClass : IRFC2544LatencyConfiguration, ComRFC2544LatencyConfiguration,IRFC2544LatencyConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [MethodImpl(MethodImplOptions.InternalCall),DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall),DispId(2)]
        public virtual extern EObjectState GetMemberState([In,MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMinValue([In,MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall),DispId(4)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr),In] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
        /// <summary>
        /// Returns an interface pointer marshalled as ComBandwidthRate rather than a plain number,
        /// so the caller reads the rate through that object's members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall),DispId(0x32)]
        public virtual extern ComBandwidthRate GetMaximumRate();
        /// <summary>
        /// The kind and the value go in one call, so they cannot be set separately. The value
        /// crosses as a double, and the wrapper does not check it.
        /// </summary>
        [DispId(0x33),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMaximumRate([In] EBandwidthRate rateType, [In] double maxRate);
    }
}
