using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
	/// <summary///
	/// 	C#.NET Façade implementation of Protocol IEthernetPortConfiguration.
	/// </summary///
	public class EthernetPortConfiguration: BaseConfiguration, IEthernetPortConfiguration
	{
		/// <summary///
		/// 	Wrapped COM object.
		/// </summary///
		private readonly IEthernetPortConfiguration m_comObject;

		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="comObject"////Object provenant de l'instrument.</param///
		internal EthernetPortConfiguration(object comObject)
			:base(comObject)
		{
			// The base constructor receives the raw object and the cast to
			// IEthernetPortConfiguration happens only here, so a wrong type fails at this line.
			m_comObject = (IEthernetPortConfiguration) comObject;
		}


		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="comObject"////Object provenant de l'instrument.</param///
		internal EthernetPortConfiguration(IEthernetPortConfiguration comObject)
			:base(comObject)
		{
			// This constructor takes the already-typed COM interface, so no cast is needed.
			m_comObject = comObject;
		}

		/// <summary>
		/// This creator is shared by all path lookups and builds EthernetPortConfiguration wrappers
		/// for GetInterfaceInstance.
		/// </summary>
		private static IBaseObjectCreatable m_baseObjectCreatable = new EthernetPortConfigurationCreator();

		/// <summary///
		/// 	GetInstanceWithPath method.
		/// </summary///
		/// <param name="instrument"////Instrument.</param///
		/// <param name="path"////Path to the object.</param///
		/// <returns>IEthernetPortConfiguration interface.</returns>
		public static IEthernetPortConfiguration GetInstanceWithPath(ProtocolInstrument instrument, string path)
		{
			// If the instrument returns a different type, "as" yields null and that null is handed
			// to the proxy wrapper.
			EthernetPortConfiguration ethernetPortConfiguration = instrument.GetInterfaceInstance(path, m_baseObjectCreatable) as EthernetPortConfiguration;
			return BaseObject.WrapBaseObjectInEventProxy<EthernetPortConfiguration>(ethernetPortConfiguration, instrument);
		}

		/// <summary///
		/// 	GetInstanceWithPathAndRegister method.
		/// </summary///
		/// <param name="instrument"////Instrument.</param///
		/// <param name="path"////Path to the object.</param///
		/// <param name="safeObjectNotification"////Object to be registered.</param///
		/// <returns>IEthernetPortConfiguration interface.</returns>
		public static IEthernetPortConfiguration GetInstanceWithPathAndRegister(ProtocolInstrument instrument, string path, ISafeObjectNotification safeObjectNotification)
		{
			// The object is obtained first and then registered, so registration always sees the
			// proxied instance.
			IEthernetPortConfiguration objectToReturn = GetInstanceWithPath(instrument, path);
			// This cast throws if the proxy does not implement IBaseObjectNotification.
			safeObjectNotification.Register((IBaseObjectNotification) objectToReturn);
			return objectToReturn;
		}

		/// <summary>
		/// Instanciation par numéro de port
		/// </summary>
		/// <param name="portNumber"></param>
		/// <param name="factoryProvider"></param>
		/// <returns></returns>
		[Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
		public static EthernetPortConfiguration GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// This forwards to the FilterPortNumber overload, which applies the port 1 rule below.
			return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
		}

		public static EthernetPortConfiguration GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			EthernetPortConfiguration ethernetPortConfiguration;
			// Only PortNumber1 uses the regular Ethernet configuration; every other port is looked
			// up as a SAT port configuration.
			if(portNumber == FilterPortNumber.PortNumber1)
			{
				ethernetPortConfiguration = factoryProvider.InterfaceFactory.GetEthernetPortConfiguration(portNumber) as EthernetPortConfiguration;
			}
			else
			{
				ethernetPortConfiguration = factoryProvider.InterfaceFactory.GetEthernetSatPortConfiguration(portNumber) as EthernetPortConfiguration;
			}
			return BaseObject.WrapBaseObjectInEventProxy<EthernetPortConfiguration>(ethernetPortConfiguration, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary///
		/// 	GetInstance method.
		/// </summary///
		/// <param name="factoryProvider"////Interface factory provider</param///
		/// <returns>IEthernetPortConfiguration interface.</returns>
		public static EthernetPortConfiguration GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// This overload filters by test number only and has no port-specific branching.
			EthernetPortConfiguration ethernetPortConfiguration = factoryProvider.InterfaceFactory.GetEthernetPortConfiguration(testNumber) as EthernetPortConfiguration;
			return BaseObject.WrapBaseObjectInEventProxy<EthernetPortConfiguration>(ethernetPortConfiguration, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary///
		/// 	GetInstance method.
		/// </summary///
		/// <param name="factoryProvider"////Interface factory provider</param///
		/// <returns>IEthernetPortConfiguration interface.</returns>
		public static EthernetPortConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			// With no filter, the factory decides which port configuration is returned.
			EthernetPortConfiguration ethernetPortConfiguration = factoryProvider.InterfaceFactory.GetEthernetPortConfiguration() as EthernetPortConfiguration;
			return BaseObject.WrapBaseObjectInEventProxy<EthernetPortConfiguration>(ethernetPortConfiguration, factoryProvider.InterfaceFactory.Instrument);
		}
		/// <summary///
		/// 	Flow control attribute.
		/// </summary///
		public EFlowControl FlowControl
		{
			get 
			{ 
				// These properties read and write straight through to the instrument and hold no
				// local state.
				return m_comObject.FlowControl;
			}
			set 
			{ 
				m_comObject.FlowControl = value;
			}
		}

		/// <summary///
		/// 	Auto negotiation status attribute.
		/// </summary///
		public bool AutoNegotiationStatus
		{
			get 
			{ 
				return m_comObject.AutoNegotiationStatus;
			}
			set 
			{ 
				m_comObject.AutoNegotiationStatus = value;
			}
		}
		/// <summary///
		/// 	Transmission rate attribute.
		/// </summary///
		public ESpeed Speed
		{
			get 
			{ 
				return m_comObject.Speed;
			}
			set 
			{ 
				m_comObject.Speed = value;
			}
		}

		/// <summary///
		/// 	Auto negotiated speed attribute.
		/// </summary///
		public ESpeed AutoSpeed
		{
			get 
			{ 
				// This value is read-only here; it can only be read, never set.
				return m_comObject.AutoSpeed;
			}
		}

		/// <summary///
		/// 	Duplex attribute.
		/// </summary///
		public EDuplex Duplex
		{
			get 
			{ 
				return m_comObject.Duplex;
			}
			set 
			{ 
				m_comObject.Duplex = value;
			}
		}

		/// <summary///
		/// 	Local clock attribute.
		/// </summary///
		public ELocalClock LocalClock
		{
			get 
			{ 
				return m_comObject.LocalClock;
			}
			set 
			{ 
				m_comObject.LocalClock = value;
			}
		}

		/// <summary///
		/// 	GetAvailableLocalClocks method.
		/// </summary///
		/// <returns>ILocalClockList interface.</returns>
		public ComLocalClockList GetAvailableLocalClocks()
		{
			// Each GetAvailable method returns a local copy of the instrument's list.
			return new LocalClockList(m_comObject.GetAvailableLocalClocks());
		}

		/// <summary///
		/// 	GetAvailableSpeeds method.
		/// </summary///
		/// <returns>ISpeedList interface.</returns>
		public ComSpeedList GetAvailableSpeeds()
		{
			return new SpeedList(m_comObject.GetAvailableSpeeds());
		}

		/// <summary///
		/// 	GetAvailableDuplexs method.
		/// </summary///
		/// <returns>IDuplexList interface.</returns>
		public ComDuplexList GetAvailableDuplexs()
		{
			return new DuplexList(m_comObject.GetAvailableDuplexs());
		}

		/// <summary///
		/// 	GetAvailableFlowControls method.
		/// </summary///
		/// <returns>IFlowControlList interface.</returns>
		public ComFlowControlList GetAvailableFlowControls()
		{
			return new FlowControlList(m_comObject.GetAvailableFlowControls());
		}
	}
}
