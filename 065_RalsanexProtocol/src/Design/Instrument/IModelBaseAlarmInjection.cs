using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// An injection whose alarm types are of the enumeration T.
	/// </summary>
	public interface IModelBaseAlarmInjection<T>
	{
		T AlarmType { get; set; }
		ComAlarmTypeList GetAvailableAlarmTypes();
	}
}
