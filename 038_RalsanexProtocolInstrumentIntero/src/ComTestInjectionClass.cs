namespace Ralsanex.Protocol.Instrument.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Com = System.Runtime.InteropServices.ComTypes;

/// <summary>
/// The source interfaces follow the same '\0'-separated, double-'\0'-ended layout as the other
/// classes in these files, with the injection-specific event interface listed first.
/// </summary>
[ComImport]
[Guid("07D60A32-FA59-4949-9B8B-E161DC60639A")]
[ClassInterface(ClassInterfaceType.None)]
[ComSourceInterfaces(
  "Ralsanex.Protocol.Instrument.Interop.ITestInjectionEvents\0" +
  "Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0" +
  "Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
public class ComTestInjectionClass : ITestInjection, ComTestInjection, ITestInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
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
  /// Both reset methods take no arguments and return nothing, so a caller learns about any effect
  /// only by reading state again or from an event.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
  public virtual extern void ResetHistories();
  [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
  public virtual extern void ResetStatistics();
  /// <summary>
  /// ToolSelection and RunningStatus can both be read and written; a set is a property-put on the
  /// COM object, and this wrapper applies no checks or range limits of its own.
  /// </summary>
  [System.Runtime.InteropServices.DispId(7)]
  public virtual extern EToolSelection ToolSelection { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

  [System.Runtime.InteropServices.DispId(8)]
  public virtual extern bool RunningStatus { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
}
