namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// Command ids of the settings both directions of the optical connector share; the Tx
	/// configuration's own commands start at 200.
	/// </summary>
	public enum DbOpConnConfigurationCoupledMessageIDs : uint
	{
		FramingType = 100
	}
}
