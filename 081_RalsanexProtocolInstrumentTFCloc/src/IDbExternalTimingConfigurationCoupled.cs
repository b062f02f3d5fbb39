/*
 * Defines the framing, line coding and interface-type enums and the read interface that exposes
 * each as a valid list, which the Rx and Tx configuration interfaces extend.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	#region constants

	public enum ClockFraming
	{
		Superframe,
		ExtendedSuperframe,
		Pcm30,
		Pcm30Crc4,
		Pcm31,
		Pcm31Crc4,
		Slc96,
		Unframed
	}

	public enum ClockLineCoding
	{
		B8ZS,
		HDB3,
		AMI
	}

	public enum ClockInterfaceType
	{
		None,
		Ds1,
		E1Bantam,
		E1Bnc,
		E1,
		/// <summary>
		/// The leading underscore is there because a C# identifier cannot start with a digit.
		/// </summary>
		_2Mhz
	}

	#endregion constants

	#region interfaces

	public interface IDbExternalTimingConfigurationCoupled : IDbObject
	{
		IDbDataValidList<ClockFraming> Framing { get; }

		IDbDataValidList<ClockLineCoding> LineCoding { get; }

		IDbDataValidList<ClockInterfaceType> InterfaceType { get; }
	}

	#endregion interfaces
}
