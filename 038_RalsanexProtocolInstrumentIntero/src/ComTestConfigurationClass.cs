namespace Ralsanex.Protocol.Instrument.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Com = System.Runtime.InteropServices.ComTypes;

/// <summary>
/// ComImport means instances come from COM by the class GUID rather than from a managed
/// constructor, and ClassInterfaceType.None adds no generated class interface, so callers work
/// through the interfaces listed on the class. ComSourceInterfaces takes one string of full
/// interface names, each ended by '\0', with a second '\0' closing the list; a wrong name or a
/// missing terminator is not caught by the compiler and only shows up when the type is loaded or
/// events are hooked.
/// </summary>
[ComImport]
[Guid("3CCD37CC-0121-4DF1-932C-28D8612DCC5B")]
[ClassInterface(ClassInterfaceType.None)]
[ComSourceInterfaces(
  "Ralsanex.Protocol.Instrument.Interop.ITestConfigurationEvents\0" +
  "Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0" +
  "Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
public class ComTestConfigurationClass : ITestConfiguration, ComTestConfiguration, ITestConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
{
  /// <summary>
  /// Adding a handler makes the runtime subscribe to the COM object's connection point for the
  /// matching source interface. Both events declared here come from the base-object event
  /// interfaces rather than the configuration-specific one.
  /// </summary>
  public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
  public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

  /// <summary>
  /// Late-bound callers reach each member by its DispId, so these numbers must match the COM
  /// object's dispatch ids; renumbering one silently sends calls to a different member. Ids 1 to 6
  /// carry the same six base-object members in every class in these files.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
  public virtual extern EObjectState GetObjectState();
  [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
  public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
  /// <summary>
  /// MarshalAs Struct on an object result means a VARIANT, so the boxed type the caller receives
  /// depends on what the COM side stored; callers must check or cast it. GetMemberMaxValue at
  /// DispId 4 returns its bound the same way.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Struct)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
  public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
  [return: MarshalAs(UnmanagedType.Struct)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
  public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
  public virtual extern ComMemberList GetAvailableMembers();
  /// <summary>
  /// The clone comes back through IDispatch as a plain object, so callers cast it to the interface
  /// they need before using it.
  /// </summary>
  [return: MarshalAs(UnmanagedType.IDispatch)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
  public virtual extern object GetClone();
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
  public virtual extern ComTestModeList GetAvailableTestModes();
  /// <summary>
  /// Unlike the CoupledStatus property setter at DispId 93, which takes only the flag, this method
  /// also passes a copy direction along with the new status.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
  public virtual extern void SetCoupledStatus([In] bool CoupledStatus, [In] ECopyDirection copyDirection);
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(64)]
  public virtual extern ComApplicationTypeList GetAvailableApplicationTypes();
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
  public virtual extern ComClockModeList GetAvailableClockModes();
  /// <summary>
  /// SerializeToDataModel returns the same byte-array type that RestoreFromDataModel accepts; this
  /// wrapper neither inspects nor checks those bytes, and GetBackupDataModel at DispId 66 returns
  /// bytes of the same type.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
  public virtual extern byte[] SerializeToDataModel();
  /// <summary>
  /// The int arguments and results of the Prepare methods and their follow-up calls are plain
  /// 32-bit values passed by value; nothing in this wrapper ties a Prepare call to the call that
  /// follows it or checks their order.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
  public virtual extern int PrepareSaveTest([In] int pClientPart);
  [MethodImpl(MethodImplOptions.InternalCall), DispId(71)]
  public virtual extern void SaveTest([In] int pSavedTest);
  [MethodImpl(MethodImplOptions.InternalCall), DispId(53)]
  public virtual extern void RestoreFromDataModel([In] byte[] savedTest);
  [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
  public virtual extern int PrepareLoadTest([In] int pSavedTest);
  [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
  public virtual extern void LoadTest([In] int pClientPart);
  [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
  public virtual extern byte[] GenerateReportData();
  [MethodImpl(MethodImplOptions.InternalCall), DispId(79)]
  public virtual extern int PrepareGenerateReportTest([In] int pClientPart);
  [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
  public virtual extern void GenerateReportTest([In] int pReportTest);
  /// <summary>
  /// Adds an offset and a buffer size to the GenerateReportTest arguments; nothing on the managed
  /// side checks them against each other or against any buffer.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
  public virtual extern void GenerateReportTest2([In] int pReportTest, [In] int offset, [In] int bufferSize);
  [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
  public virtual extern void FlushReportTest();
  [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
  public virtual extern void Mount();
  [MethodImpl(MethodImplOptions.InternalCall), DispId(56)]
  public virtual extern void Clear();
  [MethodImpl(MethodImplOptions.InternalCall), DispId(57)]
  public virtual extern void ConfigureTestTree();
  /// <summary>
  /// GetTestTreeNode and GetSerializedTestTreeNode take the same BSTR key and return the same node
  /// type, so the caller's choice of method is all that tells them apart here.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(62)]
  public virtual extern ComTestTreeNodeConfiguration GetTestTreeNode([In, MarshalAs(UnmanagedType.BStr)] string interfaceKey);
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(68)]
  public virtual extern ComTestTreeNodeConfiguration GetSerializedTestTreeNode([In, MarshalAs(UnmanagedType.BStr)] string interfaceKey);
  [MethodImpl(MethodImplOptions.InternalCall), DispId(66)]
  public virtual extern byte[] GetBackupDataModel();
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(76)]
  public virtual extern ComTopologyList GetAvailableTopologies();
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(78)]
  public virtual extern ComPortIdList GetAvailablePortIds();
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(85)]
  public virtual extern ComProtocolTypeList GetAvailableProtocolTypes();
  /// <summary>
  /// Each accessor repeats the property's DispId and is marked InternalCall, so get and set map to
  /// the property-get and property-put of one dispatch member.
  /// </summary>
  [System.Runtime.InteropServices.DispId(86)]
  public virtual extern EClockMode ClockMode { [System.Runtime.InteropServices.DispId(86)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(86)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

  [System.Runtime.InteropServices.DispId(87)]
  public virtual extern ETopology Topology { [System.Runtime.InteropServices.DispId(87)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(87)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

  [System.Runtime.InteropServices.DispId(88)]
  public virtual extern EPortId PortId { [System.Runtime.InteropServices.DispId(88)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(88)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

  /// <summary>
  /// Only a getter is declared, so the root node can be read through this wrapper but not replaced.
  /// </summary>
  [System.Runtime.InteropServices.DispId(89)]
  public virtual extern ComTestTreeNodeConfiguration RootTestTreeNode { [System.Runtime.InteropServices.DispId(89)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

  [System.Runtime.InteropServices.DispId(90)]
  public virtual extern ETestMode2 TestMode2 { [System.Runtime.InteropServices.DispId(90)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(90)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

  [System.Runtime.InteropServices.DispId(91)]
  public virtual extern bool ThroughModeStatus { [System.Runtime.InteropServices.DispId(91)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(91)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

  [System.Runtime.InteropServices.DispId(92)]
  public virtual extern bool IntrusiveThroughModeStatus { [System.Runtime.InteropServices.DispId(92)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(92)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

  [System.Runtime.InteropServices.DispId(93)]
  public virtual extern bool CoupledStatus { [System.Runtime.InteropServices.DispId(93)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(93)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

  [System.Runtime.InteropServices.DispId(94)]
  public virtual extern EProtocolType ProtocolType { [System.Runtime.InteropServices.DispId(94)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(94)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

  [System.Runtime.InteropServices.DispId(95)]
  public virtual extern EApplicationType ApplicationType { [System.Runtime.InteropServices.DispId(95)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(95)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

  /// <summary>
  /// Strings without MarshalAs use the default COM-interop string marshaling, which is BSTR,
  /// matching the explicit BStr used on the method parameters above.
  /// </summary>
  [System.Runtime.InteropServices.DispId(96)]
  public virtual extern string TestName { [System.Runtime.InteropServices.DispId(96)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(96)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

  [System.Runtime.InteropServices.DispId(97)]
  public virtual extern string TestDescription { [System.Runtime.InteropServices.DispId(97)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(97)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
}
