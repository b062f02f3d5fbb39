using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Rsc.Instrument
{
    /// <summary>
    /// Wrapper for the remote scanning (RSC) view configuration. Every member passes the call
    /// straight to the wrapped COM interface.
    /// </summary>
    public class RscViewConfiguration : BaseConfiguration, IRscViewConfiguration
    {
        #region Variable

        private readonly IRscViewConfiguration comObject;
        /// <summary>
        /// A single creator shared by all instances. GetInstanceWithPath gives it to the instrument
        /// so that the COM object found at a path gets wrapped as this type.
        /// </summary>
        private static IBaseObjectCreatable m_baseObjectCreatable = new RscViewConfigurationCreator();

        #endregion

        #region Constructor

        /// <summary>
        /// RscViewConfiguration constructor.
        /// </summary>
        /// <param name="comObject">com object containing configuration.</param>
        internal RscViewConfiguration(IRscViewConfiguration comObject) : base((IBaseConfiguration)comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// RscViewConfiguration constructor.
        /// </summary>
        /// <param name="comObject">com object containing configuration.</param>
        internal RscViewConfiguration(object comObject)
            : base(comObject)
        {
            this.comObject = (IRscViewConfiguration)comObject;
        }

        #endregion
        #region Methods



        /// <summary>
        /// Gets an instance of this instrument with a path to create.
        /// </summary>
        /// <param name="instrument">Instrument instance for the wrapped com proxy</param>
        /// <param name="path">Path where the object will be returned</param>
        /// <returns>Instance of the created object.</returns>
        public static IRscViewConfiguration GetInstanceWithPath(ProtocolInstrument instrument, string path)
        {
            // If the instrument creates some other wrapper type, the "as" cast turns it into null
            // before the wrap.
            RscViewConfiguration rscView = instrument.GetInterfaceInstance(path, m_baseObjectCreatable) as RscViewConfiguration;

            // wrap base object in this interface so that we bind to our COM proxy of RSC ViewConfiguration
            return BaseObject.WrapBaseObjectInEventProxy<RscViewConfiguration>(rscView, instrument);

        }

        /// <summary>
        /// Gets an instance of this instrument with a path to create.
        /// </summary>
        /// <param name="instrument">Instrument instance for the wrapped com proxy</param>
        /// <param name="path">Path where the object will be returned</param>
        /// <param name="safeObjectNotification">EventNotifier used to notify the object creation</param>
        /// <returns>Instance of the created object.</returns>
        public static IRscViewConfiguration GetInstanceWithPathAndRegister(ProtocolInstrument instrument, string path,
            ISafeObjectNotification safeObjectNotification)
        {
            IRscViewConfiguration rscView = GetInstanceWithPath(instrument, path);
            // The result of GetInstanceWithPath is cast to IBaseObjectNotification. If the wrapped
            // proxy does not implement that interface, this throws InvalidCastException and
            // nothing gets registered.
            safeObjectNotification.Register((IBaseObjectNotification)rscView);
            return rscView;
        }

        /// <summary>
        /// Gets an instance of this instrument with a factoryProvider.
        /// </summary>
        /// <param name="factoryProvider">provider containing the instrument.</param>
        /// <returns>Instance of the instrument.</returns>
        public static RscViewConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            RscViewConfiguration rscView = factoryProvider.InterfaceFactory.GetRscViewConfiguration() as RscViewConfiguration;

            // wrap base object in this interface so that we bind to our COM proxy of RSC ViewConfiguration
            return BaseObject.WrapBaseObjectInEventProxy<RscViewConfiguration>(rscView, factoryProvider.InterfaceFactory.Instrument);
        }


        /// <summary>
        /// Gets an instance of this instrument.
        /// </summary>
        /// <param name="rscPortNumber">port number corresponding to rsc</param>
        /// <param name="factoryProvider">factory provider</param>
        /// <returns></returns>
        [Obsolete("Should use GetInstance(FilterPortNumber rscPortNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
        public static RscViewConfiguration GetInstance(uint rscPortNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Retained overload that just wraps the raw port number in a FilterPortNumber and
            // forwards the call.
            return GetInstance(new FilterPortNumber(rscPortNumber), factoryProvider);

        }

        /// <summary>
        /// Gets an instance of this instrument.
        /// </summary>
        /// <param name="portNumber"></param>
        /// <param name="factoryProvider"></param>
        /// <returns></returns>
        public static RscViewConfiguration GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            RscViewConfiguration rscView = factoryProvider.InterfaceFactory.GetRscViewConfiguration(portNumber) as RscViewConfiguration;

            // wrap base object in this interface so that we bind to our COM proxy of RSC ViewConfiguration
            return BaseObject.WrapBaseObjectInEventProxy<RscViewConfiguration>(rscView, factoryProvider.InterfaceFactory.Instrument);
        }

        #endregion

        #region IRscViewConfiguration members

        /// <summary>
        /// Gets or sets the status of the RSC component as enabled or disabled.
        /// </summary>
        /// <returns>True when enabled, false when disabled.</returns> 
        public bool RscStatus
        {
            get { return this.comObject.RscStatus; }
            set { this.comObject.RscStatus = value; }
        }

        /// <summary>
        /// This element specifies whether the Scanning is currently running or is stopped.
        /// Note that the Scanning should be stopped when attempting to remove or add nodes. 
        /// </summary>
        public bool ScanningStatus
        {
            get { return this.comObject.ScanningStatus; }
            set { this.comObject.ScanningStatus = value; }
        }

        /// <summary>
        /// This element reports when the DTS is completeion of TDS synchronisation.
        /// </summary>
        public bool DTSSynchronizationCompleted
        {
            get { return this.comObject.DTSSynchronizationCompleted; }
            set { this.comObject.DTSSynchronizationCompleted = value; }
        }

        /// <summary>
        /// Gets or sets the status of the remote control as enabled or disabled.
        /// </summary>
        public bool RemoteStatus
        {
            get { return this.comObject.RemoteStatus; }
            set { this.comObject.RemoteStatus = value; }
        }

        /// <summary>
        /// Gets or sets a NodeID as a String
        /// </summary>
        public string NetworkIdentifier
        {
            get
            {
                return this.comObject.NetworkIdentifier;
            }
            set
            {
                this.comObject.NetworkIdentifier = value;
            }

        }

        /// <summary>
        /// This element reports the broadcast IP address destination.
        /// </summary>
        public string BroadcastDestination
        {
            get { return this.comObject.BroadcastDestination; }
            set { this.comObject.BroadcastDestination = value; }
        }

        /// <summary>
        /// This element reports the multicast IP address destination sending to all nodes.
        /// </summary>
        public string AllNodesMulticastDestination
        {
            get { return this.comObject.AllNodesMulticastDestination; }
            set { this.comObject.AllNodesMulticastDestination = value; }
        }

        /// <summary>
        /// Connect to this IP.
        /// </summary>
        /// <param name="remoteIpAddress"></param>
        public void Connect(string remoteIpAddress)
        {
            this.comObject.Connect(remoteIpAddress);
        }

        /// <summary>
        /// Connect to this IP. This will Disconnect any other instrument first.
        /// </summary>
        /// <param name="remoteIpAddress"></param>
        public void OverrideConnect(string remoteIpAddress)
        {
            this.comObject.OverrideConnect(remoteIpAddress);
        }

        /// <summary>
        /// Disconnect from this IP.
        /// </summary>
        /// <param name="remoteIpAddress"></param>
        public void Disconnect(string remoteIpAddress)
        {
            this.comObject.Disconnect(remoteIpAddress);
        }

        /// <summary>
        /// Add an IP to the unicast destinations list.
        /// </summary>
        /// <param name="unicastIp">address to add to unicast destination</param>
        public void AddToUnicastDestinations(string unicastIp)
        {
            this.comObject.AddToUnicastDestinations(unicastIp);
        }

        /// <summary>
        /// Remove an IP from the unicast destinations list.
        /// </summary>
        /// <param name="unicastIp">address to remove from unicast destination</param>
        public void RemoveFromUnicastDestinations(string unicastIp)
        {
            this.comObject.RemoveFromUnicastDestinations(unicastIp);
        }

        /// <summary>
        /// Remove all entries from the unicast destinations list.
        /// </summary>
        public void ClearUnicastDestinations()
        {
            this.comObject.ClearUnicastDestinations();
        }

        /// <summary>
        /// Return a collection of UnicastDestination.
        /// </summary>
        /// <returns>The collection.</returns>
        public ComIpv4AddressList GetUnicastDestinations()
        {
            // A new managed list is built over whatever the COM call returns each time this is
            // called. The result is not cached.
            return new Ipv4AddressList((IIpv4AddressList)this.comObject.GetUnicastDestinations());
        }

        /// <summary>
        /// Returns available unicast destinations for IPv6
        /// </summary>
        /// <returns></returns>
        public ComIpv6AddressList GetUnicastDestinationsIpv6()
        {
            return new Ipv6AddressList((IIpv6AddressList)this.comObject.GetUnicastDestinationsIpv6());
        }

        /// <summary>
        /// This element controls the instrument's remote capability with respect
        /// to line type.
        /// </summary>
        public ERemoteCapabilityType RemoteCapability
        {
            get { return this.comObject.RemoteCapability; }
            set { this.comObject.RemoteCapability = value; }
        }

        /// <summary>
        /// Return a collection of ERemoteCapabilityType.
        /// </summary>
        /// <returns>The collection.</returns>
        public ComRemoteCapabilityList GetAvailableRemoteCapability()
        {
            // The same applies here: every call builds a new RemoteCapabilityList from a fresh COM
            // result.
            return new RemoteCapabilityList(this.comObject.GetAvailableRemoteCapability());
        }

        /// <summary>
        /// This element reports the status of the DTS as operational or not operational.
        /// </summary>
        public bool DTSStatus
        {
            get { return this.comObject.DTSStatus; }
            set { this.comObject.DTSStatus = value; }
        }
        #endregion
    }

    /// <summary>
    /// Creator to wrap com proxy.
    /// </summary>
    public class RscViewConfigurationCreator : IBaseObjectCreatable
    {
        #region IBaseObjectCreatable Members

        /// <summary>
        /// Creates a RscViewConfiguration object.
        /// </summary>
        /// <param name="comObject"></param>
        /// <returns></returns>
        public IBaseObject Create(object comObject)
        {
            return new RscViewConfiguration(comObject);
        }

        /// <summary>
        /// Gets type of the base object.
        /// </summary>
        /// <returns></returns>
        public Type GetWrapperType()
        {
            return typeof(RscViewConfiguration);
        }

        #endregion
    }
}
