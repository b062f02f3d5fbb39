using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
#if(!ROBOT)
#endif

namespace Ralsanex.Protocol.Wis.Instrument
{
  /// <summary>
  /// Implementation of the interface IWisInjection
  /// </summary>
  public class WisInjection
    : BaseInjection
    , IWisInjection
  {
    private readonly IWisInjection comObject;

    #region Constructor
    internal WisInjection(object comObject) : base((IBaseInjection) (IWisInjection) comObject) { this.comObject = (IWisInjection) comObject; }
    internal WisInjection(IWisInjection comObject) : base(comObject) { this.comObject = comObject; }
    #endregion

    #region Static GetInstance
    public static WisInjection GetInstance(ProtocolInstrument instrument)
    {
      WisInjection retVal = instrument.InterfaceFactory.GetWisInjection() as WisInjection;
      return WrapBaseObjectInEventProxy<WisInjection>(
        retVal,
        instrument
        );
    }
    #endregion

#region properties
    public EWisAlarmType AlarmType
    {
      get {
        return comObject.AlarmType;
      }
      set {
        comObject.AlarmType = value;
      }
    }
#endregion

    #region Methods
    public ComAlarmTypeList GetAvailableAlarmTypes()
    {
      return new AlarmTypeList(comObject.GetAvailableAlarmTypes());
    }

    public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorGenerationMode)
    {
      return new ErrorTypeList(comObject.GetAvailableErrorTypes(errorGenerationMode));
    }

    public EWisErrorType GetErrorType(EErrorGenerationMode errorGenerationMode)
    {
      return comObject.GetErrorType(errorGenerationMode);
    }

    public void SetErrorType(EErrorGenerationMode errorGenerationMode, EWisErrorType errorType)
    {
      comObject.SetErrorType(errorGenerationMode, errorType);
    }

    public string GetTrace(EWisTraceId wisTraceId)
    {
      return comObject.GetTrace(wisTraceId);
    }

    public string GetTraceBase64(EWisTraceId wisTraceId)
    {
      return comObject.GetTraceBase64(wisTraceId);
    }

    public void SetTrace(EWisTraceId wisTraceId, string wisTrace)
    {
      comObject.SetTrace(wisTraceId, wisTrace);
    }

    public void SetTraceBase64(EWisTraceId wisTraceId, string wisTraceBase64)
    {
      comObject.SetTraceBase64(wisTraceId, wisTraceBase64);
    }
    #endregion

  }
}
