/*
 * Wraps a COM object holding transmit-side settings for an RJ45 electrical port, exposed as two
 * read/write flags on top of the shared IBaseObject members. Creating the class with new asks COM
 * for the object registered under its Guid. Every member is extern, so the runtime forwards each
 * get, set or call to that object by dispatch id. Two base events are raised back through the
 * source interfaces listed on the class.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The ComSourceInterfaces string holds three interface names separated by \0 and ends with a
  /// double \0. With ClassInterfaceType.None, callers reach the object only through the implemented
  /// interfaces. Dispatch ids 1 to 6 are the shared IBaseObject members.
  /// </summary>
  [ComImport()]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("72B2BBBB-1E95-4593-B7DE-6D1F3BE026F7")]
  [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IElectricalRj45ConfigurationTxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
  public class ComElectricalRj45ConfigurationTxClass : IElectricalRj45ConfigurationTx, ComElectricalRj45ConfigurationTx, IElectricalRj45ConfigurationTxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
  {
    /// <summary>
    /// The runtime supplies this event's accessors and links each handler to the IBaseObjectEvents
    /// source listed on the class.
    /// </summary>
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    /// <summary>
    /// ObjectChanged is linked in the same way, but to the IBaseObjectEvents2 source.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    // 
    // IBaseObject method GetObjectState.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
    // 
    // IBaseObject method GetMemberState.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    // 
    // IBaseObject method GetMemberMinValue.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    // 
    // IBaseObject method GetMemberMaxValue.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    // 
    // IBaseObject method GetAvailableMembers.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
    // 
    // IBaseObject method GetClone.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    /// <summary>
    /// The getter and setter share dispatch id 7, as COM property get and put do. Each read or
    /// write goes straight to the COM object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern bool CrossoverStatus { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// CrossoverMode uses dispatch id 8 for both accessors, and like CrossoverStatus it is a bool
    /// flag.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern bool CrossoverMode { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
  }
}
