/*
 * Wraps a COM object that reports transmit-side statistics for an RJ45 electrical port: the
 * nominal and the measured frequency, on top of the shared IBaseObject members. Creating the class
 * with new asks COM for the object registered under its Guid. Every member is extern and is
 * forwarded by the runtime to that object by dispatch id. Both properties are get-only.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The ComSourceInterfaces string names three event interfaces separated by \0 and ends with a
  /// double \0. ClassInterfaceType.None limits access to the implemented interfaces.
  /// </summary>
  [ComImport()]
  [Guid("F97DBBE7-1ED3-45B5-B173-D802ACAC3D0B")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IElectricalRj45StatisticTxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
  public class ComElectricalRj45StatisticTxClass : IElectricalRj45StatisticTx, ComElectricalRj45StatisticTx, IElectricalRj45StatisticTxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
  {
    /// <summary>
    /// The runtime supplies this event's accessors and hooks each handler to the IBaseObjectEvents
    /// source listed on the class.
    /// </summary>
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    /// <summary>
    /// ObjectChanged is hooked the same way, to the IBaseObjectEvents2 source.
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
    /// Dispatch ids are set per interface, so this NominalFrequency uses id 7, while the
    /// receive-side class uses 56 for its own. The value comes boxed as object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern object NominalFrequency { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Frequency, at dispatch id 8, is also a boxed object, so callers must check its runtime type
    /// before use.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern object Frequency { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
  }
}
