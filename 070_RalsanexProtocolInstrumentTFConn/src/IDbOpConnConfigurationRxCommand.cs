namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// Commands of the optical connector's receive configuration: the receive side adds none to
	/// the coupled ones, so its binary formatter builds no command of its own.
	/// </summary>
	public interface IDbOpConnConfigurationRxCommand
	{
	}
}
