using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
	/// <summary>
	/// Summary description for EthernetPortStatistic.
	/// </summary>
	public class EthernetPortStatistic : BaseObject, IEthernetPortStatistic
	{
		/// <summary>
		/// The COM object instance
		/// </summary>
		private readonly IEthernetPortStatistic comObject;

		/// <summary>
		/// Creator. 
		/// </summary>
		/// <param name="comObject">The COM object associated with this instance.</param>
		internal EthernetPortStatistic( object comObject )
			: base ( (IEthernetPortStatistic) comObject )
		{
			// The base constructor has already cast the object; if the object is the wrong type,
			// that cast throws first.
			this.comObject = (IEthernetPortStatistic) comObject;
		}

		/// <summary>
		/// Creator. 
		/// This is just a convenience function.
		/// </summary>
		/// <param name="comObject">The COM object associated with this instance.</param>
		internal EthernetPortStatistic( IEthernetPortStatistic comObject )
			: base ( comObject )
		{
			this.comObject = comObject;
		}

        /// <summary>
        /// One creator instance is shared by all path lookups and holds no state.
        /// </summary>
        private static IBaseObjectCreatable m_baseObjectCreatable = new EthernetPortStatisticCreator();

        public static IEthernetPortStatistic GetInstanceWithPath(ProtocolInstrument instrument, string path)
        {
            // The "as" cast yields null if the object found at the path is of some other wrapper
            // type.
            EthernetPortStatistic obj = instrument.GetInterfaceInstance(path, m_baseObjectCreatable) as EthernetPortStatistic;
            return WrapBaseObjectInEventProxy(obj, instrument);
        }
        public static IEthernetPortStatistic GetInstanceWithPathAndRegister(ProtocolInstrument instrument, string path, ISafeObjectNotification safeObjectNotification)
        {
            // Registration happens after wrapping, so the notification holds the proxied object.
            IEthernetPortStatistic ethernetPortStatistic = GetInstanceWithPath( instrument, path );
            // The cast throws if the proxied object does not implement IBaseObjectNotification.
            safeObjectNotification.Register( (IBaseObjectNotification) ethernetPortStatistic );
            return ethernetPortStatistic;
        }

		/// <summary>
		/// Wrapper API file method. create an instance of this object with this method.
		/// Note that in the case of GetEthernetPortStatistic, the portNumber does not connect to
		/// a physical port - it simply returns the object to indicate which port::stat object is being worked with.
		/// </summary>
		/// <param name="portNumber">The port number of the object. Must be PortNumber1 for protocol applications.</param>
		/// <param name="factoryProvider">The IInterfaceFactoryProvider to use for object creation.</param>
		[System.Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static EthernetPortStatistic GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
        {
			// Forwards to the typed overload; the port picks a statistic object, not a physical
			// port.
			return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

		/// <summary>
		/// Wrapper API file method. create an instance of this object with this method.
		/// Note that in the case of GetEthernetPortStatistic, the portNumber does not connect to
		/// a physical port - it simply returns the object to indicate which port::stat object is being worked with.
		/// </summary>
		/// <param name="portNumber">The port number of the object. Must be PortNumber1 for protocol applications.</param>
		/// <param name="factoryProvider">The IInterfaceFactoryProvider to use for object creation.</param>
        public static EthernetPortStatistic GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            EthernetPortStatistic obj = factoryProvider.InterfaceFactory.
                GetEthernetPortStatistic(portNumber) as EthernetPortStatistic;

            // Sets up an EventProxy for the object.
            return WrapBaseObjectInEventProxy(obj, factoryProvider.InterfaceFactory.Instrument);
        }

		/// <summary>
		/// Wrapper API file method. create an instance of this object with this method.
		/// Note that in the case of GetEthernetPortStatistic, the testNumber does not connect to
		/// a physical port - it simply returns the object to indicate which port::stat object is being worked with.
		/// </summary>
		/// <param name="testNumber">The test number of the object. Must be TestNumber1 for protocol applications.</param>
		/// <param name="factoryProvider">The IInterfaceFactoryProvider to use for object creation.</param>
		public static EthernetPortStatistic GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            EthernetPortStatistic obj = factoryProvider.InterfaceFactory.
                GetEthernetPortStatistic(testNumber) as EthernetPortStatistic;

            // Sets up an EventProxy for the object.
            return WrapBaseObjectInEventProxy(obj, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Wrapper API file method. create an instance of this object with this method.
        /// Note that in the case of GetEthernetPortStatistic, the test number does not connect to
        /// a physical port - it simply returns the object to indicate which port::stat object is being worked with.
        /// Since the test number is not being specified, this instance of the class will be
        /// associated with TestNumber 1, which is not applicable for V3 Simplified Platform.
        /// For those applications (RFC 2544 and Ethernet BERT) it is assumed the port doesnt
        /// need to be specified when viewing Statistics.
        /// </summary>
        /// <param name="factoryProvider">The IInterfaceFactoryProvider to use for object creation.</param>
        public static EthernetPortStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // With no number given the factory uses its default object; per the summary that is
            // TestNumber 1.
            EthernetPortStatistic obj = factoryProvider.InterfaceFactory.
                GetEthernetPortStatistic() as EthernetPortStatistic;

            // Sets up an EventProxy for the object.
            return WrapBaseObjectInEventProxy(obj, factoryProvider.InterfaceFactory.Instrument);
        }

		#region the following methods are only  for graphical view to display frame size data
		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public EAutoNegotiationState AutoNegotiationState
		{
			get
			{
				return comObject.AutoNegotiationState;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public EAutonegFaultType AutonegFaultType
		{
			get
			{
				return comObject.AutonegFaultType;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public EFlowControl FlowControl
		{
			get
			{
				return comObject.FlowControl;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public ESpeed Speed
		{
			get
			{
				return comObject.Speed;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public ELocalClock LocalClock
		{
			get
			{
				return comObject.LocalClock;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public EDuplex Duplex
		{
			get
			{
				return comObject.Duplex;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public bool LinkPartnerCapability10BaseTHalfDuplex
		{
			get
			{
				return comObject.LinkPartnerCapability10BaseTHalfDuplex;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public bool LinkPartnerCapability10BaseTFullDuplex
		{
			get
			{
				return comObject.LinkPartnerCapability10BaseTFullDuplex;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public bool LinkPartnerCapability100BaseTxHalfDuplex
		{
			get
			{
				return comObject.LinkPartnerCapability100BaseTxHalfDuplex;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public bool LinkPartnerCapability100BaseTxFullDuplex
		{
			get
			{
				return comObject.LinkPartnerCapability100BaseTxFullDuplex;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public bool LinkPartnerCapability1000BaseTFullDuplex
		{
			get
			{
				return comObject.LinkPartnerCapability1000BaseTFullDuplex;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public bool LinkPartnerCapability1000BaseTHalfDuplex
		{
			get
			{
				return comObject.LinkPartnerCapability1000BaseTHalfDuplex;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public bool LinkPartnerCapability1000BaseXFullDuplex
		{
			get
			{
				return comObject.LinkPartnerCapability1000BaseXFullDuplex;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public bool LinkPartnerCapability1000BaseXHalfDuplex
		{
			get
			{
				return comObject.LinkPartnerCapability1000BaseXHalfDuplex;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public bool LinkPartnerCapabilitySymmetricPause
		{
			get
			{
				return comObject.LinkPartnerCapabilitySymmetricPause;
			}
		}

		/// <summary>
		/// Wrapper API file property.
		/// </summary>
		public bool LinkPartnerCapabilityAsymmetricPause
		{
			get
			{
				return comObject.LinkPartnerCapabilityAsymmetricPause;
			}
		}
		#endregion
	}

    /// <summary>
    /// Lets GetInterfaceInstance build an EthernetPortStatistic from a raw COM object without
    /// knowing the type.
    /// </summary>
    public class EthernetPortStatisticCreator : IBaseObjectCreatable
    {
        #region IBaseObjectCreatable Members

        public IBaseObject Create(object comObject)
        {
            // Goes through the object constructor, whose cast throws on the wrong COM type.
            return new EthernetPortStatistic(comObject);
        }

        public System.Type GetWrapperType()
        {
            return typeof(EthernetPortStatistic);
        }

        #endregion
    }
}
