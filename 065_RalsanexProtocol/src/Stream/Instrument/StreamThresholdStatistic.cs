using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.ExpertMode.Instrument;
#if(!ROBOT)
#endif

namespace Ralsanex.Protocol.Stream.Instrument
{
  /// <summary>
  /// Implementation of the interface IStreamThresholdStatistic
  /// </summary>
  public class StreamThresholdStatistic : BaseThresholdStatistic, IStreamThresholdStatistic
  {
    private readonly IStreamThresholdStatistic comObject;

    #region Constructor
    internal StreamThresholdStatistic(object comObject)
      : base(comObject)
    {
      this.comObject = (IStreamThresholdStatistic) comObject;
    }
    
    public StreamThresholdStatistic(IStreamThresholdStatistic comObject)
      : base((IBaseThresholdStatistic) comObject)
    {
      this.comObject = comObject;
    }
    #endregion
    
    #region Static GetInstance
    public static StreamThresholdStatistic GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
    {
      StreamThresholdStatistic retVal = factoryProvider
        .InterfaceFactory
        .GetStreamThresholdStatistic(portNumber, streamNumber) as StreamThresholdStatistic;
      return WrapBaseObjectInEventProxy<StreamThresholdStatistic>(
        retVal,
        factoryProvider
        .InterfaceFactory
        .Instrument
        );
    }
    
    public static StreamThresholdStatistic GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
    {
      StreamThresholdStatistic retVal = factoryProvider
        .InterfaceFactory
        .GetStreamThresholdStatistic(streamNumber) as StreamThresholdStatistic;
      return WrapBaseObjectInEventProxy<StreamThresholdStatistic>(
        retVal,
        factoryProvider
        .InterfaceFactory
        .Instrument
        );
    }
    
    public static StreamThresholdStatistic GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
    {
      StreamThresholdStatistic retVal = factoryProvider
        .InterfaceFactory
        .GetStreamThresholdStatistic(testNumber) as StreamThresholdStatistic;
      return WrapBaseObjectInEventProxy<StreamThresholdStatistic>(
        retVal,
        factoryProvider
        .InterfaceFactory
        .Instrument
        );
    }
    
    public static StreamThresholdStatistic GetInstance(FilterTestNumber testNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
    {
      StreamThresholdStatistic retVal = factoryProvider
        .InterfaceFactory
        .GetStreamThresholdStatistic(testNumber, streamNumber) as StreamThresholdStatistic;
      return WrapBaseObjectInEventProxy<StreamThresholdStatistic>(
        retVal,
        factoryProvider
        .InterfaceFactory
        .Instrument
        );
    }
    #endregion
  }
}
