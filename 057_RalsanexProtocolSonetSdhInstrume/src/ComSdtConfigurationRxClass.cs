namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Service-disruption test configuration; the source interfaces list is null-separated and ends
  /// with a double null, and its order fixes which event interfaces the class raises.
  /// </summary>
  [Guid("BD1563BC-78C9-4E75-8590-030D4DABFF19")]
  [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ISdtConfigurationRxEvents\0\0")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  public class ComSdtConfigurationRxClass : ISdtConfigurationRx, ComSdtConfigurationRx, IBaseObjectEvents_Event, ISdtConfigurationRxEvents_Event
  {
    /// <summary>
    /// DispIds 1 to 5 are the shared base object members; they must keep these numbers on every
    /// class because late-bound callers dispatch by id.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern EObjectState GetObjectState();
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// The minimum comes back as a VARIANT, so the managed type depends on the member asked for and
    /// callers must cast.
    /// </summary>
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
    /// Read-only: no setter is declared under DispId 56.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(56)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_ActiveDataPath();
    /// <summary>
    /// Setter and getter share DispId 54 because COM exposes a property as one id with put and get
    /// forms; both must change together.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(54)]
    public virtual extern void set_TestPeriod([In] int pPeriod);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(54)]
    public virtual extern int get_TestPeriod();
    /// <summary>
    /// DispId 55 is shared with the getter below; each accessor pair is a single COM property.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(55)]
    public virtual extern void set_NoDefectTime([In] int pTime);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(55)]
    public virtual extern int get_NoDefectTime();
    /// <summary>
    /// Returns the set of layers the driver accepts, so Layer is expected to be set from a value in
    /// this list.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(50)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComSdtLayerList GetAvailableLayers();
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(51)]
    public virtual extern ESdtLayer get_Layer();
    [DispId(51)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void set_Layer([In] ESdtLayer pLayer);
    /// <summary>
    /// The triggers returned here are the values Trigger is expected to take.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(52)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComSdtTriggerList GetAvailableTriggers();
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [DispId(53)]
    public virtual extern ESdtTrigger get_Trigger();
    [DispId(53)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void set_Trigger([In] ESdtTrigger pTrigger);
  }
}
