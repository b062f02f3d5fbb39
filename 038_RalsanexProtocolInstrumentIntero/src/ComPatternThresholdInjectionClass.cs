/*
 * Wraps the threshold injection coclass, and every extern member is forwarded by the runtime to
 * the COM object by the DispId shown. These DispIds match those on ComPatternThresholdInjection.
 * Thresholds are read and written per member name, with value and unit handled separately.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Activation uses the Guid as the class identifier, and ClassInterface value 0 suppresses a
    /// generated class interface. The list of event sources is separated by null characters and
    /// ended by a double null.
    /// </summary>
    [Guid("2788F4F9-553C-45D1-B46B-80FA434176DC")]
    [ClassInterface((short) 0)]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPatternThresholdInjectionEvents\0Ralsanex" +
        ".Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Inter" +
        "op.IBaseObjectEvents2\0\0")]
    [ComImport]
    public class ComPatternThresholdInjectionClass : IPatternThresholdInjection, ComPatternThresholdInjection, IPatternThresholdInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// GetThresholdValue takes a member name and returns the double the COM object reports for
        /// it. GetThresholdUnit, given the same name, returns that value's EThresholdUnit.
        /// </summary>
        [DispId(0x19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetThresholdValue([In] [MarshalAs(UnmanagedType.BStr)] string memberName);
        
        /// <summary>
        /// The value is sent as a double without change, and managed code does no range check on
        /// it.
        /// </summary>
        [DispId(0x1a)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThresholdValue([In] [MarshalAs(UnmanagedType.BStr)] string memberName, [In] double value);
        
        [DispId(0x1b)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EThresholdUnit GetThresholdUnit([In] [MarshalAs(UnmanagedType.BStr)] string memberName);
        
        /// <summary>
        /// The enum argument is marshalled as its underlying integer, so a value cast to
        /// EThresholdUnit that the enum does not name is still passed to the COM object as it is.
        /// </summary>
        [DispId(0x1c)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThresholdUnit([In] [MarshalAs(UnmanagedType.BStr)] string memberName, [In] EThresholdUnit theUnit);
    }
}
