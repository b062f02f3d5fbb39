/*
 * Exposes the alarm summary of a test through a COM IAlarmSummary object. Instances come from the
 * factory's GetAlarmSummary, with or without a test number, and are wrapped in an event proxy tied
 * to the factory's Instrument. Each getter calls the COM object and wraps the result in a new
 * managed object, such as Alarm, AlarmSummaryLayer or one of the list types. Every call therefore
 * yields a fresh wrapper rather than a cached one.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
  public class AlarmSummary : BaseObject, IAlarmSummary
	{
    private readonly IAlarmSummary comObject;

    /// <summary>
    /// The cast runs before the base constructor, so an object that does not implement
    /// IAlarmSummary fails at once with InvalidCastException.
    /// </summary>
    internal AlarmSummary(object comObject) : base((IAlarmSummary)comObject)
    {
      this.comObject = (IAlarmSummary)comObject;
   }

    internal AlarmSummary(IAlarmSummary comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

    public static AlarmSummary GetInstance(IInterfaceFactoryProvider factoryProvider)
    {
      AlarmSummary el = factoryProvider.InterfaceFactory.GetAlarmSummary() as AlarmSummary;
			return BaseObject.WrapBaseObjectInEventProxy<AlarmSummary>(el, factoryProvider.InterfaceFactory.Instrument);
		}

    public static AlarmSummary GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
    {
      AlarmSummary el = factoryProvider.InterfaceFactory.GetAlarmSummary(testNumber) as AlarmSummary;
			return BaseObject.WrapBaseObjectInEventProxy<AlarmSummary>(el, factoryProvider.InterfaceFactory.Instrument);
		}

    ~AlarmSummary()
    {
    }
    
    public ComAlarmSummaryLayer GetAlarmSummaryLayer(EAlarmSummaryLayer layer)
    {
      return new AlarmSummaryLayer(comObject.GetAlarmSummaryLayer(layer));
    }
    
    public ComAlarmSummaryLayerList GetAlarmSummaryLayerList()
    {
      return new AlarmSummaryLayerList(comObject.GetAlarmSummaryLayerList());
    }

    public ComAlarmSummaryLayerIdList GetAvailableAlarmSummaryLayers()
    {
      return new AlarmSummaryLayerIdList(comObject.GetAvailableAlarmSummaryLayers());
    }

    public ComAlarm GetGlobalAlarm()
    {
      return new Alarm(comObject.GetGlobalAlarm());
    }

    public ComAlarm GetLogFullAlarm()
    {
      return new Alarm(comObject.GetLogFullAlarm());
    }

    public ComAlarm GetSdtAlarm()
    {
      return new Alarm(comObject.GetSdtAlarm());
    }

    public ComAlarm GetLocAlarm()
    {
      return new Alarm(comObject.GetLocAlarm());
    }
	}
}
