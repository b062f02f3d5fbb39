using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
  /// <summary>
  /// This class provides the container created for each stream related to the instrument interface for the TrafficStreamMacInjection.
  /// </summary>
  public class TrafficStreamMacInjection : MacOverhead, ITrafficStreamMacInjection
  {
    private readonly ITrafficStreamMacInjection comObject;

    /// <summary>
    /// The object overload casts on construction, so an object that does not implement the
    /// interface throws InvalidCastException here.
    /// </summary>
    internal TrafficStreamMacInjection(object comObject)
      : base(comObject)
    {
      this.comObject = (ITrafficStreamMacInjection)comObject;
    }
    
    internal TrafficStreamMacInjection(ITrafficStreamMacInjection comObject)
      : base(comObject)
    {
      this.comObject = comObject;
    }

    /// <summary>
    /// This static method gets an instance of TrafficStreamMacInjection.
    /// </summary>
    /// <param name="portNumber">The logical port number.</param>
    /// <param name="streamNumber">The logical stream number for which are we asking for an instance of the interface.</param>
    /// <param name="factoryProvider">This argument will contain an instance that will define the creation of new instances of 
    /// objects containing the Interop objects wrapped by the C# standard class library defined in elvoVex.  The consumer shall 
    /// contain the IInterfaceFactoryProvider to be able to get to an instance of IInterfaceFactory, used to build the object
    /// types of the interfaces, given a path.</param>
    /// <returns>Returns the constructed instance of the Interop Object.</returns>
    [Obsolete("Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
    public static TrafficStreamMacInjection GetInstance(uint portNumber, uint streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
    {
      // This wraps the raw numbers in filter objects and forwards to the typed overload, so
      // behaviour is identical.
      return GetInstance(new Design.Instrument.FilterPortNumber(portNumber), new Design.Instrument.FilterStreamNumber(streamNumber), factoryProvider);
    }

    /// <summary>
    /// This static method gets an instance of TrafficStreamMacInjection.
    /// </summary>
    /// <param name="streamNumber">The logical stream number for which are we asking for an instance of the interface.</param>
    /// <param name="factoryProvider">This argument will contain an instance that will define the creation of new instances of 
    /// objects containing the Interop objects wrapped by the C# standard class library defined in elvoVex.  The consumer shall 
    /// contain the IInterfaceFactoryProvider to be able to get to an instance of IInterfaceFactory, used to build the object
    /// types of the interfaces, given a path.</param>
    /// <returns>Returns the constructed instance of the Interop Object.</returns>
    [Obsolete("Should use GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
    public static TrafficStreamMacInjection GetInstance(uint streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
    {
			// This wraps the raw stream number and forwards to the typed overload.
			return GetInstance(new Design.Instrument.FilterStreamNumber(streamNumber), factoryProvider);
    }

    /// <summary>
    /// This static method gets an instance of TrafficStreamMacInjection.
    /// </summary>
    /// <param name="portNumber">The logical port number.</param>
    /// <param name="streamNumber">The logical stream number for which are we asking for an instance of the interface.</param>
    /// <param name="factoryProvider">This argument will contain an instance that will define the creation of new instances of 
    /// objects containing the Interop objects wrapped by the C# standard class library defined in elvoVex.  The consumer shall 
    /// contain the IInterfaceFactoryProvider to be able to get to an instance of IInterfaceFactory, used to build the object
    /// types of the interfaces, given a path.</param>
    /// <returns>Returns the constructed instance of the Interop Object.</returns>
    public static TrafficStreamMacInjection GetInstance(Design.Instrument.FilterPortNumber portNumber, Design.Instrument.FilterStreamNumber streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
    {
      // The `as` cast yields null when the factory returns another type, and that null is passed
      // to the event proxy wrapper.
      TrafficStreamMacInjection tmp = factoryProvider.InterfaceFactory.GetTrafficStreamMacInjection(portNumber, streamNumber) as TrafficStreamMacInjection;
      return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamMacInjection>(tmp, factoryProvider.InterfaceFactory.Instrument);
    }

    /// <summary>
    /// This static method gets an instance of TrafficStreamMacInjection.
    /// </summary>
    /// <param name="portNumber">The logical port number.</param>
    /// <param name="serviceNumber">The logical service number for which are we asking for an instance of the interface.</param>
    /// <param name="factoryProvider">This argument will contain an instance that will define the creation of new instances of 
    /// objects containing the Interop objects wrapped by the C# standard class library defined in elvoVex.  The consumer shall 
    /// contain the IInterfaceFactoryProvider to be able to get to an instance of IInterfaceFactory, used to build the object
    /// types of the interfaces, given a path.</param>
    /// <returns>Returns the constructed instance of the Interop Object.</returns>
    public static TrafficStreamMacInjection GetInstance(Design.Instrument.FilterPortNumber portNumber, Design.Instrument.FilterServiceNumber serviceNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
    {
      // A port and service number pair uses the factory's separate GetSatTrafficStreamMacInjection
      // lookup, not the stream lookup.
      TrafficStreamMacInjection tmp = factoryProvider.InterfaceFactory.GetSatTrafficStreamMacInjection(portNumber, serviceNumber) as TrafficStreamMacInjection;
      return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamMacInjection>(tmp, factoryProvider.InterfaceFactory.Instrument);
    }

    /// <summary>
    /// This static method gets an instance of TrafficStreamMacInjection.
    /// </summary>
    /// <param name="testNumber">The logical test number.</param>
    /// <param name="streamNumber">The logical stream number for which are we asking for an instance of the interface.</param>
    /// <param name="factoryProvider">This argument will contain an instance that will define the creation of new instances of 
    /// objects containing the Interop objects wrapped by the C# standard class library defined in elvoVex.  The consumer shall 
    /// contain the IInterfaceFactoryProvider to be able to get to an instance of IInterfaceFactory, used to build the object
    /// types of the interfaces, given a path.</param>
    /// <returns>Returns the constructed instance of the Interop Object.</returns>
    public static TrafficStreamMacInjection GetInstance(Design.Instrument.FilterTestNumber testNumber, Design.Instrument.FilterStreamNumber streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
    {
      // This uses the same lookup and proxy wrapping, keyed by test and stream number.
      TrafficStreamMacInjection tmp = factoryProvider.InterfaceFactory.GetTrafficStreamMacInjection(testNumber, streamNumber) as TrafficStreamMacInjection;
      return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamMacInjection>(tmp, factoryProvider.InterfaceFactory.Instrument);
    }

    /// <summary>
    /// This static method gets an instance of TrafficStreamMacInjection.
    /// </summary>
    /// <param name="streamNumber">The logical stream number for which are we asking for an instance of the interface.</param>
    /// <param name="factoryProvider">This argument will contain an instance that will define the creation of new instances of 
    /// objects containing the Interop objects wrapped by the C# standard class library defined in elvoVex.  The consumer shall 
    /// contain the IInterfaceFactoryProvider to be able to get to an instance of IInterfaceFactory, used to build the object
    /// types of the interfaces, given a path.</param>
    /// <returns>Returns the constructed instance of the Interop Object.</returns>
    public static TrafficStreamMacInjection GetInstance(Design.Instrument.FilterStreamNumber streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
    {
      // This uses the same lookup and proxy wrapping, keyed by stream only.
      TrafficStreamMacInjection tmp = factoryProvider.InterfaceFactory.GetTrafficStreamMacInjection(streamNumber) as TrafficStreamMacInjection;
      return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamMacInjection>(tmp, factoryProvider.InterfaceFactory.Instrument);
    }

    /// <summary>
    /// This static method gets an instance of TrafficStreamMacInjection.
    /// </summary>
    /// <param name="testNumber">The logical test number.</param>
    /// <param name="factoryProvider">This argument will contain an instance that will define the creation of new instances of 
    /// objects containing the Interop objects wrapped by the C# standard class library defined in elvoVex.  The consumer shall 
    /// contain the IInterfaceFactoryProvider to be able to get to an instance of IInterfaceFactory, used to build the object
    /// types of the interfaces, given a path.</param>
    /// <returns>Returns the constructed instance of the Interop Object.</returns>
    public static TrafficStreamMacInjection GetInstance(Design.Instrument.FilterTestNumber testNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
    {
      // This uses the same lookup and proxy wrapping, keyed by test number.
      TrafficStreamMacInjection tmp = factoryProvider.InterfaceFactory.GetTrafficStreamMacInjection(testNumber) as TrafficStreamMacInjection;
      return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamMacInjection>(tmp, factoryProvider.InterfaceFactory.Instrument);
    }

    #region ITrafficStreamMacInjection Members

    /// <summary>
    /// Controls whether to resolve the MAC address of the destination network device.
    /// </summary>
    public bool ResolveDestinationAddressStatus
    {
      get
      {
        return comObject.ResolveDestinationAddressStatus;
      }
      set
      {
        // The setter writes straight through to the COM object with nothing kept locally, so a
        // later get reads the instrument's value.
        comObject.ResolveDestinationAddressStatus = value;
      }
    }
    #endregion
  }
}
