/*
 * Wraps a COM object that holds the receive-side SDT configuration, and forwards every call to it
 * by dispatch ID. Besides the shared state, range and member-list queries, it exposes a read-only
 * ActiveDataPath and read-write TestPeriod and NoDefectTime. It also carries Layer and Trigger
 * settings, together with methods that return ComSdtLayerList and ComSdtTriggerList collections of
 * integers. NotifyUpdate is raised through the IBaseObjectEvents source listed on the class.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("BD1563BC-78C9-4E75-8590-030D4DABFF19")]
  [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ISdtConfigurationRxEvents\0\0")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  public class ComSdtConfigurationRxClass : ISdtConfigurationRx, ComSdtConfigurationRx, IBaseObjectEvents_Event, ISdtConfigurationRxEvents_Event
  {
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern EObjectState GetObjectState();
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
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
    public virtual extern string ActiveDataPath
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(56)] [return: MarshalAs(UnmanagedType.BStr)] get;
    }
    /// <summary>
    /// The getter and setter share DispId 54, as a COM property get and put do. A value the object
    /// rejects comes back as a failing HRESULT, which the runtime throws as an exception.
    /// </summary>
    public virtual extern int TestPeriod
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(54)] get;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(54)] [param: In] set;
    }
    public virtual extern int NoDefectTime
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(55)] get;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(55)] [param: In] set;
    }
    /// <summary>
    /// Returns a ComSdtLayerList, a COM collection of integers that can be indexed, counted or
    /// enumerated.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(50)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComSdtLayerList GetAvailableLayers();
    /// <summary>
    /// Layer is typed as ESdtLayer, and the enum crosses to COM as its underlying integer.
    /// </summary>
    public virtual extern ESdtLayer Layer
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(51)] get;
        [DispId(51)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set;
    }
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(52)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComSdtTriggerList GetAvailableTriggers();
    public virtual extern ESdtTrigger Trigger
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(53)] get;
        [DispId(53)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set;
    }
  }
}
