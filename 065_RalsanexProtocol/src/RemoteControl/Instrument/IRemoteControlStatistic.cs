using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.RemoteControl.Instrument
{
	/// <summary>
	/// The remote control statistic the instrument keeps itself (not a COM object): how many remote clients
	/// are connected.
	/// </summary>
	public interface IRemoteControlStatistic : IBaseObject
	{
		int ConnectionCount { get; }
	}
}
