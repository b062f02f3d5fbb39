/*
 * Imports a COM coclass as a managed class whose members are extern and run on the COM object
 * through the interop runtime. It carries the base queries with DispIds 1 to 5 and the
 * NotifyUpdate event, plus read-only values. DifferentialDelay and AcceptedSequenceIndicator have
 * getters only, and alarms are fetched one at a time through GetAlarm, keyed by
 * EVcgMemberAlarmType.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("79877A13-BA00-4D63-BF9B-E9FD010FC328"), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IVcgMemberStatisticRxEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class ComVcgMemberStatisticRxClass : IVcgMemberStatisticRx, ComVcgMemberStatisticRx, IBaseObjectEvents_Event, IVcgMemberStatisticRxEvents_Event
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
        /// The enum argument crosses to COM as its integer value, and the result comes back as a
        /// COM interface wrapper. The group-level class in ComVcgStatisticRxClass uses the same
        /// DispId 0x19 but takes EVcgAlarmType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([In] EVcgMemberAlarmType AlarmType);
        /// <summary>
        /// Getter only: both properties of this class are read from the COM object and cannot be
        /// set here.
        /// </summary>
        public virtual extern int DifferentialDelay
        {
            get;
        }
        public virtual extern int AcceptedSequenceIndicator
        {
            get;
        }
    }
}
