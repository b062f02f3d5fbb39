/*
 * Formats a low-order position container as the position util's printable position, the same text
 * the LOP number presenter shows in SetupText.
 */
namespace Ralsanex.Protocol.Client.SonetSdh {
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
	
	public class ValueTranslatorLoTimeslot : ValueTranslator<ITFSonetSdhLoPositionContainer>
	{
		public override string ValueToString(ITFSonetSdhLoPositionContainer dbData)
		{
			ITFSonetSdhLoPositionUtil sonetSdhLoPositionUtil = new TFSonetSdhLoPositionUtil(dbData as TFSonetSdhLoPositionContainer);
			return sonetSdhLoPositionUtil.PrintablePosition;
		}
	}
}
