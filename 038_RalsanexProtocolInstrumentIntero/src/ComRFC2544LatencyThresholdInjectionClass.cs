/*
 * Declares a managed wrapper for a COM class, created by its CLSID, that keeps latency thresholds
 * which can be injected per member. All its members are extern and forwarded by the runtime to the
 * COM object. Besides the common state and inspection calls at DispIds 1 to 6 and the two events,
 * it adds threshold access keyed by a member name: value get and set at DispIds 25 and 26, and
 * unit get and set at 27 and 28. A value and its unit are written through separate calls, so
 * changing one leaves the other as it was.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// No class interface is generated. The ComSourceInterfaces string lists three event
    /// interfaces, separated by nulls and closed by a double null.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("47B63A4A-ED90-4398-AEEA-AE869E383FAF")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyThresholdInjection" +
        "Events\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.In" +
        "strument.Interop.IBaseObjectEvents2\0\0")]
    public class ComRFC2544LatencyThresholdInjectionClass : IRFC2544LatencyThresholdInjection, ComRFC2544LatencyThresholdInjection, IRFC2544LatencyThresholdInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        /// <summary>
        /// The DispIds 1 to 6 here match the other wrappers, so late-bound callers can use the same
        /// ids on any of them.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern EObjectState GetObjectState();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern EObjectState GetMemberState([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// memberName is passed in as a BSTR, and the threshold comes back as a plain double, with
        /// its unit kept apart.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        public virtual extern double GetThresholdValue([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);
        
        /// <summary>
        /// Writes only the number for memberName; the unit set through SetThresholdUnit still
        /// applies to it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(26)]
        public virtual extern void SetThresholdValue([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName, [In()] double value);
        
        /// <summary>
        /// The unit enum crosses as a 32-bit integer, per the I4 return marshalling.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(27)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern EThresholdUnit GetThresholdUnit([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);
        
        /// <summary>
        /// Sets the unit for one named member. theUnit carries no explicit MarshalAs, so the enum's
        /// default interop marshalling applies.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(28)]
        public virtual extern void SetThresholdUnit([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName, [In()] EThresholdUnit theUnit);
    }
}
