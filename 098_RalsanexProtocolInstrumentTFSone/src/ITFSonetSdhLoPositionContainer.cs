/*
 * Position element for an Lo position: the Ho and Lo types plus three valid-range coordinates, K,
 * L and M. Unlike the Ho container, it has no rate or step values.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	/// <summary>
	/// Description of ITFSonetSdhLoPositionContainer.
	/// </summary>
	public interface ITFSonetSdhLoPositionContainer : IPositionElement
	{
		IDbData<HoType> Ho
		{
			get;
		}

		IDbData<LoType> Lo
		{
			get;
		}

		IDbDataValidRange<uint> KValue
		{
			get;
		}

		IDbDataValidRange<uint> LValue
		{
			get;
		}

		IDbDataValidRange<uint> MValue
		{
			get;
		}
	}
}
