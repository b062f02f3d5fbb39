namespace Ralsanex.Protocol.Instrument.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Com = System.Runtime.InteropServices.ComTypes;

[ComImport]
[Guid("C0DF31E4-FAA6-477F-BE61-2998C61820E3")]
[ClassInterface(ClassInterfaceType.None)]
[ComSourceInterfaces(
  "Ralsanex.Protocol.Instrument.Interop.ITestStatisticEvents\0" +
  "Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0" +
  "Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
public class ComTestStatisticClass : ITestStatistic, ComTestStatistic, ITestStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
{
  public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
  public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

  [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
  public virtual extern EObjectState GetObjectState();
  [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
  public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
  [return: MarshalAs(UnmanagedType.Struct)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
  public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
  [return: MarshalAs(UnmanagedType.Struct)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
  public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
  public virtual extern ComMemberList GetAvailableMembers();
  [return: MarshalAs(UnmanagedType.IDispatch)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
  public virtual extern object GetClone();
  /// <summary>
  /// The alarm type selects which alarm object is returned; the result is marshaled as a COM
  /// interface pointer.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
  public virtual extern ComAlarm GetAlarm([In] ETestAlarms tchAlarmType);
  [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
  public virtual extern bool GetTestIndicator([In] ETestIndicator tchTestIndicatorType);
  /// <summary>
  /// Takes a port id and returns a bool, while the LinkStatus property at DispId 37 takes no port;
  /// callers pick per-port or overall status by which member they use.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
  public virtual extern bool GetLinkStatus([In] EPortId PortId);
  /// <summary>
  /// RunningTimer and StartTime are typed object with no MarshalAs, so they arrive as VARIANT
  /// contents whose boxed type the caller must check before using.
  /// </summary>
  [System.Runtime.InteropServices.DispId(34)]
  public virtual extern object RunningTimer { [System.Runtime.InteropServices.DispId(34)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

  [System.Runtime.InteropServices.DispId(35)]
  public virtual extern object StartTime { [System.Runtime.InteropServices.DispId(35)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
  /// <summary>
  /// Same ETestState type as TestStateValue on the test-state class, but this is a separate read on
  /// the statistic object at its own DispId.
  /// </summary>
  [System.Runtime.InteropServices.DispId(36)]
  public virtual extern ETestState TestState { [System.Runtime.InteropServices.DispId(36)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

  [System.Runtime.InteropServices.DispId(37)]
  public virtual extern bool LinkStatus { [System.Runtime.InteropServices.DispId(37)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
}
