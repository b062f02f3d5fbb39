/*
 * Wraps a COM object for receive-side SDT injection, and forwards each call to it by dispatch ID.
 * Next to the shared state, range and member-list queries, it has a single read-write flag,
 * MeasurementStatus. It raises NotifyUpdate through the IBaseObjectEvents source listed on the
 * class.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The event source names are separated by null characters and end with two. The second name is
  /// ISdtinjectionRxEvents, which the class also implements as ISdtinjectionRxEvents_Event.
  /// </summary>
  [Guid("7DB44F01-5B6F-4A72-B763-7D86CBA5F001")]
  [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ISdtinjectionRxEvents\0\0")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  public class ComSdtInjectionRxClass : ISdtInjectionRx, ComSdtInjectionRx, IBaseObjectEvents_Event, ISdtinjectionRxEvents_Event
  {
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern EObjectState GetObjectState();
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(2)]
    public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    /// <summary>
    /// The getter and setter share DispId 25, and the bool crosses to COM as a VARIANT_BOOL under
    /// default marshalling.
    /// </summary>
    public virtual extern bool MeasurementStatus
    {
        [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
        [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set;
    }
  }
}
