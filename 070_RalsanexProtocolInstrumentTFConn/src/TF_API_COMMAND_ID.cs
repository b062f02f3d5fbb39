namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// Command ids of the electrical connector's own Tx and Rx settings, after the line coding
	/// (100) that both directions share. Each is addressed to its own object.
	/// </summary>
	public enum TF_API_COMMAND_ID : uint
	{
		TF_API_ID_TX_CONFIG_LBO = 200,
		TF_API_ID_TX_RX_CONFIG_TERMINATION = 200
	}
}
