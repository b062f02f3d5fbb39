namespace Ralsanex.Protocol.Instrument.TFClockSync
{
	/// <summary>
	/// Command ids of the transmit-side external timing settings, after the shared ones of
	/// DbExternalTimingConfigurationCoupled.CommandIndex.
	/// </summary>
	public enum DbExternalTimingConfigurationTxCmds : uint
	{
		cmdClockMode = 100,
		cmdLbo,
		cmdClockOutDivider
	}
}
