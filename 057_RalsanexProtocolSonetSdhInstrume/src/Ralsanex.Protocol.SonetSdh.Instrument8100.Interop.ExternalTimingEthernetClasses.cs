namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// Interface IExternalTimingClockModeList wrapper class for Component 'External Timing Clock Mode List'.
	/// </summary>
	/// <remarks>
	/// <p>List of available transmit clock modes.</p>
	/// </remarks>
	[ComImport()]
	[Guid("B7BDEA40-BE0E-4306-B139-D475D77EB794")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ComExternalTimingClockModeListClass : IExternalTimingClockModeList, ComExternalTimingClockModeList, System.Collections.IEnumerable
	{
		
		/// <summary>
		/// Method Item()
		/// </summary>
		public virtual extern int this[[In()] int Index]
		{
		    [DispId(0)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
		}
		
		/// <summary>
		/// Method Count()
		/// </summary>
		public virtual extern int Count
		{
		    [DispId(1)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
		}
		
		/// <summary>
		/// Method GetEnumerator()
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator() ;
	}
	
	/// <summary>
	/// Interface IExternalEthernetSignalInterfaceList wrapper class for Component 'External Ethernet Signal Interface List'.
	/// </summary>
	/// <remarks>
	/// <p>List of available signal interfaces to use for testing.</p>
	/// </remarks>
	[ComImport()]
	[Guid("7A832241-FF27-49B2-859A-4BF75DDACC02")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ComExternalEthernetSignalInterfaceListClass : IExternalEthernetSignalInterfaceList, ComExternalEthernetSignalInterfaceList, System.Collections.IEnumerable
	{
		public virtual extern int this[[In] int index] { [DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern int Count { [DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		
		/// <summary>
		/// Method GetEnumerator()
		/// </summary>
		/// <remarks>
		/// <p>Returns a new enumerator for this collection.  Use the For…Each construct to enumerate all the modules in the collection.</p>
		/// </remarks>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator() ;
	}
	
	/// <summary>
	/// Interface IExternalEthernetSignalRateList wrapper class for Component 'External Ethernet Signal Rate List'.
	/// </summary>
	/// <remarks>
	/// <p>List of available signal rates to use for testing.</p>
	/// </remarks>
	[ComImport()]
	[Guid("89C5728F-0B2E-48DD-9150-8A50A5479576")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ComExternalEthernetSignalRateListClass : IExternalEthernetSignalRateList, ComExternalEthernetSignalRateList, System.Collections.IEnumerable
	{
		public virtual extern int this[[In] int index] { [DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern int Count { [DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		
		/// <summary>
		/// Method GetEnumerator()
		/// </summary>
		/// <remarks>
		/// <p>Returns a new enumerator for this collection.  Use the For…Each construct to enumerate all the modules in the collection.</p>
		/// </remarks>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator() ;
	}
	
	/// <summary>
	/// Interface IExternalEthernetConfigurationTx wrapper class for Component 'External Ethernet Configuration Tx'.
	/// </summary>
	/// <remarks>
	/// <p>Component describing the configuration of the external ethernet transmit slot.</p>
	/// <p>This component may be modified, after which ValidateDeviceModules() must be used 
	/// to verify that required cards are present.</p>
	/// </remarks>
	[ComImport()]
	[Guid("BC0DAB44-7A7E-47BF-AD01-CFD6AE1C2A38")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.S" +
		"onetSdh.Instrument8100.Interop.IExternalEthernetConfigurationTxEvents\0\0")]
	public class ComExternalEthernetConfigurationTxClass : IExternalEthernetConfigurationTx, ComExternalEthernetConfigurationTx, IBaseObjectEvents_Event, IExternalEthernetConfigurationTxEvents_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		
		/// <summary>
		/// Method GetObjectState()
		/// </summary>
		[DispId(1)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState() ;
		
		/// <summary>
		/// Method GetMemberState()
		/// </summary>
		[DispId(2)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetMemberMinValue()
		/// </summary>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetMemberMaxValue()
		/// </summary>
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetAvailableMembers()
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers() ;
		
		/// <summary>
		/// Method GetAvailableSignalInterfaces()
		/// </summary>
		/// <remarks>
		/// <p>Retrieves a list of the signal interfaces that are valid for this port.This call is only valid if this instrument has a physical connection to the instrument chassis.If the transport controller is opened as local, then this call will throw an InvalidOperationException.</p>
		/// </remarks>
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComExternalEthernetSignalInterfaceList GetAvailableSignalInterfaces() ;
		
		/// <summary>
		/// Method GetAvailableSignalRates()
		/// </summary>
		/// <remarks>
		/// <p>Retrieves a list of the signal rates that are valid for this port and the currently set signal interface type.This call is only valid if this instrument has a physical connection to the instrument chassis.If the transport controller is opened as local, then this call will throw an InvalidOperationException.</p>
		/// </remarks>
		[DispId(51)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComExternalEthernetSignalRateList GetAvailableSignalRates() ;
		
		/// <summary>
		/// Method get_SignalInterface
		/// </summary>
		/// <summary>
		/// Method set_SignalInterface
		/// </summary>
		public virtual extern EExternalEthernetSignalInterface SignalInterface
		{
		    [DispId(52)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
		    [DispId(52)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set;
		}
		
		
		/// <summary>
		/// Method get_SignalRate
		/// </summary>
		/// <remarks>
		/// <p>Returns the transmit signal rate in bit/s.1: External transmit is 100 Mbit/s2: External transmit is 1 Gbit/s</p>
		/// </remarks>
		/// <summary>
		/// Method set_SignalRate
		/// </summary>
		public virtual extern EExternalEthernetSignalRate SignalRate
		{
		    [DispId(53)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
		    [DispId(53)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set;
		}
		
	}
	
	/// <summary>
	/// Interface IExternalTimingConfigurationRx wrapper class for Component 'External Timing Configuration Rx'.
	/// </summary>
	/// <remarks>
	/// <p>Component describing the configuration of the external timing receive slot.</p>
	/// <p>This component may be modified, after which ValidateDeviceModules() must be used 
	/// to verify that required cards are present.</p>
	/// </remarks>
	[ComImport()]
	[Guid("C13B17F7-0E8D-4FC9-8930-3EEDC56AD89F")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.S" +
		"onetSdh.Instrument8100.Interop.IExternalTimingConfigurationRxEvents\0\0")]
	public class ComExternalTimingConfigurationRxClass : IExternalTimingConfigurationRx, ComExternalTimingConfigurationRx, IBaseObjectEvents_Event, IExternalTimingConfigurationRxEvents_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		
		/// <summary>
		/// Method GetObjectState()
		/// </summary>
		[DispId(1)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState() ;
		
		/// <summary>
		/// Method GetMemberState()
		/// </summary>
		[DispId(2)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetMemberMinValue()
		/// </summary>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetMemberMaxValue()
		/// </summary>
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetAvailableMembers()
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers() ;
		
		/// <summary>
		/// Method GetAvailableFramings()
		/// </summary>
		/// <remarks>
		/// <p>Retrieves a list of the framings that are valid for this port and the currently set interface type.This call is only valid if this instrument has a physical connection to the instrument chassis.If the transport controller is opened as local, then this call will throw an InvalidOperationException.</p>
		/// </remarks>
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComFramingList GetAvailableFramings() ;
		
		/// <summary>
		/// Method GetAvailableInterfaceTypes()
		/// </summary>
		/// <remarks>
		/// <p>Retrieves a list of the interface types that are valid for this port.This call is only valid if this instrument has a physical connection to the instrument chassis.If the transport controller is opened as local, then this call will throw an InvalidOperationException.</p>
		/// </remarks>
		[DispId(51)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComExternalTimingInterfaceTypeList GetAvailableInterfaceTypes() ;
		
		/// <summary>
		/// Method GetAvailableLineCodings()
		/// </summary>
		/// <remarks>
		/// <p>Retrieves a list of the line codings that are valid for this port and the currently set interface type.This call is only valid if this instrument has a physical connection to the instrument chassis.If the transport controller is opened as local, then this call will throw an InvalidOperationException.</p>
		/// </remarks>
		[DispId(52)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComLineCodingList GetAvailableLineCodings() ;
		
		/// <summary>
		/// Method GetAvailableTerminationModes()
		/// </summary>
		[DispId(53)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComTerminationModeList GetAvailableTerminationModes() ;
		
		/// <summary>
		/// Method get_Framing
		/// </summary>
		/// <summary>
		/// Method set_Framing
		/// </summary>
		public virtual extern EExternalTimingFraming Framing
		{
		    [DispId(54)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
		    [DispId(54)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set;
		}
		
		
		/// <summary>
		/// Method get_InterfaceType
		/// </summary>
		/// <summary>
		/// Method set_InterfaceType
		/// </summary>
		public virtual extern EExternalTimingInterfaceType InterfaceType
		{
		    [DispId(55)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
		    [DispId(55)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set;
		}
		
		
		/// <summary>
		/// Method get_LineCoding
		/// </summary>
		/// <summary>
		/// Method set_LineCoding
		/// </summary>
		public virtual extern ELineCoding LineCoding
		{
		    [DispId(56)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
		    [DispId(56)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set;
		}
		
		
		/// <summary>
		/// Method get_TerminationMode
		/// </summary>
		/// <summary>
		/// Method set_TerminationMode
		/// </summary>
		public virtual extern ETerminationMode TerminationMode
		{
		    [DispId(57)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
		    [DispId(57)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set;
		}
		
	}
	
	/// <summary>
	/// Interface IExternalEthernetConfigurationRx wrapper class for Component 'External Ethernet Configuration Rx'.
	/// </summary>
	/// <remarks>
	/// <p>Component describing the configuration of the external ethernet receive slot.</p>
	/// <p>This component may be modified, after which ValidateDeviceModules() must be used 
	/// to verify that required cards are present.</p>
	/// </remarks>
	[ComImport()]
	[Guid("F4D0B01A-B24A-404A-89D2-E717DBD79E47")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.S" +
		"onetSdh.Instrument8100.Interop.IExternalEthernetConfigurationRxEvents\0\0")]
	public class ComExternalEthernetConfigurationRxClass : IExternalEthernetConfigurationRx, ComExternalEthernetConfigurationRx, IBaseObjectEvents_Event, IExternalEthernetConfigurationRxEvents_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		
		/// <summary>
		/// Method GetObjectState()
		/// </summary>
		[DispId(1)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState() ;
		
		/// <summary>
		/// Method GetMemberState()
		/// </summary>
		[DispId(2)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetMemberMinValue()
		/// </summary>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetMemberMaxValue()
		/// </summary>
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetAvailableMembers()
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers() ;
		
		/// <summary>
		/// Method GetAvailableSignalInterfaces()
		/// </summary>
		/// <remarks>
		/// <p>Retrieves a list of the signal interfaces that are valid for this port.This call is only valid if this instrument has a physical connection to the instrument chassis.If the transport controller is opened as local, then this call will throw an InvalidOperationException.</p>
		/// </remarks>
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComExternalEthernetSignalInterfaceList GetAvailableSignalInterfaces() ;
		
		/// <summary>
		/// Method GetAvailableSignalRates()
		/// </summary>
		/// <remarks>
		/// <p>Retrieves a list of the signal rates that are valid for this port and the currently set signal interface type.This call is only valid if this instrument has a physical connection to the instrument chassis.If the transport controller is opened as local, then this call will throw an InvalidOperationException.</p>
		/// </remarks>
		[DispId(51)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComExternalEthernetSignalRateList GetAvailableSignalRates() ;
		
		/// <summary>
		/// Method get_SignalInterface
		/// </summary>
		/// <summary>
		/// Method set_SignalInterface
		/// </summary>
		public virtual extern EExternalEthernetSignalInterface SignalInterface
		{
		    [DispId(52)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
		    [DispId(52)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set;
		}
		
		
		/// <summary>
		/// Method get_SignalRate
		/// </summary>
		/// <remarks>
		/// <p>Returns the transmit signal rate in bit/s.1: External transmit is 100 Mbit/s2: External transmit is 1 Gbit/s</p>
		/// </remarks>
		/// <summary>
		/// Method set_SignalRate
		/// </summary>
		public virtual extern EExternalEthernetSignalRate SignalRate
		{
		    [DispId(53)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
		    [DispId(53)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set;
		}
		
	}
	
	/// <summary>
	/// Interface IExternalEthernetStatisticTx wrapper class for Component 'External Ethernet Statistic Tx'.
	/// </summary>
	/// <remarks>
	/// <p>Statistics for the external ethernet transmit.</p>
	/// </remarks>
	[ComImport()]
	[Guid("C1637FD7-1010-4D1E-9065-55EBAC6CFCFC")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.S" +
		"onetSdh.Instrument8100.Interop.IExternalEthernetStatisticTxEvents\0\0")]
	public class ComExternalEthernetStatisticTxClass : IExternalEthernetStatisticTx, ComExternalEthernetStatisticTx, IBaseObjectEvents_Event, IExternalEthernetStatisticTxEvents_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		
		/// <summary>
		/// Method GetObjectState()
		/// </summary>
		[DispId(1)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState() ;
		
		/// <summary>
		/// Method GetMemberState()
		/// </summary>
		[DispId(2)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetMemberMinValue()
		/// </summary>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetMemberMaxValue()
		/// </summary>
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetAvailableMembers()
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers() ;
		
		/// <summary>
		/// Method GetAlarm()
		/// </summary>
		/// <remarks>
		/// <p>Method to retrieve an alarm component.  This method is optional (even if the statistics supports alarm retrieval) because power users may want to avoid all the overhead of getting alarms they don't need.To use this function, the AlarmRetrievalType parameter should be set to the appropriate alarm type.The return value is a new Alarm component containing the alarm retrieved by the option.The caller is responsible for freeing the returned object.  Note that the framework does not manage the lifetime of this alarm.</p>
		/// </remarks>
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComAlarm GetAlarm([In()] EExternalEthernetAlarmTypeTx AlarmType) ;
	}
	
	/// <summary>
	/// Interface IExternalEthernetStatisticRx wrapper class for Component 'External Ethernet Statistic Rx'.
	/// </summary>
	/// <remarks>
	/// <p>Statistics for the external ethernet receive.</p>
	/// </remarks>
	[ComImport()]
	[Guid("C5985E32-4C2F-4051-BE8E-19979715683E")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.S" +
		"onetSdh.Instrument8100.Interop.IExternalEthernetStatisticRxEvents\0\0")]
	public class ComExternalEthernetStatisticRxClass : IExternalEthernetStatisticRx, ComExternalEthernetStatisticRx, IBaseObjectEvents_Event, IExternalEthernetStatisticRxEvents_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		
		/// <summary>
		/// Method GetObjectState()
		/// </summary>
		[DispId(1)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState() ;
		
		/// <summary>
		/// Method GetMemberState()
		/// </summary>
		[DispId(2)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetMemberMinValue()
		/// </summary>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetMemberMaxValue()
		/// </summary>
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
		
		/// <summary>
		/// Method GetAvailableMembers()
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers() ;
		
		/// <summary>
		/// Method GetAlarm()
		/// </summary>
		/// <remarks>
		/// <p>Method to retrieve an alarm component.  This method is optional (even if the statistics supports alarm retrieval) because power users may want to avoid all the overhead of getting alarms they don't need.To use this function, the AlarmRetrievalType parameter should be set to the appropriate alarm type.The return value is a new Alarm component containing the alarm retrieved by the option.The caller is responsible for freeing the returned object.  Note that the framework does not manage the lifetime of this alarm.</p>
		/// </remarks>
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComAlarm GetAlarm([In()] EExternalEthernetAlarmTypeRx AlarmType) ;
	}
}
