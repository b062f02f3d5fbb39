namespace Ralsanex.Protocol.TestManager.Instrument.Ethernet
{
  using System;
  using Ralsanex.Kernos.Instrument;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Design.Instrument;
  using Ralsanex.Protocol.Instrument.Interop;
  using DateTimes = Ralsanex.Kernos.Platform.DateTimes;

  /// <summary>
  /// SimplifiedTestConfiguration object.
  /// </summary>
  public class SimplifiedTestConfiguration : BaseObject, ISimplifiedTestConfiguration
  {
    /// <summary>
    /// COM object to which calls are made.
    /// </summary>
    private readonly ISimplifiedTestConfiguration comObject;
    /// <summary>
    /// Creator for the SimplifiedTestConfiguration.
    /// </summary>
    private static IBaseObjectCreatable m_baseObjectCreatable = new SimplifiedTestConfigurationCreator();
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="comObject">Contained COM object.
    /// </param>
    internal SimplifiedTestConfiguration(object comObject) : 
      base((ISimplifiedTestConfiguration)comObject)
    {
      // The cast throws if the object is not an ISimplifiedTestConfiguration. This constructor is
      // the one the creator below uses.
      this.comObject = (ISimplifiedTestConfiguration)comObject;
    }
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="comObject">Contained COM object.
    /// </param>
    internal SimplifiedTestConfiguration(ISimplifiedTestConfiguration comObject) : 
      base(comObject)
    {
      this.comObject = comObject;
    }
    /// <summary>
    /// Access instance by explicit path.
    /// </summary>
    public static ISimplifiedTestConfiguration GetInstanceWithPath(ProtocolInstrument instrument,
                                                                   string path)
    {
      // The shared static creator builds the wrapper when the instrument needs a new instance for
      // this path. The "as" cast gives null for any other type.
      SimplifiedTestConfiguration localInstance = instrument.GetInterfaceInstance(path, m_baseObjectCreatable) as SimplifiedTestConfiguration;
      return WrapBaseObjectInEventProxy(localInstance, instrument);
    }

    /// <summary>
    /// Access instance and register notifiable by explicit path.
    /// </summary>
    public static ISimplifiedTestConfiguration GetInstanceWithPathAndRegister(ProtocolInstrument instrument,
                                                                              string path,
                                                                              ISafeObjectNotification safeObjectNotification)
    {
        ISimplifiedTestConfiguration tmpIJ = GetInstanceWithPath(instrument, path);
        // The cast assumes the proxied instance implements IBaseObjectNotification; it throws if
        // not. Registration happens only after the instance has been wrapped.
        safeObjectNotification.Register((IBaseObjectNotification)tmpIJ);

        return tmpIJ;
    }

    /// <summary>
    /// 		   Access member instance.
    /// 		 
    /// </summary>
    public static SimplifiedTestConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider)
    {
      SimplifiedTestConfiguration localInstance =
          factoryProvider.InterfaceFactory.GetSimplifiedTestConfiguration() as SimplifiedTestConfiguration;
      return WrapBaseObjectInEventProxy(localInstance,
                                        factoryProvider.InterfaceFactory.Instrument);
    }

    /// <summary>
    /// 		   Access per Filter Type instance.
    /// 		 
    /// </summary>
    public static SimplifiedTestConfiguration GetInstance(FilterTestNumber testNumber,
                                                          IInterfaceFactoryProvider factoryProvider)
    {
      var localInstance = factoryProvider.InterfaceFactory.GetSimplifiedTestConfiguration(testNumber) as SimplifiedTestConfiguration;
      return WrapBaseObjectInEventProxy(localInstance,
                                        factoryProvider.InterfaceFactory.Instrument);
    }
    /// <summary>
    /// Application type passed straight through to the COM object.
    /// </summary>
    public EApplicationType ApplicationType
    {
      get
      {
        return this.comObject.ApplicationType;
      }
      set
      {
        this.comObject.ApplicationType = value;
      }
    }
    /// <summary>
    /// 		   Get the available application types.
    /// 		 
    /// </summary>
    public ComApplicationTypeList GetAvailableApplicationTypes()
    {
      // Each returned list is a local copy, so later instrument changes do not show up in it.
      return new Ralsanex.Protocol.TestCaseHandler.Instrument.ApplicationTypeList(this.comObject.GetAvailableApplicationTypes());
    }
    /// <summary>
    /// 		   Get the available network port identifiers.
    /// 		 
    /// </summary>
    public ComPortIdList GetAvailablePortIds()
    {
      return new Ralsanex.Protocol.TestCaseHandler.Instrument.PortIdList(this.comObject.GetAvailablePortIds());
    }
    /// <summary>
    /// 		   Get the available network port types.
    /// 		 
    /// </summary>
    public ComPortTypeList GetAvailablePortTypes(EPortId portId)
    {
      // The port id chooses which port's types are listed. PortTypeList comes from the usings of
      // this file, unlike the fully qualified lists.
      return new PortTypeList(this.comObject.GetAvailablePortTypes(portId));
    }
    /// <summary>
    /// 		   Get the available network interface types.
    /// 		 
    /// </summary>
    public ComInterfaceTypeList GetAvailableInterfaceTypes(EPortId portId)
    {
      return new InterfaceTypeList(this.comObject.GetAvailableInterfaceTypes(portId));
    }
    /// <summary>
    /// 		   Get the available topologies.
    /// 		 
    /// </summary>
    public ComTopologyList GetAvailableTopologies()
    {
      return new Ralsanex.Protocol.TestCaseHandler.Instrument.TopologyList(this.comObject.GetAvailableTopologies());
    }
    /// <summary>
    /// 		   Get the port type.
    /// 		 
    /// </summary>
    public EPortType GetPortType(EPortId portId)
    {
      return this.comObject.GetPortType(portId);
    }
    /// <summary>
    /// 		   Set the port type.
    /// 		 
    /// </summary>
    public void SetPortType(EPortId portId, EPortType portType)
    {
      // Port type is set per port id; GetAvailablePortTypes lists the types for that port.
      this.comObject.SetPortType(portId, portType);
    }
    /// <summary>
    /// 		   Get the interface type.
    /// 		 
    /// </summary>
    public EInterfaceType GetInterfaceType(EPortId portId)
    {
      return this.comObject.GetInterfaceType(portId);
    }
    /// <summary>
    /// 		   Set the interface type.
    /// 		 
    /// </summary>
    public void SetInterfaceType(EPortId portId, EInterfaceType interfaceType)
    {
      this.comObject.SetInterfaceType(portId, interfaceType);
    }
    /// <summary>
    /// Topology pass-through; GetAvailableTopologies lists the valid values.
    /// </summary>
    public ETopology Topology
    {
      get
      {
        return this.comObject.Topology;
      }
      set
      {
        this.comObject.Topology = value;
      }
    }
    /// <summary>
    /// Port id used by this configuration.
    /// </summary>
    public EPortId PortId
    {
      get
      {
        return this.comObject.PortId;
      }
      set
      {
        this.comObject.PortId = value;
      }
    }
    /// <summary>
    /// Protocol type pass-through; GetAvailableProtocolTypes lists the values.
    /// </summary>
    public EProtocolType ProtocolType
    {
      get
      {
        return this.comObject.ProtocolType;
      }
      set
      {
        this.comObject.ProtocolType = value;
      }
    }
    /// <summary>
    /// 		   Get the available protocol types.
    /// 		 
    /// </summary>
    public ComProtocolTypeList GetAvailableProtocolTypes()
    {
      return new Ralsanex.Protocol.TestCaseHandler.Instrument.ProtocolTypeList(this.comObject.GetAvailableProtocolTypes());
    }
    /// <summary>
    /// Clock mode pass-through; GetAvailableClockModes lists the values.
    /// </summary>
    public EClockMode ClockMode
    {
      get
      {
        return this.comObject.ClockMode;
      }
      set
      {
        this.comObject.ClockMode = value;
      }
    }
    /// <summary>
    /// Through mode setting; GetThroughModeAvailability reports whether the mode can be used.
    /// </summary>
    public bool ThroughModeStatus
    {
      get
      {
        return this.comObject.ThroughModeStatus;
      }
      set
      {
        this.comObject.ThroughModeStatus = value;
      }
    }
    /// <summary>
    /// 		   Get the available clock modes.
    /// 		 
    /// </summary>
    public ComClockModeList GetAvailableClockModes()
    {
      return new Ralsanex.Protocol.TestCaseHandler.Instrument.ClockModeList(this.comObject.GetAvailableClockModes());
    }
    /// <summary>
    /// 		   Get the availability of Cable Test",
    /// 		 
    /// </summary>
    public bool GetCableTestAvailability()
    {
      return this.comObject.GetCableTestAvailability();
    }
    /// <summary>
    /// 		   Get the availability of ACTERNA Ethernet SAM",
    /// 		 
    /// </summary>
    public bool GetEtherSamAvailability()
    {
      return this.comObject.GetEtherSamAvailability();
    }
    /// <summary>
    /// 		   Get the availability of Through Mode",
    /// 		 
    /// </summary>
    public bool GetThroughModeAvailability()
    {
      return this.comObject.GetThroughModeAvailability();
    }
    /// <summary>
    /// 		   Get the availability of Smart LoopBack",
    /// 		 
    /// </summary>
    public bool GetSmartLoopBackAvailability()
    {
      return this.comObject.GetSmartLoopBackAvailability();
    }
    /// <summary>
    /// 		   Get the availability of Traffic Generator",
    /// 		 
    /// </summary>
    public bool GetTrafficGenTestAvailability()
    {
      return this.comObject.GetTrafficGenTestAvailability();
    }
    /// <summary>
    /// 		   Get the available loopback modes.
    /// 		 
    /// </summary>
    public ComLoopbackModeList GetAvailableLoopbackModes()
    {
      // Unlike the other list getters, this returns the COM list itself rather than a local copy,
      // so it stays tied to the COM object.
      return this.comObject.GetAvailableLoopbackModes();
    }
    /// <summary>
    /// Loopback mode pass-through; GetAvailableLoopbackModes lists the values.
    /// </summary>
    public ELoopbackMode LoopbackMode {
      get
      {
        return this.comObject.LoopbackMode;
      }
      set
      {
        this.comObject.LoopbackMode = value;
      }
    }
    /// <summary>
    /// 		   Retrieve the status of in physical layer L1 module, is the user can use 850GL rate or not ",
    /// 		 
    /// </summary>
    public bool GetModule850GLStatus()
    {
      return comObject.GetModule850GLStatus();
    }
  }
  /// <summary>
  /// Creator for the SimplifiedTestConfiguration.
  /// </summary>
  public class SimplifiedTestConfigurationCreator : IBaseObjectCreatable
  {
    /// <summary>
    /// Create method.
    /// </summary>
    public IBaseObject Create(object comObject)
    {
      // The creator uses the object-typed constructor, so a COM object of the wrong type fails in
      // the cast there.
      return new SimplifiedTestConfiguration(comObject);
    }
    /// <summary>
    /// GetWrapper method.
    /// </summary>
    public Type GetWrapperType()
    {
      // Reports the wrapper type this creator produces.
      return typeof(SimplifiedTestConfiguration);
    }
  }
}
