/*
 * Imports a COM coclass as a managed class whose extern members the interop runtime forwards to
 * the COM object. It has the same base queries with DispIds 1 to 5 and the NotifyUpdate event as
 * the other classes. It adds a GetAlarm keyed by EVcgAlarmType and four read-only properties:
 * MaximumDifferentialDelay as an int and three string-valued member properties.
 * DiffDelayReferenceMember can only be read here, unlike ManualDiffDelayReferenceMember in
 * ComVcgInjectionRxClass, which has a setter.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("0E8DE7B0-A736-4D96-994D-9C7D273277D1"), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IVcgStatisticRxEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class ComVcgStatisticRxClass : IVcgStatisticRx, ComVcgStatisticRx, IBaseObjectEvents_Event, IVcgStatisticRxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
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
        /// The alarm type is passed as its integer enum value, and the returned ComAlarm is a COM
        /// interface wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([In] EVcgAlarmType AlarmType);
        public virtual extern int MaximumDifferentialDelay
        {
            get;
        }
        /// <summary>
        /// These string properties return member identifiers of the same type as the memberId
        /// arguments of the base queries.
        /// </summary>
        public virtual extern string FastestDifferentialDelayMember
        {
            get;
        }
        public virtual extern string SlowestDifferentialDelayMember
        {
            get;
        }
        public virtual extern string DiffDelayReferenceMember
        {
            get;
        }
    }
}
