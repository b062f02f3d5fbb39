/*
 * Defines the ClockLineBuildOut and ClockOutDivider enums and a transmit read interface that
 * extends the coupled configuration with clock mode, Lbo and divider valid lists.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	#region constants

	public enum ClockLineBuildOut
	{
		_3_4dB,
		_3_0dB,
		_2_4dB,
		_1_8dB,
		_1_2dB,
		_0_6dB,
		_0_0dB
	}

	public enum ClockOutDivider
	{
		/// <summary>
		/// The underscore prefixes let these names begin with digits, which C# identifiers
		/// otherwise cannot.
		/// </summary>
		_16,
		_32,
		_64,
		_128,
		_256
	}

	#endregion constants

	#region interfaces

	public interface IDbExternalTimingConfigurationTx : IDbExternalTimingConfigurationCoupled
	{
		IDbDataValidList<TestClockMode> ClockMode { get; }

		IDbDataValidList<ClockLineBuildOut> Lbo { get; }

		IDbDataValidList<ClockOutDivider> ClockOutDivider { get; }
	}

	#endregion interfaces
}
