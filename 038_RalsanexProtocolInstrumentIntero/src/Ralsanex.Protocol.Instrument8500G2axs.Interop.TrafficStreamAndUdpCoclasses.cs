namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// The class <c>ComTrafficStreamThresholdStatisticClass</c> implements the COM Class Traffic Stream Threshold Statistic and is intended to be used with the <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamThresholdStatistic" /> and <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamThresholdStatisticEvents" /> interfaces.
  /// </summary>
  [ComImport]
  [Guid("9A8A0CAA-9EA9-41AB-88E7-18B575FECB6E")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamThresholdStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
  public class ComTrafficStreamThresholdStatisticClass : ITrafficStreamThresholdStatistic, ComTrafficStreamThresholdStatistic, ITrafficStreamThresholdStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
  {
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// The member <c>GetObjectState</c> implements the external method <c>getObjectState</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComBaseObject.State" /> property in the <see cref="T:Ralsanex.Common.Interop.ComBaseObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern EObjectState GetObjectState();
    
    /// <summary>
    /// The member <c>GetMemberState</c> implements the external method <c>getMemberState</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.State" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetMemberMinValue</c> implements the external method <c>getMemberMinValue</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.MinValue" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetMemberMaxValue</c> implements the external method <c>getMemberMaxValue</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.MaxValue" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetAvailableMembers</c> implements the external method <c>getAvailableMembers</c>.  Use the <see cref="T:Ralsanex.Common.Interop.ComMemberList" /> type and call <see cref="M:Ralsanex.Common.Interop.ComBaseObject.GetAvailableMembers" /> to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    
    /// <summary>
    /// The member <c>GetClone</c> implements the external method <c>getClone</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComBaseObject.CreateClone" /> method in the <see cref="T:Ralsanex.Common.Interop.ComBaseObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    
    /// <summary>
    /// The member <c>GetThresholdCrossingIndication</c> implements the external method <c>getThresholdCrossingIndication</c>.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    public virtual extern ECrossingIndication GetThresholdCrossingIndication([In] [MarshalAs(UnmanagedType.BStr)] string memberName);
    [System.Runtime.InteropServices.DispId(26)]
    public virtual extern uint StreamId { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(27)]
    public virtual extern bool StreamVerdict { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(28)]
    public virtual extern double FrameLossPercentage { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(29)]
    public virtual extern bool FrameLossPercentageVerdict { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(30)]
    public virtual extern double MaximumJitter { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(31)]
    public virtual extern bool MaximumJitterVerdict { [System.Runtime.InteropServices.DispId(31)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(32)]
    public virtual extern double MaximumLatency { [System.Runtime.InteropServices.DispId(32)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(33)]
    public virtual extern bool MaximumLatencyVerdict { [System.Runtime.InteropServices.DispId(33)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(34)]
    public virtual extern double MaximumThroughput { [System.Runtime.InteropServices.DispId(34)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(35)]
    public virtual extern bool MaximumThroughputVerdict { [System.Runtime.InteropServices.DispId(35)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(36)]
    public virtual extern double AverageThroughput { [System.Runtime.InteropServices.DispId(36)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(37)]
    public virtual extern bool AverageThroughputVerdict { [System.Runtime.InteropServices.DispId(37)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
  }
  
  /// <summary>
  /// The class <c>ComTrafficStreamThroughputCriteriaListClass</c> implements the COM Class Traffic Stream Throughput Criteria List and is intended to be used with the <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamThroughputCriteriaList" /> interface.
  /// </summary>
  [ComImport]
  [Guid("8FBDBDC1-2E5A-4CCA-B0C0-4976073CC96D")]
  [ClassInterface(ClassInterfaceType.None)]
  public class ComTrafficStreamThroughputCriteriaListClass : ITrafficStreamThroughputCriteriaList, ComTrafficStreamThroughputCriteriaList, System.Collections.IEnumerable
  {
    
    /// <summary>
    /// The member <c>GetEnumerator</c> implements the external method <c>IEnumVARIANT</c>.  The method is named GetEnumerator according to the Microsoft Framework Design Guidelines.  The method is mapped to DISPID <c>-4</c>, which enables the list to be traversed by a for-each style statement.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern System.Collections.IEnumerator GetEnumerator();
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    [System.Runtime.InteropServices.DispId(0)]
    public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
  }
  
  /// <summary>
  /// The class <c>ComTrafficStreamThroughputStatisticRxClass</c> implements the COM Class Traffic Stream Throughput Statistic Receive and is intended to be used with the <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamThroughputStatisticRx" /> and <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamThroughputStatisticRxEvents" /> interfaces.
  /// </summary>
  [ComImport]
  [Guid("9D0687C9-CD9E-4025-8748-B00EC5FC60D1")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamThroughputStatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
  public class ComTrafficStreamThroughputStatisticRxClass : ITrafficStreamThroughputStatisticRx, ComTrafficStreamThroughputStatisticRx, ITrafficStreamThroughputStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
  {
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// The member <c>GetObjectState</c> implements the external method <c>getObjectState</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComBaseObject.State" /> property in the <see cref="T:Ralsanex.Common.Interop.ComBaseObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern EObjectState GetObjectState();
    
    /// <summary>
    /// The member <c>GetMemberState</c> implements the external method <c>getMemberState</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.State" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetMemberMinValue</c> implements the external method <c>getMemberMinValue</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.MinValue" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetMemberMaxValue</c> implements the external method <c>getMemberMaxValue</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.MaxValue" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetAvailableMembers</c> implements the external method <c>getAvailableMembers</c>.  Use the <see cref="T:Ralsanex.Common.Interop.ComMemberList" /> type and call <see cref="M:Ralsanex.Common.Interop.ComBaseObject.GetAvailableMembers" /> to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    
    /// <summary>
    /// The member <c>GetClone</c> implements the external method <c>getClone</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComBaseObject.CreateClone" /> method in the <see cref="T:Ralsanex.Common.Interop.ComBaseObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern object FrameCount { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern double MaximumUtilization { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(9)]
    public virtual extern double MinimumUtilization { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(10)]
    public virtual extern double CurrentUtilization { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(11)]
    public virtual extern double AverageUtilization { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(12)]
    public virtual extern double MaximumBandwidth { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(13)]
    public virtual extern double MinimumBandwidth { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(14)]
    public virtual extern double CurrentBandwidth { [System.Runtime.InteropServices.DispId(14)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(15)]
    public virtual extern double AverageBandwidth { [System.Runtime.InteropServices.DispId(15)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(16)]
    public virtual extern double AverageTimeDeltaBandwidth { [System.Runtime.InteropServices.DispId(16)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
  }
  
  /// <summary>
  /// The class <c>ComTrafficStreamTransportLayerTypeListClass</c> implements the COM Class Traffic Stream Transport Layer Type List and is intended to be used with the <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamTransportLayerTypeList" /> interface.
  /// </summary>
  [ComImport]
  [Guid("053D849B-FC42-4FAB-AEFC-802AE8124468")]
  [ClassInterface(ClassInterfaceType.None)]
  public class ComTrafficStreamTransportLayerTypeListClass : ITrafficStreamTransportLayerTypeList, ComTrafficStreamTransportLayerTypeList, System.Collections.IEnumerable
  {
    
    /// <summary>
    /// The member <c>GetEnumerator</c> implements the external method <c>IEnumVARIANT</c>.  The method is named GetEnumerator according to the Microsoft Framework Design Guidelines.  The method is mapped to DISPID <c>-4</c>, which enables the list to be traversed by a for-each style statement.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern System.Collections.IEnumerator GetEnumerator();
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    [System.Runtime.InteropServices.DispId(0)]
    public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
  }
  
  /// <summary>
  /// The class <c>ComTrafficStreamUdpInjectionClass</c> implements the COM Class Traffic Stream User Datagram Protocol Injection and is intended to be used with the <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamUdpInjection" /> and <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamUdpInjectionEvents" /> interfaces.
  /// </summary>
  [ComImport]
  [Guid("A6565DF9-49D4-495F-BF97-B132FC0F4F21")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamUdpInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0Ralsanex.Protocol.Instrument.Interop.IUdpOverheadEvents\0\0")]
  public class ComTrafficStreamUdpInjectionClass : ITrafficStreamUdpInjection, ComTrafficStreamUdpInjection, ITrafficStreamUdpInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event, IUdpOverheadEvents_Event
  {
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// The member <c>GetObjectState</c> implements the external method <c>getObjectState</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComBaseObject.State" /> property in the <see cref="T:Ralsanex.Common.Interop.ComBaseObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern EObjectState GetObjectState();
    
    /// <summary>
    /// The member <c>GetMemberState</c> implements the external method <c>getMemberState</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.State" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetMemberMinValue</c> implements the external method <c>getMemberMinValue</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.MinValue" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetMemberMaxValue</c> implements the external method <c>getMemberMaxValue</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.MaxValue" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetAvailableMembers</c> implements the external method <c>getAvailableMembers</c>.  Use the <see cref="T:Ralsanex.Common.Interop.ComMemberList" /> type and call <see cref="M:Ralsanex.Common.Interop.ComBaseObject.GetAvailableMembers" /> to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    
    /// <summary>
    /// The member <c>GetClone</c> implements the external method <c>getClone</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComBaseObject.CreateClone" /> method in the <see cref="T:Ralsanex.Common.Interop.ComBaseObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern int SourcePort { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern int DestinationPort { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
  }
  
  /// <summary>
  /// The class <c>ComTrafficStreamVideoProfileCodecListClass</c> implements the COM Class Traffic Stream Video Profile Codec List and is intended to be used with the <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamVideoProfileCodecList" /> interface.
  /// </summary>
  [ComImport]
  [Guid("6A23ECCE-648B-4F2F-8707-5E74A5A128C0")]
  [ClassInterface(ClassInterfaceType.None)]
  public class ComTrafficStreamVideoProfileCodecListClass : ITrafficStreamVideoProfileCodecList, ComTrafficStreamVideoProfileCodecList, System.Collections.IEnumerable
  {
    
    /// <summary>
    /// The member <c>GetEnumerator</c> implements the external method <c>IEnumVARIANT</c>.  The method is named GetEnumerator according to the Microsoft Framework Design Guidelines.  The method is mapped to DISPID <c>-4</c>, which enables the list to be traversed by a for-each style statement.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern System.Collections.IEnumerator GetEnumerator();
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    [System.Runtime.InteropServices.DispId(0)]
    public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
  }
  
  /// <summary>
  /// The class <c>ComTrafficStreamVideoProfileInjectionClass</c> implements the COM Class Traffic Stream Video Profile Injection and is intended to be used with the <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamVideoProfileInjection" /> and <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamVideoProfileInjectionEvents" /> interfaces.
  /// </summary>
  [ComImport]
  [Guid("D6F82DFF-69D9-443E-ACE1-749415219759")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamVideoProfileInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
  public class ComTrafficStreamVideoProfileInjectionClass : ITrafficStreamVideoProfileInjection, ComTrafficStreamVideoProfileInjection, ITrafficStreamVideoProfileInjectionEvents_Event, IBaseObjectEvents2_Event
  {
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// The member <c>GetObjectState</c> implements the external method <c>getObjectState</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComBaseObject.State" /> property in the <see cref="T:Ralsanex.Common.Interop.ComBaseObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern EObjectState GetObjectState();
    
    /// <summary>
    /// The member <c>GetMemberState</c> implements the external method <c>getMemberState</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.State" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetMemberMinValue</c> implements the external method <c>getMemberMinValue</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.MinValue" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetMemberMaxValue</c> implements the external method <c>getMemberMaxValue</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.MaxValue" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetAvailableMembers</c> implements the external method <c>getAvailableMembers</c>.  Use the <see cref="T:Ralsanex.Common.Interop.ComMemberList" /> type and call <see cref="M:Ralsanex.Common.Interop.ComBaseObject.GetAvailableMembers" /> to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    
    /// <summary>
    /// The member <c>GetClone</c> implements the external method <c>getClone</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComBaseObject.CreateClone" /> method in the <see cref="T:Ralsanex.Common.Interop.ComBaseObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    
    /// <summary>
    /// The member <c>SendManualError</c> implements the external method <c>sendManualError</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComAlarmObject.SendManualError" /> method in the <see cref="T:Ralsanex.Common.Interop.ComAlarmObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    public virtual extern void SendManualError();
    
    /// <summary>
    /// The member <c>GetAvailableAlarmTypes</c> implements the external method <c>getAvailableAlarmTypes</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComAlarmObject.GetAvailableAlarmTypes" /> method and <see cref="T:Ralsanex.Common.Interop.ComAlarmTypeList" /> type in the <see cref="T:Ralsanex.Common.Interop.ComAlarmObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(50)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();
    
    /// <summary>
    /// The member <c>GetAvailableErrorTypes</c> implements the external method <c>getAvailableErrorTypes</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComErrorGenerationObject.GetAvailableErrorTypes(Ralsanex.Common.Interop.EErrorGenerationMode)" /> method and <see cref="T:Ralsanex.Common.Interop.ComErrorTypeList" /> type in the <see cref="T:Ralsanex.Common.Interop.ComErrorGenerationObject" /> interface to get this data.
    /// </summary>
    /// <param name="errorInjectionMode"> The argument <paramref name="errorInjectionMode" /> is the of the standard data type <see cref="T:Ralsanex.Common.Interop.EErrorGenerationMode" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(51)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
    
    /// <summary>
    /// The member <c>GetErrorType</c> implements the external method <c>getErrorType</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComErrorGenerationObject.GetErrorType(Ralsanex.Common.Interop.EErrorGenerationMode)" /> method in the <see cref="T:Ralsanex.Common.Interop.ComErrorGenerationObject" /> interface to get this data.
    /// </summary>
    /// <param name="errorInjectionMode"> The argument <paramref name="errorInjectionMode" /> is the of the standard data type <see cref="T:Ralsanex.Common.Interop.EErrorGenerationMode" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(52)]
    public virtual extern ETrafficStreamVideoProfileErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
    
    /// <summary>
    /// The member <c>SetErrorType</c> implements the external method <c>setErrorType</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComErrorGenerationObject.SetErrorType(Ralsanex.Common.Interop.EErrorGenerationMode,System.Int32)" /> method in the <see cref="T:Ralsanex.Common.Interop.ComErrorGenerationObject" /> interface to set this data.
    /// </summary>
    /// <param name="errorInjectionMode"> The argument <paramref name="errorInjectionMode" /> is the of the standard data type <see cref="T:Ralsanex.Common.Interop.EErrorGenerationMode" />.</param>
    /// <param name="errorType"> The argument <paramref name="errorType" /> is the of the standard data type <see cref="T:Ralsanex.Protocol.Instrument.Interop.ETrafficStreamVideoProfileErrorType" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(53)]
    public virtual extern void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] ETrafficStreamVideoProfileErrorType errorType);
    
    /// <summary>
    /// The member <c>GetAvailableCodecs</c> implements the external method <c>getAvailableCodecs</c>.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(57)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComTrafficStreamVideoProfileCodecList GetAvailableCodecs();
    [System.Runtime.InteropServices.DispId(58)]
    public virtual extern ETrafficStreamVideoProfileAlarmType AlarmType { [System.Runtime.InteropServices.DispId(58)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(58)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    [System.Runtime.InteropServices.DispId(59)]
    public virtual extern ETrafficStreamVideoProfileCodec Codec { [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    [System.Runtime.InteropServices.DispId(60)]
    public virtual extern int NumberOfChannels { [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    [System.Runtime.InteropServices.DispId(26)]
    public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    [System.Runtime.InteropServices.DispId(27)]
    public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    [System.Runtime.InteropServices.DispId(28)]
    public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    [System.Runtime.InteropServices.DispId(29)]
    public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    [System.Runtime.InteropServices.DispId(30)]
    public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
  }
  
  /// <summary>
  /// The class <c>ComTrafficStreamVoiceProfileCodecListClass</c> implements the COM Class Traffic Stream Voice Profile Codec List and is intended to be used with the <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamVoiceProfileCodecList" /> interface.
  /// </summary>
  [ComImport]
  [Guid("295DEFB0-8144-4F49-946D-17A7C8E2C0EB")]
  [ClassInterface(ClassInterfaceType.None)]
  public class ComTrafficStreamVoiceProfileCodecListClass : ITrafficStreamVoiceProfileCodecList, ComTrafficStreamVoiceProfileCodecList, System.Collections.IEnumerable
  {
    
    /// <summary>
    /// The member <c>GetEnumerator</c> implements the external method <c>IEnumVARIANT</c>.  The method is named GetEnumerator according to the Microsoft Framework Design Guidelines.  The method is mapped to DISPID <c>-4</c>, which enables the list to be traversed by a for-each style statement.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern System.Collections.IEnumerator GetEnumerator();
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    [System.Runtime.InteropServices.DispId(0)]
    public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
  }
  
  /// <summary>
  /// The class <c>ComTrafficStreamVoiceProfileInjectionClass</c> implements the COM Class Traffic Stream Voice Profile Injection and is intended to be used with the <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamVoiceProfileInjection" /> and <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamVoiceProfileInjectionEvents" /> interfaces.
  /// </summary>
  [ComImport]
  [Guid("A1779ADE-DA53-4383-BA1B-D001670EF826")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamVoiceProfileInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
  public class ComTrafficStreamVoiceProfileInjectionClass : ITrafficStreamVoiceProfileInjection, ComTrafficStreamVoiceProfileInjection, ITrafficStreamVoiceProfileInjectionEvents_Event, IBaseObjectEvents2_Event
  {
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// The member <c>GetObjectState</c> implements the external method <c>getObjectState</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComBaseObject.State" /> property in the <see cref="T:Ralsanex.Common.Interop.ComBaseObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern EObjectState GetObjectState();
    
    /// <summary>
    /// The member <c>GetMemberState</c> implements the external method <c>getMemberState</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.State" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetMemberMinValue</c> implements the external method <c>getMemberMinValue</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.MinValue" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetMemberMaxValue</c> implements the external method <c>getMemberMaxValue</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.MaxValue" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetAvailableMembers</c> implements the external method <c>getAvailableMembers</c>.  Use the <see cref="T:Ralsanex.Common.Interop.ComMemberList" /> type and call <see cref="M:Ralsanex.Common.Interop.ComBaseObject.GetAvailableMembers" /> to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    
    /// <summary>
    /// The member <c>GetClone</c> implements the external method <c>getClone</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComBaseObject.CreateClone" /> method in the <see cref="T:Ralsanex.Common.Interop.ComBaseObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    
    /// <summary>
    /// The member <c>SendManualError</c> implements the external method <c>sendManualError</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComAlarmObject.SendManualError" /> method in the <see cref="T:Ralsanex.Common.Interop.ComAlarmObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    public virtual extern void SendManualError();
    
    /// <summary>
    /// The member <c>GetAvailableAlarmTypes</c> implements the external method <c>getAvailableAlarmTypes</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComAlarmObject.GetAvailableAlarmTypes" /> method and <see cref="T:Ralsanex.Common.Interop.ComAlarmTypeList" /> type in the <see cref="T:Ralsanex.Common.Interop.ComAlarmObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(50)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();
    
    /// <summary>
    /// The member <c>GetAvailableErrorTypes</c> implements the external method <c>getAvailableErrorTypes</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComErrorGenerationObject.GetAvailableErrorTypes(Ralsanex.Common.Interop.EErrorGenerationMode)" /> method and <see cref="T:Ralsanex.Common.Interop.ComErrorTypeList" /> type in the <see cref="T:Ralsanex.Common.Interop.ComErrorGenerationObject" /> interface to get this data.
    /// </summary>
    /// <param name="errorInjectionMode"> The argument <paramref name="errorInjectionMode" /> is the of the standard data type <see cref="T:Ralsanex.Common.Interop.EErrorGenerationMode" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(51)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
    
    /// <summary>
    /// The member <c>GetErrorType</c> implements the external method <c>getErrorType</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComErrorGenerationObject.GetErrorType(Ralsanex.Common.Interop.EErrorGenerationMode)" /> method in the <see cref="T:Ralsanex.Common.Interop.ComErrorGenerationObject" /> interface to get this data.
    /// </summary>
    /// <param name="errorInjectionMode"> The argument <paramref name="errorInjectionMode" /> is the of the standard data type <see cref="T:Ralsanex.Common.Interop.EErrorGenerationMode" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(52)]
    public virtual extern ETrafficStreamVoiceProfileErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
    
    /// <summary>
    /// The member <c>SetErrorType</c> implements the external method <c>setErrorType</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComErrorGenerationObject.SetErrorType(Ralsanex.Common.Interop.EErrorGenerationMode,System.Int32)" /> method in the <see cref="T:Ralsanex.Common.Interop.ComErrorGenerationObject" /> interface to set this data.
    /// </summary>
    /// <param name="errorInjectionMode"> The argument <paramref name="errorInjectionMode" /> is the of the standard data type <see cref="T:Ralsanex.Common.Interop.EErrorGenerationMode" />.</param>
    /// <param name="errorType"> The argument <paramref name="errorType" /> is the of the standard data type <see cref="T:Ralsanex.Protocol.Instrument.Interop.ETrafficStreamVoiceProfileErrorType" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(53)]
    public virtual extern void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] ETrafficStreamVoiceProfileErrorType errorType);
    
    /// <summary>
    /// The member <c>GetAvailableCodecs</c> implements the external method <c>getAvailableCodecs</c>.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(57)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComTrafficStreamVoiceProfileCodecList GetAvailableCodecs();
    [System.Runtime.InteropServices.DispId(58)]
    public virtual extern ETrafficStreamVoiceProfileAlarmType AlarmType { [System.Runtime.InteropServices.DispId(58)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(58)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    [System.Runtime.InteropServices.DispId(59)]
    public virtual extern ETrafficStreamVoiceProfileCodec Codec { [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    [System.Runtime.InteropServices.DispId(60)]
    public virtual extern int NumberOfCalls { [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    [System.Runtime.InteropServices.DispId(26)]
    public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    [System.Runtime.InteropServices.DispId(27)]
    public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    [System.Runtime.InteropServices.DispId(28)]
    public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    [System.Runtime.InteropServices.DispId(29)]
    public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    [System.Runtime.InteropServices.DispId(30)]
    public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
  }
  
  /// <summary>
  /// The class <c>ComTransceiverModeListClass</c> implements the COM Class Transceiver Mode List and is intended to be used with the <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComTransceiverModeList" /> interface.
  /// </summary>
  [ComImport]
  [Guid("A4DF4004-8A68-44D7-90EF-D4EAC6C47D4E")]
  [ClassInterface(ClassInterfaceType.None)]
  public class ComTransceiverModeListClass : ITransceiverModeList, ComTransceiverModeList, System.Collections.IEnumerable
  {
    
    /// <summary>
    /// The member <c>GetEnumerator</c> implements the external method <c>IEnumVARIANT</c>.  The method is named GetEnumerator according to the Microsoft Framework Design Guidelines.  The method is mapped to DISPID <c>-4</c>, which enables the list to be traversed by a for-each style statement.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern System.Collections.IEnumerator GetEnumerator();
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    [System.Runtime.InteropServices.DispId(0)]
    public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
  }
  
  /// <summary>
  /// The class <c>ComUdpStatisticRxClass</c> implements the COM Class User Datagram Protocol Statistic Receive and is intended to be used with the <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComUdpStatisticRx" /> and <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComUdpStatisticRxEvents" /> interfaces.
  /// </summary>
  [ComImport]
  [Guid("1F67BEBF-9AB7-477F-85EB-76DBF9687C1F")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IUdpStatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
  public class ComUdpStatisticRxClass : IUdpStatisticRx, ComUdpStatisticRx, IUdpStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
  {
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// The member <c>GetObjectState</c> implements the external method <c>getObjectState</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComBaseObject.State" /> property in the <see cref="T:Ralsanex.Common.Interop.ComBaseObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern EObjectState GetObjectState();
    
    /// <summary>
    /// The member <c>GetMemberState</c> implements the external method <c>getMemberState</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.State" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetMemberMinValue</c> implements the external method <c>getMemberMinValue</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.MinValue" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetMemberMaxValue</c> implements the external method <c>getMemberMaxValue</c>.  Use the <see cref="P:Ralsanex.Common.Interop.ComMemberObject.MaxValue" /> property in the <see cref="T:Ralsanex.Common.Interop.ComMemberObject" /> interface to get this data.
    /// </summary>
    /// <param name="memberId"> The argument <paramref name="memberId" /> is the of the standard data type <see cref="T:System.String" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
    
    /// <summary>
    /// The member <c>GetAvailableMembers</c> implements the external method <c>getAvailableMembers</c>.  Use the <see cref="T:Ralsanex.Common.Interop.ComMemberList" /> type and call <see cref="M:Ralsanex.Common.Interop.ComBaseObject.GetAvailableMembers" /> to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    
    /// <summary>
    /// The member <c>GetClone</c> implements the external method <c>getClone</c>.  Use the <see cref="M:Ralsanex.Common.Interop.ComBaseObject.CreateClone" /> method in the <see cref="T:Ralsanex.Common.Interop.ComBaseObject" /> interface to get this data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    
    /// <summary>
    /// The member <c>GetError</c> implements the external method <c>getError</c>.  Use the <see cref="M:Ralsanex.Protocol.Instrument.Interop.ComUdpErrorCounting.GetError(Ralsanex.Protocol.Instrument.Interop.EUdpErrorType)" /> method and <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComError" /> type in the <see cref="T:Ralsanex.Protocol.Instrument.Interop.ComUdpErrorCounting" /> interface to get this data.
    /// </summary>
    /// <param name="errorType"> The argument <paramref name="errorType" /> is the of the standard data type <see cref="T:Ralsanex.Protocol.Instrument.Interop.EUdpErrorType" />.</param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(50)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ComError GetError([In] EUdpErrorType errorType);
  }
}
