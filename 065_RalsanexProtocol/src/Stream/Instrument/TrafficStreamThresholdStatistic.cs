using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
  /// <summary>
  /// This class provides the container created for each stream related to the instrument interface for the TrafficStreamThresholdStatistic.
  /// </summary>
  public class TrafficStreamThresholdStatistic : Ralsanex.Protocol.ExpertMode.Instrument.BaseThresholdStatistic, ITrafficStreamThresholdStatistic
  {
    private readonly ITrafficStreamThresholdStatistic comObject;

    /// <summary>
    /// The object overload casts on construction, so an object that does not implement the
    /// interface throws InvalidCastException here.
    /// </summary>
    internal TrafficStreamThresholdStatistic(object comObject) : base(comObject)
    {
      this.comObject = (ITrafficStreamThresholdStatistic)comObject;
    }

    /// <summary>
    /// This constructor creates a elvoVexTrafficStreamThresholdStatistic instance from an Interop ITrafficStreamThresholdStatistic instance.
    /// </summary>
    /// <param name="comObject">An Interop ITrafficStreamThresholdStatistic instance.</param>
    public TrafficStreamThresholdStatistic(ITrafficStreamThresholdStatistic comObject) : base(comObject)
    {
      this.comObject = comObject;
    }

    /// <summary>
    /// This method returns an instance of the object
    /// </summary>
    /// <param name="portNumber">this instance defines the port number of the object required to be returned.</param>
    /// <param name="streamNumber">this instance defines the stream number of the object required to be returned.</param>
    /// <param name="factoryProvider">this instance defines ths system converter to the C# representation of the Com interface.</param>
    /// <returns>Returns the constructed instance of the TrafficStreamThresholdStatistic C# object.</returns>
    public static TrafficStreamThresholdStatistic GetInstance(Design.Instrument.FilterPortNumber portNumber, Design.Instrument.FilterStreamNumber streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
    {
      // The `as` cast yields null when the factory returns a different type, and that null is
      // passed on to the proxy wrapper.
      TrafficStreamThresholdStatistic tmp = factoryProvider.InterfaceFactory.GetTrafficStreamThresholdStatistic(portNumber, streamNumber) as TrafficStreamThresholdStatistic;
      // The result is wrapped in an event proxy tied to the factory's instrument, so callers get
      // the proxy and not the raw wrapper.
      return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamThresholdStatistic>(tmp, factoryProvider.InterfaceFactory.Instrument);
    }

    /// <summary>
    /// This method returns an instance of the object
    /// </summary>
    /// <param name="streamNumber">this instance defines the stream number of the object required to be returned.</param>
    /// <param name="factoryProvider">this instance defines ths system converter to the C# representation of the Com interface.</param>
    /// <returns>Returns the constructed instance of the TrafficStreamThresholdStatistic C# object.</returns>
    public static TrafficStreamThresholdStatistic GetInstance(Design.Instrument.FilterStreamNumber streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
    {
      // This is the same lookup and proxy wrapping, keyed by stream only.
      TrafficStreamThresholdStatistic tmp = factoryProvider.InterfaceFactory.GetTrafficStreamThresholdStatistic(streamNumber) as TrafficStreamThresholdStatistic;
      return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamThresholdStatistic>(tmp, factoryProvider.InterfaceFactory.Instrument);
    }

    /// <summary>
    /// This method returns an instance of the object
    /// </summary>
    /// <param name="testNumber">this instance defines the test number of the object required to be returned.</param>
    /// <param name="factoryProvider">this instance defines ths system converter to the C# representation of the Com interface.</param>
    /// <returns>Returns the constructed instance of the TrafficStreamThresholdStatistic C# object.</returns>
    public static TrafficStreamThresholdStatistic GetInstance(Design.Instrument.FilterTestNumber testNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
    {
      // This is the same lookup and proxy wrapping, keyed by test number.
      TrafficStreamThresholdStatistic tmp = factoryProvider.InterfaceFactory.GetTrafficStreamThresholdStatistic(testNumber) as TrafficStreamThresholdStatistic;
      return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamThresholdStatistic>(tmp, factoryProvider.InterfaceFactory.Instrument);
    }

    /// <summary>
    /// This method returns an instance of the object
    /// </summary>
    /// <param name="testNumber">this instance defines the test number of the object required to be returned.</param>
    /// <param name="streamNumber">this instance defines the stream number of the object required to be returned.</param>
    /// <param name="factoryProvider">this instance defines ths system converter to the C# representation of the Com interface.</param>
    /// <returns>Returns the constructed instance of the TrafficStreamThresholdStatistic C# object.</returns>
    public static TrafficStreamThresholdStatistic GetInstance(Design.Instrument.FilterTestNumber testNumber, Design.Instrument.FilterStreamNumber streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
    {
      // This is the same lookup and proxy wrapping, keyed by test and stream number.
      TrafficStreamThresholdStatistic tmp = factoryProvider.InterfaceFactory.GetTrafficStreamThresholdStatistic(testNumber, streamNumber) as TrafficStreamThresholdStatistic;
      return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamThresholdStatistic>(tmp, factoryProvider.InterfaceFactory.Instrument);
    }

    /// <summary>
    /// This method returns an instance of the object
    /// </summary>
    /// <param name="portNumber">this instance defines the port number of the object required to be returned.</param>
    /// <param name="serviceNumber">this instance defines the service number of the object required to be returned.</param>
    /// <param name="factoryProvider">this instance defines ths system converter to the C# representation of the Com interface.</param>
    /// <returns>Returns the constructed instance of the TrafficStreamThresholdStatistic C# object.</returns>
    public static TrafficStreamThresholdStatistic GetInstance(Design.Instrument.FilterPortNumber portNumber, Design.Instrument.FilterServiceNumber serviceNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
    {
      // This is the same lookup and proxy wrapping, keyed by port and service number.
      TrafficStreamThresholdStatistic tmp = factoryProvider.InterfaceFactory.GetTrafficStreamThresholdStatistic(portNumber, serviceNumber) as TrafficStreamThresholdStatistic;
      return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamThresholdStatistic>(tmp, factoryProvider.InterfaceFactory.Instrument);
    }

    #region ITrafficStreamThresholdStatistic Members

    /// <summary>
    /// This property stores the Stream number
    /// </summary>
    public uint StreamId
    {
      // Every property reads live from the COM object on each access. Values are not cached and
      // can change between reads.
      get { return comObject.StreamId; }
    }

    /// <summary>
    /// This property stores the Stream verdict
    /// </summary>
    public bool StreamVerdict
    {
      // Each measured value has a matching verdict flag that is read separately. The two are not
      // read atomically together.
      get { return comObject.StreamVerdict; }
    }

    /// <summary>
    /// This property stores the Frame loss percentage value
    /// </summary>
    public double FrameLossPercentage
    {
      get { return comObject.FrameLossPercentage; }
    }

    /// <summary>
    /// This property stores the Frame loss percentage verdict value
    /// </summary>
    public bool FrameLossPercentageVerdict
    {
      get { return comObject.FrameLossPercentageVerdict; }
    }

    /// <summary>
    /// This property stores the Maximum jitter value
    /// </summary>
    public double MaximumJitter
    {
      get { return comObject.MaximumJitter; }
    }

    /// <summary>
    /// This property stores the Maximum jitter verdict value
    /// </summary>
    public bool MaximumJitterVerdict
    {
      get { return comObject.MaximumJitterVerdict; }
    }

    /// <summary>
    /// This property stores the Maximum latency value
    /// </summary>
    public double MaximumLatency
    {
      get { return comObject.MaximumLatency; }
    }

    /// <summary>
    /// This property stores the Maximum latency verdict value
    /// </summary>
    public bool MaximumLatencyVerdict
    {
      get { return comObject.MaximumLatencyVerdict; }
    }

    /// <summary>
    /// This property stores the Maximum throughput value
    /// </summary>
    public double MaximumThroughput
    {
      get { return comObject.MaximumThroughput; }
    }

    /// <summary>
    /// This property stores the Maximum throughput verdict value
    /// </summary>
    public bool MaximumThroughputVerdict
    {
      get { return comObject.MaximumThroughputVerdict; }
    }

    /// <summary>
    /// This property stores the Average throughput value
    /// </summary>
    public double AverageThroughput
    {
      get { return comObject.AverageThroughput; }
    }

    /// <summary>
    /// This property stores the Average throughput verdict value
    /// </summary>
    public bool AverageThroughputVerdict
    {
      get { return comObject.AverageThroughputVerdict; }
    }

    #endregion
  }
}
