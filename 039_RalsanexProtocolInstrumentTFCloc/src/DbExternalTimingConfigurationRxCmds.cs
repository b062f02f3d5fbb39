namespace Ralsanex.Protocol.Instrument.TFClockSync
{
	/// <summary>
	/// Command ids of the receive-side external timing settings, after the shared ones of
	/// DbExternalTimingConfigurationCoupled.CommandIndex.
	/// </summary>
	public enum DbExternalTimingConfigurationRxCmds : uint
	{
		cmdTerminationMode = 200
	}
}
