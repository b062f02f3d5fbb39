/*
 * Imports a COM coclass through a managed class whose extern members the interop runtime
 * dispatches to the COM object. It shares the base queries with DispIds 1 to 5 with the other
 * classes. On top of these it adds a list of available alarm types and five properties. AlarmType,
 * AlarmGenerationStatus and SequenceIndicator can be read and written, while MemberName and
 * SequenceIndicatorValidity are read-only.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("08D9839E-9C12-4D59-B537-4E7B9D37B2E4"), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IVcgMemberInjectionEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class ComVcgMemberInjectionClass : IVcgMemberInjection, ComVcgMemberInjection, IBaseObjectEvents_Event, IVcgMemberInjectionEvents_Event
    {
        /// <summary>
        /// Handlers attach to the COM event source listed in the class attribute, the same way as
        /// in the other classes here.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The minimum, like the maximum below, is returned as a VARIANT converted to object, so
        /// callers cast it to the member's real type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// The list comes back as a COM interface wrapper. DispId 0x19 is the first id after the
        /// shared base ids 1 to 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();
        /// <summary>
        /// The setter takes an EVcgMemberAlarmType, and its integer value is what the COM side
        /// receives.
        /// </summary>
        public virtual extern EVcgMemberAlarmType AlarmType
        {
            get;
            [param: In] set;
        }
        public virtual extern bool AlarmGenerationStatus
        {
            get;
            [param: In] set;
        }
        public virtual extern int SequenceIndicator
        {
            get;
            [param: In] set;
        }
        public virtual extern string MemberName
        {
            get;
        }
        /// <summary>
        /// Has no setter, so managed code can only read this value.
        /// </summary>
        public virtual extern bool SequenceIndicatorValidity
        {
            get;
        }
    }
}
