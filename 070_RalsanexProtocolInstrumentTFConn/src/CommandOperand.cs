namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// Command ids of the optical connector injection: alarm type and burst first, then the two
	/// error commands (202, 203) and the frequency offset.
	/// </summary>
	public enum CommandOperand : uint
	{
		AlarmType = 200,
		AlarmBurstType = 201,
		SetFrequencyOffset = 204
	}
}
