/*
 * Wraps a COM object that holds received SDT statistics, and forwards each call to it by dispatch
 * ID. Besides the shared state, range and member-list queries, GetAlarm returns a ComAlarm for an
 * ESdtAlarmType. Six read-only properties report the shortest, longest, last, average and total
 * times, plus a total count. These six come back as VARIANTs typed only as object, so callers must
 * check or convert the runtime type before use.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("126BA724-23C5-40EE-AB15-D948A6D9BB16")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ISdtStatisticRxEvents\0\0")]
  [ComImport]
  public class ComSdtStatisticRxClass : ISdtStatisticRx, ComSdtStatisticRx, IBaseObjectEvents_Event, ISdtStatisticRxEvents_Event
  {
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern EObjectState GetObjectState();
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern ComMemberList GetAvailableMembers();
    /// <summary>
    /// The ESdtAlarmType value is passed to COM as its integer, and the matching alarm comes back
    /// as a ComAlarm interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(25)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComAlarm GetAlarm([In] ESdtAlarmType AlarmType);
    /// <summary>
    /// The VARIANT is unpacked into whatever managed type it carries, such as a boxed number. An
    /// empty VARIANT comes back as a null reference.
    /// </summary>
    public virtual extern object ShortestTime
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(26)] get;
    }
    public virtual extern object LongestTime
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(27)] get;
    }
    public virtual extern object LastTime
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(28)] [return: MarshalAs(UnmanagedType.Struct)] get;
    }
    public virtual extern object AverageTime
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(29)] [return: MarshalAs(UnmanagedType.Struct)] get;
    }
    /// <summary>
    /// TotalCount uses DispId 31 and TotalTime uses DispId 30. Calls are routed by these IDs, not
    /// by the order in which the properties are declared.
    /// </summary>
    public virtual extern object TotalCount
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(31)] get;
    }
    public virtual extern object TotalTime
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(30)] get;
    }
  }
}
