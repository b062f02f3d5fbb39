/*
 * Wraps a COM object that reports receive-side statistics for an RJ45 electrical port: alarms by
 * type, measured and nominal frequency, several frequency-offset readings and the cabling mode.
 * Creating the class with new asks COM for the object registered under its Guid. Every member is
 * extern, and the runtime forwards each call or property read to that object by dispatch id. All
 * its own properties are get-only, so this wrapper only reads values and cannot set them. Two base
 * events come back through the source interfaces named on the class.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The ComSourceInterfaces string lists three event interfaces separated by \0 and ends with a
  /// double \0. With ClassInterfaceType.None, there is no class interface, so the object is used
  /// only through its interfaces. Dispatch ids 1 to 6 are the IBaseObject members, and GetAlarm
  /// follows at 54.
  /// </summary>
  [ComImport()]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IElectricalRj45StatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
  [Guid("B038BAF1-EBA9-4D9F-B3C2-096C2FE4E454")]
  public class ComElectricalRj45StatisticRxClass : IElectricalRj45StatisticRx, ComElectricalRj45StatisticRx, IElectricalRj45StatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
  {
    /// <summary>
    /// The runtime supplies this event's accessors and attaches each handler to the
    /// IBaseObjectEvents source listed on the class.
    /// </summary>
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    /// <summary>
    /// ObjectChanged is attached the same way, to the IBaseObjectEvents2 source.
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
    // 
    // IElectricalRj45StatisticRx method GetAlarm.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(54)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComAlarm GetAlarm([In] Ralsanex.Protocol.Instrument.Interop.EElectricalRj45AlarmType AlarmType);
    /// <summary>
    /// Frequency is typed as object, so the value arrives boxed and callers must check its runtime
    /// type before using it.
    /// </summary>
    [System.Runtime.InteropServices.DispId(55)]
    public virtual extern object Frequency { [System.Runtime.InteropServices.DispId(55)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// NominalFrequency is also typed as object and is read-only at dispatch id 56.
    /// </summary>
    [System.Runtime.InteropServices.DispId(56)]
    public virtual extern object NominalFrequency { [System.Runtime.InteropServices.DispId(56)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Each frequency-offset property returns a ComFrequencyOffset wrapper from the COM object
    /// rather than a plain number, and each has its own dispatch id from 57 to 61.
    /// </summary>
    [System.Runtime.InteropServices.DispId(57)]
    public virtual extern ComFrequencyOffset FrequencyOffsetBelowThreshold { [System.Runtime.InteropServices.DispId(57)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// FrequencyOffsetAboveThreshold is read through dispatch id 58.
    /// </summary>
    [System.Runtime.InteropServices.DispId(58)]
    public virtual extern ComFrequencyOffset FrequencyOffsetAboveThreshold { [System.Runtime.InteropServices.DispId(58)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// FrequencyNegativeOffset is read through dispatch id 59.
    /// </summary>
    [System.Runtime.InteropServices.DispId(59)]
    public virtual extern ComFrequencyOffset FrequencyNegativeOffset { [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// FrequencyPositiveOffset is read through dispatch id 60.
    /// </summary>
    [System.Runtime.InteropServices.DispId(60)]
    public virtual extern ComFrequencyOffset FrequencyPositiveOffset { [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// FrequencyOffset is read through dispatch id 61, the last of the offset readings.
    /// </summary>
    [System.Runtime.InteropServices.DispId(61)]
    public virtual extern ComFrequencyOffset FrequencyOffset { [System.Runtime.InteropServices.DispId(61)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// CablingMode returns an EElectricalRj45CablingMode value at dispatch id 62, the highest id in
    /// this class.
    /// </summary>
    [System.Runtime.InteropServices.DispId(62)]
    public virtual extern EElectricalRj45CablingMode CablingMode { [System.Runtime.InteropServices.DispId(62)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
  }
}
