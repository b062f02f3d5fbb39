namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	public partial class DbExternalTimingConfigurationCoupled
	{
		/// <summary>
		/// Command ids of the settings both directions share, as the coupled formatter sends them;
		/// the Tx and Rx settings have their own ids (DbExternalTimingConfigurationTxCmds, ...RxCmds).
		/// </summary>
		public static class CommandIndex
		{
			public const uint Framing = 0;
			public const uint LineCoding = 1;
			public const uint InterfaceType = 2;
		}
	}
}
