namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// Command ids of the multi-lane optic setup configuration, after its first command (0).
	/// </summary>
	public enum DbMultiLaneOpticSetupConfigurationMessageIDs : uint
	{
		TransceiverType = 1,
		RemoteCxpTransceiverType = 2
	}
}
