namespace Ralsanex.Protocol.Instrument.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Com = System.Runtime.InteropServices.ComTypes;

/// <summary>
/// The preference-specific event interface comes first in the '\0'-separated, double-'\0'-ended
/// list, but this class declares events only from the two base-object interfaces.
/// </summary>
[ComImport]
[Guid("F8FF434E-B5C2-403E-B364-53A41410A4FD")]
[ClassInterface(ClassInterfaceType.None)]
[ComSourceInterfaces(
  "Ralsanex.Protocol.Instrument.Interop.ITestPreferencesEthernetEvents\0" +
  "Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0" +
  "Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
public class ComTestPreferencesEthernetClass : ITestPreferencesEthernet, ComTestPreferencesEthernet, ITestPreferencesEthernetEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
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
}
