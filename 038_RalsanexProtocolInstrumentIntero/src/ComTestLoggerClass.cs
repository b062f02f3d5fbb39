namespace Ralsanex.Protocol.Instrument.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Com = System.Runtime.InteropServices.ComTypes;

[ComImport]
[Guid("261FF680-7D36-480D-ACFE-E51918CC2043")]
[ClassInterface(ClassInterfaceType.None)]
[ComSourceInterfaces(
  "Ralsanex.Protocol.Instrument.Interop.ITestLoggerEvents\0" +
  "Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0" +
  "Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
public class ComTestLoggerClass : ITestLogger, ComTestLogger, ITestLoggerEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
{
  /// <summary>
  /// Seven events are declared here, more than in the other classes in these files; each one
  /// subscribes through the source interface that defines its delegate type.
  /// </summary>
  public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;
  public virtual extern event ITestLoggerEvents_LogClearedEventHandler LogCleared;
  public virtual extern event ITestLoggerEvents_LogCreatedEventHandler LogCreated;
  public virtual extern event ITestLoggerEvents_LogRecordAddedEventHandler LogRecordAdded;
  public virtual extern event ITestLoggerEvents_LogRecordDiscardedEventHandler LogRecordDiscarded;
  public virtual extern event ITestLoggerEvents_LogRecordUpdatedEventHandler LogRecordUpdated;
  public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;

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
  /// Both ids are passed by value as ints; nothing on the managed side checks that beginID is not
  /// above endID or that either id exists in the log.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
  public virtual extern ComLogRecordList GetRecordsInRange([In] int beginID, [In] int endID);
  /// <summary>
  /// LogRecordList, RecentLogRecordList and UpdatedLogRecordList are read-only and return the same
  /// list type, so only the member called decides which set of records comes back.
  /// </summary>
  [System.Runtime.InteropServices.DispId(7)]
  public virtual extern ComLogRecordList LogRecordList { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

  [System.Runtime.InteropServices.DispId(8)]
  public virtual extern ComLogRecordList RecentLogRecordList { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

  [System.Runtime.InteropServices.DispId(9)]
  public virtual extern ComLogRecordList UpdatedLogRecordList { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

  /// <summary>
  /// Count, NewRecordCount and UpdatedRecordCount are separate property reads on the COM object, so
  /// values read one after another can differ if the log changes between the reads.
  /// </summary>
  [System.Runtime.InteropServices.DispId(1)]
  public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

  [System.Runtime.InteropServices.DispId(10)]
  public virtual extern int NewRecordCount { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

  [System.Runtime.InteropServices.DispId(11)]
  public virtual extern int UpdatedRecordCount { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

  /// <summary>
  /// Read-only flag; it can be read but not cleared through this wrapper.
  /// </summary>
  [System.Runtime.InteropServices.DispId(12)]
  public virtual extern bool LogFullStatus { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
}
