using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
#if(!ROBOT)
#endif

namespace Ralsanex.Protocol.Wis.Instrument
{
  /// <summary>
  /// Implementation of the interface IWisStatisticRx
  /// </summary>
  public class WisStatisticRx
    : BaseObject
    , IWisStatisticRx
  {
    private readonly IWisStatisticRx comObject;

    #region Constructor
    internal WisStatisticRx(object comObject) : base((IBaseObject) (IWisStatisticRx) comObject) { this.comObject = (IWisStatisticRx) comObject; }
    internal WisStatisticRx(IWisStatisticRx comObject) : base(comObject) { this.comObject = comObject; }
    #endregion

    #region Static GetInstance
    public static WisStatisticRx GetInstance(IInterfaceFactoryProvider factoryProvider)
    {
      WisStatisticRx retVal = factoryProvider.InterfaceFactory.GetWisStatisticRx() as WisStatisticRx;
      return WrapBaseObjectInEventProxy<WisStatisticRx>(
        retVal,
        factoryProvider.InterfaceFactory.Instrument
        );
    }
    #endregion

    #region Methods
    public ComAlarm GetAlarm(EWisAlarmType wisAlarmType)
    {
      return new Alarm(comObject.GetAlarm(wisAlarmType));
    }

    public ComError GetError(EWisErrorType wisErrorType)
    {
      return new Error(comObject.GetError(wisErrorType));
    }

    public string GetTrace(EWisTraceId wisTraceId)
    {
      return comObject.GetTrace(wisTraceId);
    }

    public string GetTraceBase64(EWisTraceId wisTraceId)
    {
      return comObject.GetTraceBase64(wisTraceId);
    }
    #endregion

    #region properties
    /// <summary>
    /// Property: LinkStatus.
    /// </summary>
    public bool LinkStatus
    {
      get
      {
        return comObject.LinkStatus;
      }
    }
    #endregion
  }
}
