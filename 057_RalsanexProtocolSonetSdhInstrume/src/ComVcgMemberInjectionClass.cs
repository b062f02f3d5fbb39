namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("08D9839E-9C12-4D59-B537-4E7B9D37B2E4"), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IVcgMemberInjectionEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class ComVcgMemberInjectionClass : IVcgMemberInjection, ComVcgMemberInjection, IBaseObjectEvents_Event, IVcgMemberInjectionEvents_Event
    {
        /// <summary>
        /// Wrapper for the per-member injection object; it raises both base object events and
        /// member injection events.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// Values read from this list are candidates for the AlarmType setter below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a), SpecialName]
        public virtual extern EVcgMemberAlarmType get_AlarmType();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a), SpecialName]
        public virtual extern void set_AlarmType([In] EVcgMemberAlarmType pAlarmType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b), SpecialName]
        public virtual extern bool get_AlarmGenerationStatus();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b), SpecialName]
        public virtual extern void set_AlarmGenerationStatus([In] bool pAlarmGenerationStatus);
        /// <summary>
        /// The getter and setter both use DispId 0x1c, forming a single read/write COM property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c), SpecialName]
        public virtual extern int get_SequenceIndicator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c), SpecialName]
        public virtual extern void set_SequenceIndicator([In] int pSequenceIndicator);
        /// <summary>
        /// Read-only properties expose only a getter, so no matching setter may share DispIds 0x1d
        /// or 30.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d), SpecialName] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_MemberName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30), SpecialName]
        public virtual extern bool get_SequenceIndicatorValidity();
    }
}
