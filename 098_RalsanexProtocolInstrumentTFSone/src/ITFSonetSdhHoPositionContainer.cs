/*
 * Position element that holds an Ho position as database-backed values. These are the rate and Ho
 * type, five valid-range coordinates from A to E, and a valid-range sequential value.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	/// <summary>
	/// Description of ITFSonetSdhHoPositionContainer.
	/// </summary>
	public interface ITFSonetSdhHoPositionContainer : IPositionElement
	{
		IDbData<RateType> Rate
		{
			get;
		}

		IDbData<HoType> Ho
		{
			get;
		}

		IDbDataValidRange<uint> AValue
		{
			get;
		}

		IDbDataValidRange<uint> BValue
		{
			get;
		}

		/// <summary>
		/// Only B and the sequential value have a step alongside them. The steps are plain IDbData,
		/// so the interface gives them no valid range.
		/// </summary>
		IDbData<uint> BValueStep
		{
			get;
		}

		IDbDataValidRange<uint> CValue
		{
			get;
		}

		IDbDataValidRange<uint> DValue
		{
			get;
		}

		IDbDataValidRange<uint> EValue
		{
			get;
		}

		IDbDataValidRange<uint> SequentialValue
		{
			get;
		}

		IDbData<uint> SequentialValueStep
		{
			get;
		}
	}
}
