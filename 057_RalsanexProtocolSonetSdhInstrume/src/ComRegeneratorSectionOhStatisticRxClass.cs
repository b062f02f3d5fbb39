/*
 * Exposes a COM object that reports received regenerator section overhead data. Every member is
 * extern, and the runtime forwards each call to the COM object by its dispatch ID. Five methods
 * query object and member state, value ranges and the member list. GetOhByte reads one overhead
 * byte, picked by an ERegeneratorSectionOhByte value.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// ClassInterfaceType.None stops the runtime from making a class interface, so callers reach
  /// members through the implemented interfaces. The Guid is the CLSID used when the class is
  /// created with new. Each event source name ends with a null character, and the list ends with a
  /// second one.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("FAEF78DE-E124-4366-BF62-B0F8B00B1938")]
  [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionOhStatisticRxEvents\0\0")]
  [ComImport]
  public class ComRegeneratorSectionOhStatisticRxClass : IRegeneratorSectionOhStatisticRx, ComRegeneratorSectionOhStatisticRx, IBaseObjectEvents_Event, IRegeneratorSectionOhStatisticRxEvents_Event
  {
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(1)]
    public virtual extern EObjectState GetObjectState();
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(2)]
    public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// The minimum comes back as a VARIANT typed only as object, so callers must convert it to the
    /// member's actual type before use.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    [DispId(4)]
    public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(5)]
    public virtual extern ComMemberList GetAvailableMembers();
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(25)]
    public virtual extern int GetOhByte([In] ERegeneratorSectionOhByte ohByte);
  }
}
