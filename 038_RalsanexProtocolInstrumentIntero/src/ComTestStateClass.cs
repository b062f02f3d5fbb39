namespace Ralsanex.Protocol.Instrument.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Com = System.Runtime.InteropServices.ComTypes;

/// <summary>
/// Only two source interfaces are listed here, unlike the three in most classes in these files, so
/// this class has no NotifyUpdate event to subscribe to.
/// </summary>
[ComImport]
[Guid("5EA7888D-C33A-4BBB-9FD3-BFEAE1B85773")]
[ClassInterface(ClassInterfaceType.None)]
[ComSourceInterfaces(
  "Ralsanex.Protocol.Instrument.Interop.ITestStateEvents\0" +
  "Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
public class ComTestStateClass : ITestState, ComTestState, ITestStateEvents_Event, IBaseObjectEvents2_Event
{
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
  /// Read-only; the state can be observed through this wrapper but not set.
  /// </summary>
  [System.Runtime.InteropServices.DispId(7)]
  public virtual extern ETestState TestStateValue { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
}
