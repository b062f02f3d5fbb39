/*
 * Wraps a COM class that reports, per member name, whether a threshold was crossed. It does this
 * through GetThresholdCrossingIndication at DispId 25, alongside the shared members at DispId 1 to
 * 6. It has no setters: the caller creates it, may subscribe to its two events, and queries it by
 * name.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class id used by COM on construction, with the first listed interface as the default
    /// event source.
    /// </summary>
    [ComImport()]
    [Guid("6C3349C5-545E-4530-A48E-97082D90D6E1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackThresholdStatisticEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2))]
    public class ComRFC2544BackToBackThresholdStatisticClass : IRFC2544BackToBackThresholdStatistic, ComRFC2544BackToBackThresholdStatistic, IRFC2544BackToBackThresholdStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Subscribing hooks the handler to the server's connection point for the matching source
        /// interface.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The copy arrives as an IDispatch object and must be cast to the statistic interface
        /// before use.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// memberName is marshaled as a BSTR, and the result is an ECrossingIndication. Undefined
        /// numeric values still convert, so handle them with a default branch.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.ECrossingIndication GetThresholdCrossingIndication([MarshalAs(UnmanagedType.BStr), In()] string memberName);
    }
}
